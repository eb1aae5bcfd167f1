/*
 * Runs three reporting stored procedures and returns the first table of each result set. Each
 * method only fills typed SqlParameter values by position and hands them to
 * DbHelperMSSQL.RunProcedure. Grouping, filtering and totals are all done inside the procedures.
 * The values assigned by index must stay aligned with the order in which each array declares its
 * parameters.
 */
using System;
using System.Data;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;

namespace PELVOTO.Business.Services
{
    public class ParkChargeService
    {
        /// <summary>
        /// Operator totals between two times. When the caller omits price it goes to the procedure
        /// as 4.00.
        /// </summary>
        public DataTable GetExchangeChargeTotalByOper(int operID, DateTime beginTime, DateTime endTime, decimal price = 4.00m)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@price",SqlDbType.Decimal),
                new SqlParameter("@operID",SqlDbType.Int),
                new SqlParameter("@beginChargeDateTime",SqlDbType.DateTime),
                new SqlParameter("@endChargeDateTime",SqlDbType.DateTime)};
            parameters[0].Value = price;
            parameters[1].Value = operID;
            parameters[2].Value = beginTime;
            parameters[3].Value = endTime;
            DataSet ds = DbHelperMSSQL.RunProcedure("Proc_Park_GetChargeTotalByOper", parameters, "ds");
            return ds.Tables[0];
        }

        /// <summary>
        /// dayPrice, nightPrice and srcType default to 0 and are all sent. detailType is declared
        /// as VarChar with size 30.
        /// </summary>
        public DataTable GetChargeTotal(int dataType, string detailType,
            DateTime beginTime, DateTime endTime, decimal dayPrice = 0m, decimal nightPrice = 0m, int srcType = 0)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@dayPrice",SqlDbType.Decimal),
                new SqlParameter("@nightPrice",SqlDbType.Decimal),
                new SqlParameter("@dataType",SqlDbType.Int),
                new SqlParameter("@detailType",SqlDbType.VarChar, 30),
                new SqlParameter("@beginChargeDateTime",SqlDbType.DateTime),
                new SqlParameter("@endChargeDateTime",SqlDbType.DateTime),
                new SqlParameter("@srcType",SqlDbType.Int)};

            parameters[0].Value = dayPrice;
            parameters[1].Value = nightPrice;
            parameters[2].Value = dataType;
            parameters[3].Value = detailType;
            parameters[4].Value = beginTime;
            parameters[5].Value = endTime;
            parameters[6].Value = srcType;
            // Passes 3600 as the helper's extra argument, which the operator totals call does not
            // pass.
            DataSet ds = DbHelperMSSQL.RunProcedure("Proc_Park_GetChargeTotal", parameters, "ds", 3600);
            return ds.Tables[0];
        }
        /// <summary>
        /// Sends the type filters, the time range and srcType to the detail procedure, with the
        /// same 3600 extra argument.
        /// </summary>
        public DataTable GetChargeDetail(int dataType, string detailType,
             DateTime beginTime, DateTime endTime, decimal dayPrice = 0m, decimal nightPrice = 0m, int srcType = 0)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@dataType",SqlDbType.Int),
                new SqlParameter("@detailType",SqlDbType.VarChar, 30),
                new SqlParameter("@beginChargeDateTime",SqlDbType.DateTime),
                new SqlParameter("@endChargeDateTime",SqlDbType.DateTime),
                new SqlParameter("@srcType",SqlDbType.Int)};
            parameters[0].Value = dataType;
            parameters[1].Value = detailType;
            parameters[2].Value = beginTime;
            parameters[3].Value = endTime;
            parameters[4].Value = srcType;
            DataSet ds = DbHelperMSSQL.RunProcedure("Proc_Park_GetChargeDetail", parameters, "ds", 3600);
            return ds.Tables[0];
        }
    }
}
