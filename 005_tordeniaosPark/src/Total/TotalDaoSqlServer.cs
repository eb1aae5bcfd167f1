/*
 * Reads daily parking summaries from SQL Server into Park_Day_Brief_Model objects in two ways.
 * DayBriefQuery runs a stored procedure with begin and end parameters and maps the first row of
 * the result, turning each null column into zero. DayBriefExt fills a text template of scalar
 * subqueries over the in/out detail, in/out, card and abnormal tables with both times, then maps
 * its single row. Both return null when no result comes back. The row processor required by the
 * interface, and the nested one, return placeholder values and map no columns.
 */
using System;
using System.Linq;
using tordenia.os.Common;
using tordenia.os.Util;
using System.Data.SqlClient;
using System.Data;

namespace tordenia.os.Park.Total
{
    public class TotalDaoSqlServer : DaoBase, TotalDao, DBResultSetProcessor
    {
        /// <summary>
        /// The interface method returns null for every row, so neither query in this class maps
        /// rows through it.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            return null;
        }

        public Park_Day_Brief_Model DayBriefQuery(DateTime begin, DateTime end)
        {
            // This name is run as a stored procedure (CommandType.StoredProcedure below), with the
            // two times passed as typed parameters.
            string strSql = @"VW_Park_Day_Brief_Query";
            SqlParameter[] parameters = {
                                               new SqlParameter("@Begin", SqlDbType.DateTime),
                                               new SqlParameter("@End", SqlDbType.DateTime)
                                        };
            parameters[0].Value = begin;
            parameters[1].Value = end;
            DataTable dt = new DataTable();
            // Opens its own connection from DBAccessor's connection string rather than using
            // DBAccessor's execute helpers, and disposes it when the block ends.
            using (SqlConnection conn = new SqlConnection(DBAccessor.ConnectionString))
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = strSql;
                    cmd.Parameters.Add(parameters[0]);
                    cmd.Parameters.Add(parameters[1]);
                    conn.Open();
                    using (SqlDataReader sdr = cmd.ExecuteReader())
                    {
                        // The whole reader is loaded into a DataTable, so the connection can close
                        // before any mapping starts.
                        dt.Load(sdr);
                    }
                }
            }
            if (dt.Rows.Count > 0)
            {
                // The loop returns on its first pass, so only the first row is mapped and any
                // further rows are ignored.
                foreach (DataRow dr in dt.Rows)
                {
                    // Each null numeric column becomes 0; a null stat_date likewise becomes the
                    // string "0".
                    return new Park_Day_Brief_Model
                    {
                        DiscountRate = Convert.ToDecimal(dr["DiscountRate"] == DBNull.Value ? 0 : dr["DiscountRate"]),
                        Discount = Convert.ToDecimal(dr["Discount"] == DBNull.Value ? 0 : dr["Discount"]),
                        InCount = Convert.ToInt32(dr["InCount"] == DBNull.Value ? 0 : dr["InCount"]),
                        MobileAlipayAmount = Convert.ToDecimal(dr["MobileAlipayAmount"] == DBNull.Value ? 0 : dr["MobileAlipayAmount"]),
                        MobileScoreAmount = Convert.ToDecimal(dr["MobileScoreAmount"] == DBNull.Value ? 0 : dr["MobileScoreAmount"]),
                        MobileTimeAmount = Convert.ToDecimal(dr["MobileTimeAmount"] == DBNull.Value ? 0 : dr["MobileTimeAmount"]),
                        MobileWXAmount = Convert.ToDecimal(dr["MobileWXAmount"] == DBNull.Value ? 0 : dr["MobileWXAmount"]),
                        OutCount = Convert.ToInt32(dr["OutCount"] == DBNull.Value ? 0 : dr["OutCount"]),
                        POSAmount = Convert.ToDecimal(dr["POSAmount"] == DBNull.Value ? 0 : dr["POSAmount"]),
                        LastPaidAmount = Convert.ToDecimal(dr["LastPaidAmount"] == DBNull.Value ? 0 : dr["LastPaidAmount"]),
                        ScoreDiscount = Convert.ToDecimal(dr["ScoreDiscount"] == DBNull.Value ? 0 : dr["ScoreDiscount"]),
                        SelfPayCount = Convert.ToInt32(dr["SelfPayCount"] == DBNull.Value ? 0 : dr["SelfPayCount"]),
                        DiscountAmount = Convert.ToDecimal(dr["DiscountAmount"] == DBNull.Value ? 0 : dr["DiscountAmount"]),
                        FreeAmount = Convert.ToDecimal(dr["FreeAmount"] == DBNull.Value ? 0 : dr["FreeAmount"]),

                        Total = Convert.ToDecimal(dr["Total"] == DBNull.Value ? 0 : dr["Total"]),
                        cash = Convert.ToDecimal(dr["cash"] == DBNull.Value ? 0 : dr["cash"]),
                        stat_date = Convert.ToString(dr["stat_date"]==DBNull.Value?0:dr["stat_date"]),
                    };
                }
            }
            // No rows gives null, not an empty model.
            return null;
        }


        #region 新的日统计数据获取

        /// <summary>
        /// Template with {0} as the start time and {1} as the end time; BETWEEN makes both ends
        /// inclusive. Each column is its own scalar subquery, so the statement yields exactly one
        /// row, and SUM columns come back NULL when nothing matches, while COUNT columns come back
        /// 0.
        /// </summary>
        private string Sql_Get = @"
                --totalPay 总收费笔数 
                select (select count(*) as totalPay from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}' and Amount > 0) totalPay,
                --totalTraffic 总车流量  
                (select COUNT(*) from Park_InOutData where LeaveDateTime between '{0}' and '{1}' ) totalTraffic,
                --chargeAmount 总收费金额
                (select sum(Amount) from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}') chargeAmount,
                --cashAmount 现金收费(分) Int 
                (select sum(Amount) from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}' and PayType = 2) cashAmount,
                --wetchatAmount 微信支付金额
                (select sum(Amount) from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}' and PayType = 7) wetchatAmount,
                --ticketAmount 抵用券金额
                (select sum(IsNull(Discount,0)+IsNull(ScoreDiscount,0)+IsNull(ShoppingBillDiscount,0)+IsNull(OtherDiscount,0))  
                from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}' and PayType = 7) ticketAmount,
                --ticketTime 抵用券时长
                (select sum(DiscountParktime) from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}')ticketTime,
                --tempAmount 临停金额
                (select Sum(a.Amount) from Park_InOutDataDetail a
                left join Park_InOutData b on b.CardInOutID = a.CardInOutID 
                left join Park_CardInfo c on c.CardNo = b.CardNo
                where OutDateTime between '{0}' and '{1}' and IsNull(c.ParkCardTypeID,0) < 10)tempAmount,
                --manualOpen 手动开闸数 
                (select COUNT(*) from Park_AbnormalData where OccurDateTime between '{0}' and '{1}' and AbnormalType = '1')manualOpen,
                --freeOpen 免费开闸数 
                (select count(*) from Park_InOutDataDetail where OutDateTime between '{0}' and '{1}' and IsNull(IsFree, 0)=1)freeOpen
                ";

        #endregion

        private class DetailDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Returns a new plain object for every row and reads no columns.
            /// </summary>
            public object ProcessResultSet(System.Data.DataRow row)
            {
                object item = new object();
                return item;
            }
        }


        public Park_Day_Brief_Model DayBriefExt(DateTime begin, DateTime end)
        {
            // Times are formatted to whole seconds and spliced into the SQL text as quoted
            // literals, so fractions of a second are dropped: an end of 23:59:59.9 becomes
            // 23:59:59.
            string strSql = string.Format(Sql_Get, begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, strSql);
            if (ds != null && ds.Tables.Count > 0)
            {
                // Only the first row of the first table is read; the template always produces
                // exactly one row.
                var dr = ds.Tables[0].Rows[0];
                // InCount is fixed at 0, OutCount takes the exit count, and model fields not set
                // here keep their defaults. ManualOpen and FreeOpen differ in case from the
                // query's aliases; a DataRow lookup falls back to a case-insensitive match, so
                // they still resolve.
                return new Park_Day_Brief_Model
                {
                    Discount = Convert.ToDecimal(dr["ticketAmount"] == DBNull.Value ? 0 : dr["ticketAmount"]),//抵用券
                    DiscountParktime = Convert.ToInt32(dr["ticketTime"] == DBNull.Value ? 0 : dr["ticketTime"]),//抵用时长
                    InCount = 0,//入场数
                    MobileWXAmount = Convert.ToDecimal(dr["wetchatAmount"] == DBNull.Value ? 0 : dr["wetchatAmount"]),
                    OutCount = Convert.ToInt32(dr["totalTraffic"] == DBNull.Value ? 0 : dr["totalTraffic"]),
                    Total = Convert.ToDecimal(dr["chargeAmount"] == DBNull.Value ? 0 : dr["chargeAmount"]),
                    TotalPay = Convert.ToInt32(dr["totalPay"] == DBNull.Value ? 0 : dr["totalPay"]),
                    cash = Convert.ToDecimal(dr["cashAmount"] == DBNull.Value ? 0 : dr["cashAmount"]),
                    TempAmount = Convert.ToDecimal(dr["tempAmount"] == DBNull.Value ? 0 : dr["tempAmount"]),
                    ManualOpen = Convert.ToInt32(dr["ManualOpen"] == DBNull.Value ? 0 : dr["ManualOpen"]),
                    FreeOpen = Convert.ToInt32(dr["FreeOpen"] == DBNull.Value ? 0 : dr["FreeOpen"])
                };
            }
            else
                return null;
        }


    }
}
