/*
 * Reads and writes rows of Cat_OutdoorDetectionDev on SQL Server by building SQL text and running
 * it through the inherited DBAccessor. Lookups append a WHERE clause to SQL_GET and pass this
 * object to DBAccessor.Query as the row processor, so ProcessResultSet turns each DataRow into a
 * model. Writes build their statements with GetInsertSql and GetUpdateSql.
 * UpdateOutdoorDetectionDev combines both into one IF EXISTS upsert keyed on AreaID plus DevNo.
 * Both builders write missing dates back onto the model they are given.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

#endregion

namespace tordenia.os.CATone.DetectionDev
{
    /// <summary>
    /// 室外检测设备数据层接口定义与实现的类。
    /// MsSql数据库
    /// </summary>
    public class OutdoorDetectionDevDaoSqlServer : DaoBase, OutdoorDetectionDevDao, DBResultSetProcessor
    {
        #region Sql Const 

        /// <summary>
        /// Has no WHERE clause, so each lookup appends its own filter. The selected columns must
        /// stay in step with the names read in ProcessResultSet, which indexes each row by column
        /// name.
        /// </summary>
        private const string SQL_GET = @"
            SELECT AutoID,AreaID,DevNo,FullName,MapNo,AreaNo,Mac,DevType,Remark,CDateTime,LMDateTime
              FROM Cat_OutdoorDetectionDev";

        /// <summary>
        /// 插入室外检测设备的sql
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_OutdoorDetectionDev(AreaID,DevNo,FullName,MapNo,AreaNo,Mac,DevType,Remark,CDateTime,LMDateTime)
            VALUES({0});";

        #endregion

        #region public method

        /// <summary>
        /// 获取室外检测设备对象
        /// </summary>
        public virtual OutdoorDetectionDevModel GetOutdoorDetectionDev(int areaId, string devNo)
        {
            // Rows are keyed by the pair AreaID and DevNo. When several rows match, only the first
            // one the query returns is used, and no match or a null list gives null.
            string sql = string.Format("{0} WHERE AreaID={1} and DevNo='{2}'", SQL_GET, areaId, GetFieldValueSql(devNo));
            List<OutdoorDetectionDevModel> list = DBAccessor.Query<OutdoorDetectionDevModel>(sql, this);

            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// Uses the same first-match-or-null pattern as the area and number lookup, but filters on
        /// the Mac column alone.
        /// </summary>
        public virtual OutdoorDetectionDevModel GetOutdoorDetectionDevByMac(string mac)
        {
            string sql = string.Format("{0} WHERE Mac='{1}'", SQL_GET, GetFieldValueSql(mac));
            List<OutdoorDetectionDevModel> list = DBAccessor.Query<OutdoorDetectionDevModel>(sql, this);

            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 增加室外检测设备对象
        /// </summary>
        public virtual int AddOutdoorDetectionDev(OutdoorDetectionDevModel dev)
        {
            return DBAccessor.ExecuteNonQuery(GetInsertSql(dev));
        }

        /// <summary>
        /// 更新室外检测设备对象
        /// </summary>
        public virtual int UpdateOutdoorDetectionDev(OutdoorDetectionDevModel dev)
        {
            // GetInsertSql must run before GetUpdateSql because it fills an empty CreateDate with
            // now and an empty UpdateDate with CreateDate on dev itself. GetUpdateSql then finds
            // UpdateDate already set and writes that same time to LMDateTime. For a model with
            // both dates empty, either branch stamps the row with the one DateTime.Now value.
            var insertSql = GetInsertSql(dev);
            var updateSql = GetUpdateSql(dev);

            // Runs as one batch: if a row with this AreaID and DevNo exists, the UPDATE runs;
            // otherwise the INSERT runs. Calling update on a new device therefore creates it.
            var sql = string.Format(@"IF EXISTS(SELECT AreaID FROM Cat_OutdoorDetectionDev WHERE AreaID={0} and DevNo='{1}') {2} else {3}"
                , dev.AreaID, GetFieldValueSql(dev.DevNo), updateSql, insertSql);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 根据指定的主键删除一个室外检测设备对象.
        /// </summary>
        public int DeleteOutdoorDetectionDev(int areaId, string devNo)
        {
            string sql = string.Format("DELETE FROM Cat_OutdoorDetectionDev WHERE AreaID={0} and DevNo='{1}'", areaId, GetFieldValueSql(devNo));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion

        #region protected method

        /// <summary>
        /// Appends values in the exact order of the SQL_INSERT column list, ten in all. Null or
        /// empty strings become SQL null, and text goes in single quotes after GetFieldValueSql.
        /// AreaID, DevType and the two dates go in unquoted.
        /// </summary>
        protected string GetInsertSql(OutdoorDetectionDevModel dev)
        {
            // Mutates the caller's model, so after the call dev carries the dates that were
            // written.
            if (DateUtil.IsEmpty(dev.CreateDate))
                dev.CreateDate = DateTime.Now;
            if (DateUtil.IsEmpty(dev.UpdateDate))
                dev.UpdateDate = dev.CreateDate;

            StringBuilder sb = new StringBuilder("");
            sb.Append("").Append(dev.AreaID).Append(",");
            if (String.IsNullOrEmpty(dev.DevNo))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(dev.DevNo)).Append("',");
            if (String.IsNullOrEmpty(dev.FullName))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(dev.FullName)).Append("',");
            if (String.IsNullOrEmpty(dev.MapNo))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(dev.MapNo)).Append("',");
            if (String.IsNullOrEmpty(dev.AreaNo))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(dev.AreaNo)).Append("',");
            if (String.IsNullOrEmpty(dev.Mac))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(dev.Mac)).Append("',");
            sb.Append("").Append(dev.DevType).Append(",");
            if (String.IsNullOrEmpty(dev.Remark))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(dev.Remark)).Append("',");
            sb.Append("").Append(GetFieldValueSql(dev.CreateDate)).Append(",");
            sb.Append("").Append(GetFieldValueSql(dev.UpdateDate)).Append("");

            return string.Format(SQL_INSERT, sb.ToString());
        }

        /// <summary>
        /// Writes every column except AutoID, AreaID, DevNo and CDateTime. AreaID and DevNo only
        /// pick the row in the WHERE clause, so they cannot be changed through this statement.
        /// </summary>
        protected string GetUpdateSql(OutdoorDetectionDevModel dev)
        {
            if (DateUtil.IsEmpty(dev.UpdateDate))
                dev.UpdateDate = DateTime.Now;

            StringBuilder sb = new StringBuilder("UPDATE Cat_OutdoorDetectionDev SET ");
            if (String.IsNullOrEmpty(dev.FullName))
                sb.Append("FullName=null,");
            else
                sb.Append("FullName='").Append(GetFieldValueSql(dev.FullName)).Append("',");
            sb.Append("MapNo='").Append(GetFieldValueSql(dev.MapNo)).Append("',");
            if (String.IsNullOrEmpty(dev.AreaNo))
                sb.Append("AreaNo=null,");
            else
                sb.Append("AreaNo='").Append(GetFieldValueSql(dev.AreaNo)).Append("',");
            if (String.IsNullOrEmpty(dev.Mac))
                sb.Append("Mac=null,");
            else
                sb.Append("Mac='").Append(GetFieldValueSql(dev.Mac)).Append("',");
            sb.Append("DevType=").Append(dev.DevType).Append(",");
            if (String.IsNullOrEmpty(dev.Remark))
                sb.Append("Remark=null,");
            else
                sb.Append("Remark='").Append(GetFieldValueSql(dev.Remark)).Append("',");
            sb.Append("LMDateTime=").Append(GetFieldValueSql(dev.UpdateDate)).Append("");
            sb.Append(string.Format(" WHERE AreaID={0} and DevNo='{1}'", dev.AreaID, GetFieldValueSql(dev.DevNo)));

            return sb.ToString();
        }

        #endregion

        #region DBResultSetProcessor Members

        /// <summary>
        /// 处理DataRow
        /// </summary>
        /// <param name="row">要处理的数据行</param>
        /// <returns>包装的结果对象</returns>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            // Convert.ToString turns a DBNull column into an empty string, so nullable text
            // columns come back as empty rather than null. GetInsertSql and GetUpdateSql treat
            // empty the same as null, so a read followed by a write keeps them null.
            OutdoorDetectionDevModel dev = new OutdoorDetectionDevModel();

            // AutoID and AreaID are read without a DBNull check, so those columns must hold a
            // value in every row.
            dev.AutoID = Convert.ToInt32(row["AutoID"]);
            dev.AreaID = Convert.ToInt32(row["AreaID"]);
            dev.DevNo = Convert.ToString(row["DevNo"]);
            dev.FullName = Convert.ToString(row["FullName"]);
            dev.MapNo = Convert.ToString(row["MapNo"]);
            dev.AreaNo = Convert.ToString(row["AreaNo"]);
            dev.Mac = Convert.ToString(row["Mac"]);
            // Nullable numeric and date columns are assigned only when a value is present;
            // otherwise the model keeps its default.
            if (System.DBNull.Value != row["DevType"])
                dev.DevType = Convert.ToInt32(row["DevType"]);
            dev.Remark = Convert.ToString(row["Remark"]);
            if (System.DBNull.Value != row["CDateTime"])
                dev.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (System.DBNull.Value != row["LMDateTime"])
                dev.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);

            return dev;
        }

        #endregion
    }
}
