/*
 * SQL Server data access for Cat_TotalInfo, where each row accumulates a Total count for one area
 * and info type. AreaViewed and SysViewed flag whether an area-level or a system-level reader has
 * seen that count. Adding either increments an open row or inserts one with Total 1; counting sums
 * Total over the matching rows; marking sets a flag. Because AddTotalInfo only increments rows
 * with AreaViewed=0, marking an area starts a new row on its next add. Parameterized methods must
 * call CreateParameters, then AddParameters, then execute on the shared DBAccessor, in that order.
 */
using System;
using System.Data;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// 数据访问对象(SqlServer)
    /// </summary>
    public class TotalInfoDaoSqlServer : DaoBase, TotalInfoDao, DBResultSetProcessor
    {
        #region 局部静态常数

        /// <summary>
        /// 插入指令
        /// </summary>
        private const string SQL_INSERT = @"
            if exists (SELECT AreaId FROM Cat_TotalInfo WHERE AreaId=@AreaId AND InfoType=@InfoType AND AreaViewed=0)
            UPDATE Cat_TotalInfo SET Total=Total+1 WHERE AreaId=@AreaId AND InfoType=@InfoType AND AreaViewed=0
            else
            INSERT INTO Cat_TotalInfo(AreaId,InfoType,StartDate,EndDate,Total,AreaViewed,SysViewed) VALUES(@AreaId,@InfoType,@OccurDate,@OccurDate,1,0,0)";

        /// <summary>
        /// 按天插入指令
        /// </summary>
        private const string SQL_INSERT_BY_DAY = @"
            if exists (SELECT AreaId FROM Cat_TotalInfo 
                WHERE AreaId=@AreaId AND InfoType=@InfoType AND CONVERT(VARCHAR,StartDate,23)=CONVERT(VARCHAR,@OccurDate,23))
            UPDATE Cat_TotalInfo SET Total=Total+1,EndDate=@OccurDate
                WHERE AreaId=@AreaId AND InfoType=@InfoType AND CONVERT(VARCHAR,StartDate,23)=CONVERT(VARCHAR,@OccurDate,23)
            else
            INSERT INTO Cat_TotalInfo(AreaId,InfoType,StartDate,EndDate,Total,AreaViewed,SysViewed) VALUES(@AreaId,@InfoType,@OccurDate,@OccurDate,1,0,0)";

        /// <summary>
        /// 标记分区已浏览指令
        /// </summary>
        private const string SQL_MARK_AREAVIEWED = @"
            UPDATE Cat_TotalInfo SET AreaViewed=1
                WHERE InfoType=@InfoType AND AreaViewed=0";

        /// <summary>
        /// 标记系统已浏览指令
        /// </summary>
        private const string SQL_MARK_SYSVIEWED = @"
            UPDATE Cat_TotalInfo SET SysViewed=1
                WHERE InfoType=@InfoType AND SysViewed=0";

        #endregion

        #region 实现DBResultSetProcessor接口

        /// <summary>
        /// 把一条SQL记录（DataRow）转化为一个实体对象
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>object</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Columns that are NULL leave the model's default value in place.
            TotalInfoModel model = new TotalInfoModel();

            // AutoId and InfoType are read without a DBNull check, so Convert throws if either
            // column is NULL.
            model.AutoId = Convert.ToInt64(row["AutoId"]);
            if (row["AreaID"] != DBNull.Value) model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.InfoType = (TotalInfoType)Convert.ToInt32(row["InfoType"]);
            if (row["StartDate"] != DBNull.Value) model.StartDate = Convert.ToDateTime(row["StartDate"]);
            if (row["EndDate"] != DBNull.Value) model.EndDate = Convert.ToDateTime(row["EndDate"]);
            if (row["Total"] != DBNull.Value) model.Total = Convert.ToInt32(row["Total"]);
            if (row["AreaViewed"] != DBNull.Value) model.AreaViewed = Convert.ToBoolean(row["AreaViewed"]);
            if (row["SysViewed"] != DBNull.Value) model.SysViewed = Convert.ToBoolean(row["SysViewed"]);

            return model;
        }

        #endregion

        #region 实现TotalInfoDao接口

        /// <summary>
        /// 获取指定分区指定的信息汇总类型未浏览的总次数
        /// </summary>
        /// <param name="areaIds">分区ID数组</param>
        /// <param name="infoType">信息汇总类型</param>
        /// <returns></returns>
        public int GetNewTotalCount(int[] areaIds,TotalInfoType infoType)
        {
            // An empty area list is rejected here, whereas MarkViewedTotalInfo treats an empty
            // list as system-wide.
            if (areaIds == null || areaIds.Length==0)
                throw new Exception("请指定分区");

            // Counts only rows not yet seen at area level. Areas are appended as an OR list; for
            // example, {3,7} adds " AND (AreaId=3 OR AreaId=7)".
            string sql = string.Format(@"SELECT SUM(Total) FROM Cat_TotalInfo a WHERE InfoType={0} AND AreaViewed=0", (int)infoType);
            sql += " AND (";
            for (int i = 0; i < areaIds.Length; i++)
            {
                if (i > 0)
                    sql += " OR ";
                sql += "AreaId=" + areaIds[i];
            }
            sql += ")";
            object val = DBAccessor.ExecuteScalar(sql);
            // SUM over no rows is NULL, so this returns 0.
            return (val == null || val == DBNull.Value) ? 0 : Convert.ToInt32(val);
        }

        /// <summary>
        /// 获取指定信息汇总类型未浏览的总次数
        /// </summary>
        /// <param name="infoType">信息汇总类型</param>
        /// <returns></returns>
        public int GetNewTotalCount(TotalInfoType infoType)
        {
            // System-level unread count: spans all areas and ignores AreaViewed.
            string sql = string.Format(@"SELECT SUM(Total) FROM Cat_TotalInfo a WHERE InfoType={0} AND SysViewed=0", (int)infoType);
            object val = DBAccessor.ExecuteScalar(sql);
            return (val == null || val == DBNull.Value) ? 0 : Convert.ToInt32(val);
        }

        /// <summary>
        /// 获取指定截止日期的信息汇总类型的总次数（用于统计）
        /// </summary>
        /// <param name="infoType">信息汇总类型</param>
        /// <param name="endDate">截止日期</param>
        /// <returns></returns>
        public virtual int GetNewTotalCount(TotalInfoType infoType,DateTime endDate)
        {
            // Compares the style-23 yyyy-mm-dd text of EndDate with endDate, and includes rows
            // whatever their viewed flags.
            string sql = string.Format(@"SELECT SUM(Total) FROM Cat_TotalInfo a WHERE InfoType={0} AND CONVERT(varchar,EndDate,23)='{1}'", (int)infoType, endDate.ToString("yyyy-MM-dd"));
            object val = DBAccessor.ExecuteScalar(sql);
            return (val == null || val == DBNull.Value) ? 0 : Convert.ToInt32(val);
        }

        /// <summary>
        /// 新增信息
        /// </summary>
        /// <param name="areaId">分区ID</param>
        /// <param name="infoType">信息汇总类型</param>
        ///  <param name="occurDate">发生日期(EndDate)</param>
        /// <returns></returns>
        public virtual int AddTotalInfo(int areaId, TotalInfoType infoType, DateTime occurDate)
        {
            // Three slots are allocated first; the indices 0 to 2 passed to AddParameters must
            // stay below this count.
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@InfoType", (int)infoType);
            DBAccessor.AddParameters(2, "@OccurDate", occurDate);

            return DBAccessor.ExecuteNonQuery(SQL_INSERT);
        }

        /// <summary>
        /// 按天新增信息
        /// </summary>
        /// <param name="areaId">分区ID</param>
        /// <param name="infoType">信息汇总类型</param>
        ///  <param name="occurDate">发生日期(EndDate)</param>
        /// <returns></returns>
        public virtual int AddTotalInfoByDay(int areaId, TotalInfoType infoType, DateTime occurDate)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@InfoType", (int)infoType);
            DBAccessor.AddParameters(2, "@OccurDate", occurDate);

            return DBAccessor.ExecuteNonQuery(SQL_INSERT_BY_DAY);
        }

        /// <summary>
        /// 将指定分区指定信息的未浏览标志设为已浏览
        /// </summary>
        /// <param name="areaIds">分区ID数组</param>
        /// <param name="infoType">信息汇总类型</param>
        /// <returns></returns>
        public int MarkViewedTotalInfo(int[] areaIds, TotalInfoType infoType)
        {
            // Bound before the branch, because both the system-wide and the per-area statements
            // use @InfoType.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@InfoType", (int)infoType);

            // A null or empty list means a system-level reader: SysViewed is set for all areas and
            // AreaViewed is left untouched.
            if (areaIds == null || areaIds.Length==0)
                return DBAccessor.ExecuteNonQuery(SQL_MARK_SYSVIEWED);

            // Per-area marking. For example, {3,7} yields "AND (AreaId=3 OR AreaId=7)", closing
            // those areas' open rows so the next AddTotalInfo starts new ones.
            string sql = @"
            UPDATE Cat_TotalInfo SET AreaViewed=1
                WHERE InfoType=@InfoType AND AreaViewed=0 AND (";
            for (int i = 0; i < areaIds.Length; i++)
            {
                if (i > 0)
                    sql += " OR ";
                sql += "AreaId=" + areaIds[i];
            }
            sql += ")";

            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion
    }
}
