/*
 * Loads every row of Elev_TimeSectD for one group ID and turns each row into a TimeSectDModel.
 * Slots one to six are converted directly and must hold values. Slot seven is read only when its
 * column is not null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Elev.TimeSect
{
    public class TimeSectDaoSqlServer : TimeSectDao
    {
        #region 基础

        // 数据库操作对象
        private DbContext _db;

        protected DbContext Db { get { return _db; } }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="db">数据库操作对象</param>
        public TimeSectDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        #endregion

        #region 查询

        #region 变量

        // 明细查询
        private const string SQL_SELECT_D = @"
            SELECT AutoID,GroupID,WeekNo,Start1,End1,Start2,End2,Start3,End3,Start4,End4,Start5,End5,Start6,End6,Start7,End7
              FROM Elev_TimeSectD";

        #endregion

        /// <summary>
        /// 查询明细列表
        /// </summary>
        /// <param name="groupId">作息组ID</param>
        /// <returns>明细列表</returns>
        public List<TimeSectDModel> GetTimeSectDList(int groupId)
        {
            List<TimeSectDModel> list = new List<TimeSectDModel>();
            // groupId is an int, so the filter is always a plain number, for example "WHERE
            // GroupID=4".
            string sql = string.Format(SQL_SELECT_D + " WHERE GroupID={0}", groupId);
            DataTable dt = Db.QueryTable(sql);
            // A null or empty table gives back an empty list, never null.
            if (dt != null && dt.Rows.Count > 0)
                foreach (DataRow row in dt.Rows)
                    list.Add(ConvertToTimeSectD(row));
            return list;
        }

        #endregion

        #region 数据转换

        /// <summary>
        /// 转换明细为TimeSectD对象
        /// </summary>
        private TimeSectDModel ConvertToTimeSectD(DataRow row)
        {
            TimeSectDModel timeSectD = new TimeSectDModel();
            // Import values from database
            timeSectD.AutoID = Convert.ToInt32(row["AutoID"]);
            timeSectD.GroupID = Convert.ToInt32(row["GroupID"]);
            timeSectD.WeekNo = Convert.ToInt32(row["WeekNo"]);
            // Convert.ToDateTime throws InvalidCastException on DBNull, so a null in any of Start1
            // to End6 makes the whole query fail, not just this row.
            timeSectD.Start1 = Convert.ToDateTime(row["Start1"]);
            timeSectD.End1 = Convert.ToDateTime(row["End1"]);
            timeSectD.Start2 = Convert.ToDateTime(row["Start2"]);
            timeSectD.End2 = Convert.ToDateTime(row["End2"]);
            timeSectD.Start3 = Convert.ToDateTime(row["Start3"]);
            timeSectD.End3 = Convert.ToDateTime(row["End3"]);
            timeSectD.Start4 = Convert.ToDateTime(row["Start4"]);
            timeSectD.End4 = Convert.ToDateTime(row["End4"]);
            timeSectD.Start5 = Convert.ToDateTime(row["Start5"]);
            timeSectD.End5 = Convert.ToDateTime(row["End5"]);
            timeSectD.Start6 = Convert.ToDateTime(row["Start6"]);
            timeSectD.End6 = Convert.ToDateTime(row["End6"]);
            // This check keeps a null Start7 column from throwing; the model's Start7 then stays
            // null.
            if (row["Start7"] != DBNull.Value)
            {
                timeSectD.Start7 = Convert.ToDateTime(row["Start7"]);
            }
            // Checked on its own, so a row may have Start7 set while End7 is null, or the other
            // way round.
            if (row["End7"] != DBNull.Value)
            {
                timeSectD.End7 = Convert.ToDateTime(row["End7"]);
            }
            return timeSectD;
        }

        #endregion
    }
}
