/*
 * Maps booking entry and exit rows from Park_BookingInOut into BookingInOutModel objects. It also
 * collects first-column values for records stamped within the last five seconds. GetBookingCarNo
 * reads the raw DataTable directly and does not use the mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Common;
using tordenia.os.Park.Bill;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Park.Booking
{
    /// <summary>
    /// 预约进出记录 对象数据库操作
    /// </summary>
    public class BookingInOutDaoSqlServer : DaoBase, BookingInOutDao, DBResultSetProcessor
    {
        /// <summary>
        /// 按条件查询 SQL
        /// </summary>
        private const string SQL_QUERY = "SELECT * FROM Park_BookingInOut ";

        /// <summary>
        /// 根据查询结果生成实体对象并返回
        /// </summary>
        /// <param name="row">查询结果</param>
        /// <returns>对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // InOutDateTime is the only column that maps DBNull to null. InRecord and CardInId
            // must hold values, because Convert on DBNull.Value throws.
            BookingInOutModel model = new BookingInOutModel
                                          {
                                              OrderNo = Convert.ToString(row["OrderNo"]),
                                              ControllerNo = Convert.ToString(row["ControllerNo"]),
                                              InRecord = Convert.ToBoolean(row["InRecord"]),
                                              Credential = Convert.ToString(row["Credential"]),
                                              InOutDateTime = row["InOutDateTime"]==DBNull.Value?null:(DateTime?)Convert.ToDateTime(row["InOutDateTime"]),
                                              CardInId = Convert.ToInt32(row["CardInId"])
                                          };
            return model;
        }

        public List<string> GetBookingCarNo()
        {
            string plateNo = string.Empty;
            // The window runs from five seconds before now up to now, with both ends included. A
            // call at time T covers T−5 s through T.
            string whereSql = string.Format("{0} where InOutDateTime>='{1}' and InOutDateTime<='{2}' ", SQL_QUERY, System.DateTime.Now.AddSeconds(-5), System.DateTime.Now);
            DataTable dtpalteNo = DBAccessor.ExecuteDataSet(CommandType.Text, whereSql).Tables[0];
            List<string> plateNolist = new List<string>();
            // An empty result gives back an empty list, not null.
            if (dtpalteNo != null && dtpalteNo.Rows.Count > 0)
            {
                for (int i = 0; i < dtpalteNo.Rows.Count; i++)
                {
                    // Column 0 is whichever column SELECT * returns first in the table's own
                    // order.
                    plateNolist.Add(dtpalteNo.Rows[i][0].ToString());
                }
            }
              return plateNolist;
        }
    }
}
