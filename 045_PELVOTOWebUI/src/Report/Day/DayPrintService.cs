/*
 * Runs the day-report stored procedures for a time range and returns their first result table.
 * Each method builds the same @Begin and @End DateTime parameters. It then calls
 * DbHelperMSSQL.RunProcedure with a procedure name and the table name "ds", and returns Tables[0].
 * Only the procedure name differs between methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.BLL;

namespace PELVOTO.WebUI.Report.Day
{
    public class DayPrintService
    {
        /// <summary>
        /// Both bounds are sent unchanged, so whether End is inclusive depends on the procedure,
        /// not on this code.
        /// </summary>
        public DataTable GetDailyNoReport(DateTime beginTime, DateTime endTime)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Begin",SqlDbType.DateTime),
                new SqlParameter("@End",SqlDbType.DateTime)
            };

            param[0].Value = beginTime;
            param[1].Value = endTime;
            
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Query1", param, "ds");
            // Only the first table is returned; any further result sets from the procedure are
            // dropped.
            return ds.Tables[0];
        }


        /// <summary>
        /// Same parameters and flow as above, but runs VW_Park_Day_WorkStationNo.
        /// </summary>
        public DataTable GetDailyWorkStationNoReport(DateTime beginTime, DateTime endTime)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Begin",SqlDbType.DateTime),
                new SqlParameter("@End",SqlDbType.DateTime)
            };

            param[0].Value = beginTime;
            param[1].Value = endTime;
            
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_WorkStationNo", param, "ds");
            return ds.Tables[0];
        }


        /// <summary>
        /// Same parameters and flow, but runs VW_Park_Day_OperName.
        /// </summary>
        public DataTable GetDailyOperNameReport(DateTime beginTime, DateTime endTime)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Begin",SqlDbType.DateTime),
                new SqlParameter("@End",SqlDbType.DateTime)
            };

            param[0].Value = beginTime;
            param[1].Value = endTime;

            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_OperName", param, "ds");
            return ds.Tables[0];
        }

        /// <summary>
        /// Same parameters and flow, but runs VW_Park_Day_Free.
        /// </summary>
        public DataTable GetDailyOutFeeReport(DateTime beginTime, DateTime endTime)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Begin",SqlDbType.DateTime),
                new SqlParameter("@End",SqlDbType.DateTime)
            };

            param[0].Value = beginTime;
            param[1].Value = endTime;

            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Free", param, "ds");

            return ds.Tables[0];

        }
    }
}
