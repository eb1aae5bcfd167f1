/*
 * Reads one page of card-operation rows from VW_Park_CardOP through the shared "Pageation" stored
 * procedure and maps them to entities. The caller supplies the page size, page index, condition
 * and ordering. The procedure's first result table holds the page rows, and its second holds the
 * total count, which is written back through RecordCount.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// VW_Park_CardOP 的数据访问层实现类
    /// </summary>
    public class VW_Park_CardOP : Interface.IVW_Park_CardOP
    {
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页显示的条数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">查询得到的记录总数</param>
        /// <returns></returns>
        public IList<PELVOTO.Entity.VW_Park_CardOP> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank condition becomes an always-true clause that includes "where", so a caller's
            // condition must begin with that keyword too.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Park_CardOP";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // CardID is passed as @TableID, the key column given to the paging procedure.
            parameters[6].Value = "CardID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.VW_Park_CardOP> list = new List<PELVOTO.Entity.VW_Park_CardOP>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // If the first table is null, the list stays empty.
                    list = PELVOTO.Entity.VW_Park_CardOP.GetList(ds.Tables[0]);
                }
                // When the DataSet is null, RecordCount keeps whatever value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
