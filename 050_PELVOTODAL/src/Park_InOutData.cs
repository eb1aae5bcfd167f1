/*
 * Deletes Park_InOutData detail records through a procedure that also backs them up, and pages
 * through those details via the vw_Park_InOutDataDetail_ext view. It implements IPark_InOutData on
 * top of DbHelperMSSQL, and its two methods are independent and hold no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PELVOTO.Entity;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    public class Park_InOutData : IPark_InOutData
    {
        public bool DeleteAndBackupDetail(long autoId, int operId)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@autoId", SqlDbType.BigInt),
                    new SqlParameter("@operId",SqlDbType.Int)};
            parameters[0].Value = autoId;
            parameters[1].Value = operId;

            // The record id and the operator id go together to
            // Park_InOutDataDetail_DeleteAndBackup; success is reported only when the count
            // written back to result is positive.
            DbHelperMSSQL.RunProcedure("Park_InOutDataDetail_DeleteAndBackup", parameters, ref result);

            return result > 0;
        }

        public IList<Park_InOutDataDetail> GetDetailList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank filter is replaced by an always-true condition before the call, so a caller
            // may pass null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(where)) where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
            };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "vw_Park_InOutDataDetail_ext";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            // The view is paged by its CardInOutID column, and PageSize and PageIndex are passed
            // through unchanged.
            parameters[6].Value = "CardInOutID";

            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Park_InOutDataDetail> list = new List<Park_InOutDataDetail>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Park_InOutDataDetail.GetList(ds.Tables[0]);
                }
                // The first cell of table 1 carries the total count. When ds is null, recordCount
                // is left as the caller set it and an empty list is returned.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
