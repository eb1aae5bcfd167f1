/*
 * Handles the charge-centre in/out records. One method removes a record by key through the
 * Park_InOutChargeCenter_DeleteAndBackup procedure and passes along the operator ID. The other
 * pages through the vw_Park_InOutChargeCenter_ext view with the shared Pageation procedure, which
 * also reports the total row count in a second result table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_InOutChargeCenter
    /// </summary>
    public class Park_InOutChargeCenter : IPark_InOutChargeCenter
    {
        /// <summary>
        /// 删除一行记录并备份
        /// </summary>
        public bool DeleteAndBackup(long autoId, int operId)
        {
            int result = 0;
            // autoId is a 64-bit BigInt key here, unlike the Int keys of the other tables; operId
            // is passed to the procedure with it.
            SqlParameter[] parameters = {
					new SqlParameter("@autoId", SqlDbType.BigInt),
					new SqlParameter("@operId", SqlDbType.Int)
			};



            parameters[0].Value = autoId;
            parameters[1].Value = operId;

            DbHelperMSSQL.RunProcedure("Park_InOutChargeCenter_DeleteAndBackup", parameters, out result);

            // Returns true only when the procedure reports a positive count through result.
            return (result > 0);
        }
        #region  分页
        public IList<PELVOTO.Entity.Park_InOutChargeCenter> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank condition becomes an always-true where clause, so the condition always
            // reaches Pageation as a full clause that starts with where.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters = { 
                new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000 ),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000 ),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000 )};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // Paging runs over the extended view rather than a base table, with CardInID as the
            // key column.
            parameters[3].Value = "vw_Park_InOutChargeCenter_ext";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "CardInID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<PELVOTO.Entity.Park_InOutChargeCenter> list = new List<PELVOTO.Entity.Park_InOutChargeCenter>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_InOutChargeCenter.GetList(ds.Tables[0]);
                }
                // recordCount is read from the first cell of the second result table, and it is
                // left unchanged when no DataSet returns.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  分页
    }
}
