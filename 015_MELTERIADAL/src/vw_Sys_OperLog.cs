/*
 * Offers only a paged, read-only list over the vw_Sys_OperLog view. It passes the caller's filter
 * and sort text to the shared Pageation procedure through DbHelperMSSQL and turns the first result
 * table into entities with the entity's GetList helper.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using System.Data;
using System.Data.SqlClient;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
	/// <summary>
	/// vw_Sys_OperLog 数据访问类:vw_Sys_OperLog
	/// </summary>
	public class vw_Sys_OperLog:Ivw_Sys_OperLog
	{
		#region  获取列表

		/// <summary>
		/// 根据条件格式返回相应的列表(支持字段少的表,需要关联字段多的表怎关联一次,这样效率高)
		/// </summary>
		/// <param name="PageSize">每页显示行数</param>
		/// <param name="PageIndex">当前页</param>
		/// <param name="Where">条件</param>
		/// <param name="OrderBy">排序</param>
		/// <param name="RecordCount">返回总行数</param>
		/// <returns></returns>
		public  IList< MELTERIA.Entity.vw_Sys_OperLog> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// A blank filter becomes the always-true where 2>1, so Pageation always receives a
			// where clause.
			if(string.IsNullOrWhiteSpace(Where))Where=" where 2>1 ";
		    SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The source is the view, every column is selected, and AutoID serves as the key
            // column for paging.
            parameters[3].Value = "vw_Sys_OperLog";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<MELTERIA.Entity.vw_Sys_OperLog> models = new List<MELTERIA.Entity.vw_Sys_OperLog>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = MELTERIA.Entity.vw_Sys_OperLog.GetList(ds.Tables[0]);
                }
                // RecordCount takes the first cell of the second result table; when no DataSet
                // returns it keeps the caller's value and the list stays empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
		}
		#endregion  成员方法
	}
}
