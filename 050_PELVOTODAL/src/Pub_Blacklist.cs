/*
 * Gives paged reads of the Pub_Blacklist table through the shared Pageation stored procedure,
 * using CardNo as the key column and the entity's GetList to turn the first result table into
 * entities.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Pub_Blacklist
    /// </summary>
    public class Pub_Blacklist : IPub_Blacklist
    {
        #region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_Blacklist> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank Where becomes an always-true condition with its own where keyword, so
            // callers pass conditions in that same form.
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
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_Blacklist";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Pub_Blacklist> models = new List<PELVOTO.Entity.Pub_Blacklist>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = PELVOTO.Entity.Pub_Blacklist.GetList(ds.Tables[0]);
                }
                // The total count is taken from the first cell of the second result set; with a
                // null data set, the empty list is returned and RecordCount keeps the caller's
                // value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }


        #endregion  ExtensionMethod
    }
}
