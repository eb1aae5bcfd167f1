/*
 * Deletes an abnormal entry-charge record through a stored procedure, and reads one page of rows
 * from the extended entry-charge view. Both methods only fill parameter arrays and hand them to
 * DbHelperMSSQL, and no state is kept between calls. The paged read uses the shared "Pageation"
 * procedure: the first result table holds the page rows, and the first cell of the second table
 * holds the total count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 入场收费中心(充值卡消费、应付账单依存信息、现金等在这里流水)
    /// </summary>
    public class Park_InChargeCenter : Interface.IPark_InChargeCenter
    {
        /// <summary>
        /// 删除异常入场收费记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="operId"></param>
        /// <returns>是否删除成功</returns>
        public bool DeleteAndBackup(long autoId, int operId)
        {
            // Stays 0 unless the procedure reports a positive count through the out argument, so
            // the method returns false when it reports nothing.
            int result = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@autoId", SqlDbType.BigInt),
                    new SqlParameter("@operId",SqlDbType.Int)
			};
            // Values are assigned by position, so index 0 must stay @autoId and index 1 must stay
            // @operId, matching the array above.
            parameters[0].Value = autoId;
            parameters[1].Value = operId;

            // The delete and the backup both happen inside the procedure; this method only turns
            // the out count into the boolean result.
            DbHelperMSSQL.RunProcedure("Park_InChargeCenter_DeleteAndBackup", parameters, out result);
            return result > 0;
        }

        #region GetList

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="pageSize">每页显示的条数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="where">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="recordCount">查询得到的记录总数</param>
        public IList<PELVOTO.Entity.Park_InChargeCenter> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank condition becomes an always-true clause, so the procedure always gets a
            // where clause. The default includes the "where" keyword itself, so a caller's
            // condition must too.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize",   SqlDbType.Int,          4),
					new SqlParameter("@PageIndex",  SqlDbType.Int,          4),
                    new SqlParameter("@Condition",  SqlDbType.VarChar,      8000),
					new SqlParameter("@TheTable",   SqlDbType.VarChar,      8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,      8000),
					new SqlParameter("@OrderBy",    SqlDbType.VarChar,      8000),
					new SqlParameter("@TableID",    SqlDbType.VarChar,      8000)
			};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // Pages over vw_Park_InChargeCenter_ext with all columns, passing CardInID as
            // @TableID.
            parameters[3].Value = "vw_Park_InChargeCenter_ext";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "CardInID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_InChargeCenter> list = new List<PELVOTO.Entity.Park_InChargeCenter>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // If the first table is null, the list stays the empty list created above.
                    list = PELVOTO.Entity.Park_InChargeCenter.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second table. When the DataSet is
                // null, recordCount keeps the value the caller passed in.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  GetList

    }
}
