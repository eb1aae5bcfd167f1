/*
 * Builds the filtered, paged booking-order query for MySQL by overriding the list method of the
 * SQL Server DAO it extends. It assembles one WHERE clause from whichever filters in the condition
 * are set. That clause is reused for a row count on Cat_BookingOrder and for a list query prefixed
 * by the inherited SQL_GET. Both queries go to DBAccessor.QueryWithFormat together with the paging
 * format.
 */
using System;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.Booking
{
    public class BookingOrderDaoMySql : BookingOrderDaoSqlServer
    {
        /// <summary>
        /// With a null condition no WHERE is added, so both the count and the list cover the whole
        /// table.
        /// </summary>
        public override DBQueryResult<BookingOrderModel> GetBookingOrderList(BookingOrderModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder sb = new StringBuilder();
            if (condition != null)
            {
                // Type is filtered whenever a condition is given. ToString("D") writes the enum's
                // numeric value, so a member with value 2 becomes " WHERE Type=2".
                sb.Append(" WHERE Type=").Append(condition.Type.ToString("D"));
                if (condition.AreaID > 0)
                {
                    sb.Append(" AND AreaID=").Append(condition.AreaID);
                }
                if (!String.IsNullOrEmpty(condition.OrderNo))
                {
                    // Text filters pass through GetFieldValueSql and are wrapped in single quotes
                    // here.
                    sb.Append(" AND OrderNo='").Append(GetFieldValueSql(condition.OrderNo)).Append("'");
                }
                if (!String.IsNullOrEmpty(condition.Credential))
                {
                    sb.Append(" AND Credential='").Append(GetFieldValueSql(condition.Credential)).Append("'");
                }
                // BookingOrderStatus.All means no status filter is added.
                if (condition.Status != BookingOrderStatus.All)
                {
                    sb.Append(" AND Status=").Append(condition.Status.ToString("D"));
                }
                if (condition.CreateOperID > 0)
                {
                    sb.Append(" AND CUserID=").Append(condition.CreateOperID);
                }
                if (condition.CreateDateStart != null)
                {
                    // Date filters are wrapped by GetFieldValueSql with no quotes added here,
                    // unlike the string filters, so that helper decides how a date is written into
                    // the SQL.
                    sb.Append(string.Format(" AND CDateTime>={0}", GetFieldValueSql(condition.CreateDateStart.Value)));
                }
                if (condition.CreateDateEnd != null)
                {
                    sb.Append(string.Format(" AND CDateTime<={0}", GetFieldValueSql(condition.CreateDateEnd.Value)));
                }
                if (!DateUtil.IsEmpty(condition.StartTime))
                {
                    // StartTime and EndTime are filtered only when DateUtil.IsEmpty says they are
                    // set. A booking matches only if it starts at or after StartTime and ends at
                    // or before EndTime.
                    sb.Append(string.Format(" AND StartTime>={0}", GetFieldValueSql(condition.StartTime)));
                }
                if (!DateUtil.IsEmpty(condition.EndTime))
                {
                    sb.Append(string.Format(" AND EndTime<={0}", GetFieldValueSql(condition.EndTime)));
                }
            }
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_BookingOrder {0}", sb.ToString());
            // Every fragment begins with a space, so the clause can follow SQL_GET directly. Rows
            // come newest first, by start time and then by end time.
            string sqlList = string.Format("{0} {1} ORDER BY startTime DESC,EndTime DESC", SQL_GET, sb.ToString());
            return DBAccessor.QueryWithFormat<BookingOrderModel>(sqlCount, sqlList, this, queryFormat);
        }
    }
}
