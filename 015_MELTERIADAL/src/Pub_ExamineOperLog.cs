/*
 * Offers only a paged read of Pub_ExamineOperLog. Filter, order and page position go to the shared
 * Pageation procedure, and its first result table is mapped to entities.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_ExamineOperLog
    /// </summary>
    public class Pub_ExamineOperLog : IPub_ExamineOperLog
    {
        #region BasicMethod

 
        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        /// <returns>IList</returns>
        public IList<MELTERIA.Entity.Pub_ExamineOperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Blank filters become " where 2>1 ", which matches every row, so the procedure always
            // gets a where clause.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, "*" and the AutoID key column select what Pageation pages through.
            parameters[3].Value = "Pub_ExamineOperLog";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;//排序
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_ExamineOperLog> items = new List<MELTERIA.Entity.Pub_ExamineOperLog>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    items = MELTERIA.Entity.Pub_ExamineOperLog.GetList(ds.Tables[0]);
                }
                // The total count comes from the second result table's first cell; with a null
                // DataSet, RecordCount keeps its incoming value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return items;

        }

        #endregion  BasicMethod
    }
}
