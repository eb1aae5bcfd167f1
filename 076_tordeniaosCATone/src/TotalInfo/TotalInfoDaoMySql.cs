/*
 * MySQL variant of the Cat_TotalInfo data access object. It overrides the three methods whose SQL
 * Server text uses T-SQL-only constructs (CONVERT style 23 and the if exists batch). Each add runs
 * a plain UPDATE and falls back to an INSERT only when the UPDATE touched no row, so the upsert
 * takes two round trips instead of one batch. Counting by area, system-level counting and view
 * marking are inherited unchanged.
 */
using System;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// 数据访问对象(MySql)
    /// </summary>
    public class TotalInfoDaoMySql : TotalInfoDaoSqlServer
    {
        #region 实现TotalInfoDao接口

        /// <summary>
        /// 获取指定截止日期的信息汇总类型的总次数（用于统计）
        /// </summary>
        /// <param name="infoType">信息汇总类型</param>
        /// <param name="endDate">截止日期</param>
        /// <returns></returns>
        public override int GetNewTotalCount(TotalInfoType infoType, DateTime endDate)
        {
            // DATE_FORMAT reduces EndDate to its yyyy-MM-dd text, so a row matches whatever its
            // time of day. Rows are summed regardless of either viewed flag.
            string sql = string.Format(@"SELECT SUM(Total) FROM Cat_TotalInfo a WHERE InfoType={0} AND DATE_FORMAT(EndDate, '%Y-%m-%d')='{1}'", (int)infoType, endDate.ToString("yyyy-MM-dd"));
            object val = DBAccessor.ExecuteScalar(sql);
            // SUM over zero matching rows yields NULL, which is reported as 0.
            return (val == null || val == DBNull.Value) ? 0 : Convert.ToInt32(val);
        }

        /// <summary>
        /// 新增信息
        /// </summary>
        /// <param name="areaId">分区ID</param>
        /// <param name="infoType">信息汇总类型</param>
        /// <param name="occurDate">发生日期(EndDate)</param>
        /// <returns></returns>
        public override int AddTotalInfo(int areaId, TotalInfoType infoType, DateTime occurDate)
        {
            // Increments the open (AreaViewed=0) row for this area and type. If several such rows
            // exist, all are incremented and each counts toward rowsAffected.
            int rowsAffected = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Cat_TotalInfo SET Total=Total+1 WHERE AreaId={0} AND InfoType={1} AND AreaViewed=0", areaId, (int)infoType));
            // A zero count means no open row exists, so a fresh row is started with Total 1, both
            // viewed flags 0, and StartDate and EndDate both set to occurDate.
            if (rowsAffected == 0)
            {
                rowsAffected = DBAccessor.ExecuteNonQuery(string.Format(@"INSERT INTO Cat_TotalInfo(AreaId,InfoType,StartDate,EndDate,Total,AreaViewed,SysViewed) VALUES({0},{1},{2},{2},1,0,0)", areaId, (int)infoType,GetFieldValueSql(occurDate)));
            }

            // Returns the count from whichever statement ran last.
            return rowsAffected;
        }

        /// <summary>
        /// 按天新增信息
        /// </summary>
        /// <param name="areaId">分区ID</param>
        /// <param name="infoType">信息汇总类型</param>
        /// <param name="occurDate">发生日期(EndDate)</param>
        /// <returns></returns>
        public override int AddTotalInfoByDay(int areaId, TotalInfoType infoType, DateTime occurDate)
        {
            // Matches the row whose StartDate condition is built by GetFieldSql4ShortDateText
            // against occurDate, and moves EndDate forward; placeholder {3} is the fourth
            // argument, the formatted occurDate. Viewed flags are not part of the match.
            int rowsAffected = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Cat_TotalInfo SET Total=Total+1,EndDate={3} WHERE AreaId={0} AND InfoType={1} AND {2}",
                areaId, (int)infoType,GetFieldSql4ShortDateText("StartDate",occurDate), 
                GetFieldValueSql(occurDate)));
            // No row for that day yet, so one is inserted starting the day's count at 1.
            if (rowsAffected == 0)
            {
                rowsAffected = DBAccessor.ExecuteNonQuery(string.Format(@"INSERT INTO Cat_TotalInfo(AreaId,InfoType,StartDate,EndDate,Total,AreaViewed,SysViewed) VALUES({0},{1},{2},{2},1,0,0)", areaId, (int)infoType, GetFieldValueSql(occurDate)));
            }

            return rowsAffected;
        }

        #endregion
    }
}
