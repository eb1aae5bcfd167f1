/*
 * Reads and writes per-area Baidu settings in the Cat_BaiduConfig table, using SQL text assembled
 * in code. GetBaiduConfig passes this object to DBAccessor.Query as the row processor, so each
 * DataRow comes back through ProcessResultSet as a BaiduConfigModel. AddBaiduConfig and
 * UpdateBaiduConfig first fill empty create and update dates on the model, then build statements
 * with GetInsertSql and GetUpdateSql. The update sends one IF EXISTS batch that either updates or
 * inserts by AreaID. On write an empty string becomes NULL, and on read a NULL text column becomes
 * an empty string.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 百度配置数据访问处理实现
    /// </summary>
    public class BaiduConfigDaoSqlServer : DaoBase, BaiduConfigDao, DBResultSetProcessor
    {
        #region SQL处理
        /// <summary>
        /// 获取数据SQL语句--Cat_BaiduConfig
        /// </summary>
        private const string SQL_GET = @"
            SELECT AreaID,EnableBaiduMapPark4Guest,ShowBaiduMapBtn4Guest,BaiduMapAddress4Guest,BaiduAppKey,BaiduAppSecret,BaiduPartnerID,BaiduPartnerSecret
                   ,CUserID,CDateTime,LMUserID,LMDateTime
              FROM Cat_BaiduConfig";

        /// <summary>
        /// 新增数据SQL语句--Cat_BaiduConfig
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_BaiduConfig(AreaID,EnableBaiduMapPark4Guest,ShowBaiduMapBtn4Guest,BaiduMapAddress4Guest,BaiduAppKey,BaiduAppSecret,BaiduPartnerID,BaiduPartnerSecret
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row">一行数据</param>
        /// <returns>实体模型</returns>
        public object ProcessResultSet(DataRow row)
        {
            // The model is filled from the columns named in SQL_GET, so every column read here
            // must stay in that select list, or the DataRow indexer fails on the missing name.
            BaiduConfigModel model = new BaiduConfigModel();
            // AreaID is converted without a DBNull check, so each returned row must carry a
            // non-null AreaID.
            model.AreaID = Convert.ToInt32(row["AreaID"]);

            // Nullable bit columns are copied only when not NULL; a NULL leaves the property at
            // the value the new model starts with.
            if(DBNull.Value != row["EnableBaiduMapPark4Guest"])
            {
                model.EnableBaiduMapPark4Guest = Convert.ToBoolean(row["EnableBaiduMapPark4Guest"]);
            }
            if (DBNull.Value != row["ShowBaiduMapBtn4Guest"])
            {
                model.ShowBaiduMapBtn4Guest = Convert.ToBoolean(row["ShowBaiduMapBtn4Guest"]);
            }
            // Convert.ToString turns DBNull into an empty string, so a NULL text column reads back
            // as "". GetInsertSql and GetUpdateSql write an empty string back as NULL, which keeps
            // the round trip stable.
            model.BaiduMapAddress4Guest = Convert.ToString(row["BaiduMapAddress4Guest"]);

            model.BaiduAppKey = Convert.ToString(row["BaiduAppKey"]);
            model.BaiduAppSecret = Convert.ToString(row["BaiduAppSecret"]);
            model.BaiduPartnerID = Convert.ToString(row["BaiduPartnerID"]);
            model.BaiduPartnerSecret = Convert.ToString(row["BaiduPartnerSecret"]);

            //创建人、时间
            if (DBNull.Value != row["CUserID"])
            {
                // The audit columns map to differently named properties: CUserID and CDateTime to
                // CreateOperID and CreateDate, LMUserID and LMDateTime to UpdateOperID and
                // UpdateDate.
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            //最后修改人、时间
            if (DBNull.Value != row["LMUserID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return model;
        }

        #endregion

        #region 对数据库操作

        /// <summary>
        /// 获取的百度配置
        /// </summary>
        /// <param name="areaId">车场号</param>
        /// <returns>配置</returns>
        public BaiduConfigModel GetBaiduConfig(int areaId)
        {
            // areaId is an int, so it is formatted straight into the WHERE clause; for areaId 12
            // the query ends with "FROM Cat_BaiduConfig WHERE areaId = 12".
            String sql = String.Format("{0} WHERE areaId = {1}", SQL_GET, areaId);
            // Passing this as the processor makes DBAccessor.Query send each row through
            // ProcessResultSet; the result is then cast to a List of BaiduConfigModel.
            List<BaiduConfigModel> array = (List<BaiduConfigModel>)DBAccessor.Query<BaiduConfigModel>(sql, this);
            // A null or empty result gives the caller null; if several rows share the AreaID, only
            // the first is returned.
            if (array == null || array.Count == 0)
            {
                return null;
            }
            return array[0];
        }

        /// <summary>
        /// 添加百度配置
        /// </summary>
        /// <param name="bookingConfig">百度配置Model</param>
        /// <returns>执行结果</returns>
        public int AddBaiduConfig(BaiduConfigModel bookingConfig)
        {
            // One timestamp is taken so that, when both dates are empty, CreateDate and UpdateDate
            // get the identical value. The caller's model object is changed in place.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(bookingConfig.CreateDate))
            {
                bookingConfig.CreateDate = now;
            }
            if (DateUtil.IsEmpty(bookingConfig.UpdateDate))
            {
                bookingConfig.UpdateDate = now;
            }
            // Returns whatever DBAccessor.ExecuteNonQuery reports for the single INSERT.
            return DBAccessor.ExecuteNonQuery(this.GetInsertSql(bookingConfig));
        }

        /// <summary>
        /// 修改百度配置
        /// </summary>
        /// <param name="bookingConfig">百度配置Model</param>
        /// <returns>执行结果</returns>
        public virtual int UpdateBaiduConfig(BaiduConfigModel bookingConfig)
        {
            // CreateDate is filled here too because the insert branch of the batch below writes
            // CDateTime.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(bookingConfig.CreateDate))
            {
                bookingConfig.CreateDate = now;
            }
            if (DateUtil.IsEmpty(bookingConfig.UpdateDate))
            {
                bookingConfig.UpdateDate = now;
            }

            //如果源中有则修改，否则就新增
            string insertSql = GetInsertSql(bookingConfig);
            // Both statements are built up front because the database, not this code, decides
            // which one runs.
            string updateSql = GetUpdateSql(bookingConfig);
            // The existence check and the chosen statement go as one batch. For AreaID 12 it reads
            // "IF EXISTS(SELECT AreaID FROM Cat_BaiduConfig WHERE AreaID=12) UPDATE
            // Cat_BaiduConfig SET ... WHERE AreaID=12 else INSERT INTO Cat_BaiduConfig(...)
            // VALUES(12,...);".
            var sql = string.Format("IF EXISTS(SELECT AreaID FROM Cat_BaiduConfig WHERE AreaID={0}) {1} else {2}", bookingConfig.AreaID, updateSql, insertSql);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除百度配置
        /// </summary>
        /// <param name="areaId">车场号</param>
        /// <returns>执行结果</returns>
        public int DeleteBaiduConfig(int areaId)
        {
            // Removes every row with this AreaID and returns what DBAccessor.ExecuteNonQuery
            // reports.
            String sql = String.Format("DELETE FROM Cat_BaiduConfig WHERE areaId = {0};", areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion

        #region 拼sql

        /// <summary>
        /// 拼接insert语句
        /// </summary>
        /// <param name="bookingConfig">百度配置Model</param>
        /// <returns>insert语句</returns>
        protected string GetInsertSql(BaiduConfigModel bookingConfig)
        {
            StringBuilder sb = new StringBuilder();
            // Values are appended in the exact order of the SQL_INSERT column list, so adding or
            // moving a column means changing both together. AreaID goes in as a bare number.
            sb.Append("").Append(bookingConfig.AreaID).Append(",");

            // Bool values are appended as GetFieldValueSql renders them, with no quotes added
            // here, unlike the text values below.
            sb.Append(this.GetFieldValueSql(bookingConfig.EnableBaiduMapPark4Guest)).Append(",");
            sb.Append(this.GetFieldValueSql(bookingConfig.ShowBaiduMapBtn4Guest)).Append(",");
            // A null or empty string becomes an unquoted null; any other string is wrapped in
            // single quotes around the text GetFieldValueSql returns for it.
            if (String.IsNullOrEmpty(bookingConfig.BaiduMapAddress4Guest))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(bookingConfig.BaiduMapAddress4Guest)).Append("',");
            }


            if (String.IsNullOrEmpty(bookingConfig.BaiduAppKey))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(bookingConfig.BaiduAppKey)).Append("',");
            }
            if (String.IsNullOrEmpty(bookingConfig.BaiduAppSecret))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(bookingConfig.BaiduAppSecret)).Append("',");
            }
            if (String.IsNullOrEmpty(bookingConfig.BaiduPartnerID))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(bookingConfig.BaiduPartnerID)).Append("',");
            }
            if (String.IsNullOrEmpty(bookingConfig.BaiduPartnerSecret))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(bookingConfig.BaiduPartnerSecret)).Append("',");
            }

            // Operator IDs are appended as bare numbers, and dates as GetFieldValueSql renders
            // them, without added quotes.
            sb.Append("").Append(bookingConfig.CreateOperID).Append(",");
            sb.Append(this.GetFieldValueSql(bookingConfig.CreateDate)).Append(",");
            sb.Append("").Append(bookingConfig.UpdateOperID).Append(",");
            // The last value has no trailing comma, so the list closes cleanly inside VALUES(...).
            sb.Append(this.GetFieldValueSql(bookingConfig.UpdateDate)).Append("");


            // The assembled list replaces {0} in SQL_INSERT, which already ends the statement with
            // a semicolon.
            return string.Format(SQL_INSERT, sb.ToString());
        }

        /// <summary>
        /// 拼接update语句
        /// </summary>
        /// <param name="bookingConfig">百度配置Model</param>
        /// <returns>update语句</returns>
        protected string GetUpdateSql(BaiduConfigModel bookingConfig)
        {
            // Each assignment ends with a comma because the LMUserID and LMDateTime assignments
            // always follow, so the SET list never ends on a dangling comma.
            StringBuilder sb = new StringBuilder("UPDATE Cat_BaiduConfig SET ");
            sb.Append("EnableBaiduMapPark4Guest=").Append(this.GetFieldValueSql(bookingConfig.EnableBaiduMapPark4Guest)).Append(",");
            sb.Append("ShowBaiduMapBtn4Guest=").Append(this.GetFieldValueSql(bookingConfig.ShowBaiduMapBtn4Guest)).Append(",");
            // As in the insert, an empty string clears the column to NULL rather than keeping the
            // stored value.
            if (String.IsNullOrEmpty(bookingConfig.BaiduMapAddress4Guest))
            {
                sb.Append("BaiduMapAddress4Guest=null,");
            }
            else
            {
                sb.Append("BaiduMapAddress4Guest='").Append(this.GetFieldValueSql(bookingConfig.BaiduMapAddress4Guest)).Append("',");
            }

            if (String.IsNullOrEmpty(bookingConfig.BaiduAppKey))
            {
                sb.Append("BaiduAppKey=null,");
            }
            else
            {
                sb.Append("BaiduAppKey='").Append(this.GetFieldValueSql(bookingConfig.BaiduAppKey)).Append("',");
            }
            if (String.IsNullOrEmpty(bookingConfig.BaiduAppSecret))
            {
                sb.Append("BaiduAppSecret=null,");
            }
            else
            {
                sb.Append("BaiduAppSecret='").Append(this.GetFieldValueSql(bookingConfig.BaiduAppSecret)).Append("',");
            }
            if (String.IsNullOrEmpty(bookingConfig.BaiduPartnerID))
            {
                sb.Append("BaiduPartnerID=null,");
            }
            else
            {
                sb.Append("BaiduPartnerID='").Append(this.GetFieldValueSql(bookingConfig.BaiduPartnerID)).Append("',");
            }
            if (String.IsNullOrEmpty(bookingConfig.BaiduPartnerSecret))
            {
                sb.Append("BaiduPartnerSecret=null,");
            }
            else
            {
                sb.Append("BaiduPartnerSecret='").Append(this.GetFieldValueSql(bookingConfig.BaiduPartnerSecret)).Append("',");
            }

            // CUserID and CDateTime are not in the SET list, so an update keeps the stored creator
            // and creation time.
            sb.Append("LMUserID=").Append(bookingConfig.UpdateOperID).Append(",");
            sb.Append("LMDateTime=").Append(this.GetFieldValueSql(bookingConfig.UpdateDate)).Append("");
            // The WHERE clause limits the update to rows with this AreaID; for AreaID 12 the
            // statement ends with "LMDateTime=... WHERE AreaID=12".
            sb.Append(string.Format(" WHERE AreaID={0}", bookingConfig.AreaID));

            return sb.ToString();
        }
        #endregion

    }
}
