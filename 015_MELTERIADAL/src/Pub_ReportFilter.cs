/*
 * Saves and loads named report filters, each holding an operator id, a report name, a filter name
 * and the filter text, entirely through stored procedures called with DbHelperMSSQL.RunProcedure.
 * Three overloads of that helper are used. One reports an affected-row count through an out
 * argument and serves add, update and delete. One returns a data reader that the entity's
 * constructor reads, for single and full reads, and one returns a DataSet for paging through the
 * shared Pageation procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MELTERIA.Entity;
namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据访问类:Pub_ReportFilter
	/// </summary>
	public class Pub_ReportFilter:MELTERIA.Interface.IPub_ReportFilter
	{
		public Pub_ReportFilter()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			return true;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Pub_ReportFilter model)
		{
			
			// Parameter order and sizes must match what the Pub_ReportFilter_ADD procedure
			// declares. OperID is sent as SmallInt, so it must fit in -32768 to 32767.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ReportName", SqlDbType.VarChar,50),
					new SqlParameter("@FilterName", SqlDbType.VarChar,50),
					new SqlParameter("@Filter", SqlDbType.VarChar,8000)};
			// AutoID is an output parameter and is given no input value. After the call its Value
			// is read back as the new record's id.
			parameters[0].Direction = ParameterDirection.Output;
			
			parameters[1].Value = model.OperID;
			parameters[2].Value = model.ReportName;
			parameters[3].Value = model.FilterName;
			parameters[4].Value = model.Filter;

			int result = 0;
			TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pub_ReportFilter_ADD", parameters,out result);
			// The row count placed in result is not used; Add returns the value read back from the
			// AutoID output parameter.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_ReportFilter model)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ReportName", SqlDbType.VarChar,50),
					new SqlParameter("@FilterName", SqlDbType.VarChar,50),
					new SqlParameter("@Filter", SqlDbType.VarChar,8000)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.OperID;
			parameters[2].Value = model.ReportName;
			parameters[3].Value = model.FilterName;
			parameters[4].Value = model.Filter;

			// result receives the count reported by the helper, and the method returns true only
			// when it is above zero. An AutoID with no row therefore gives false.
			TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pub_ReportFilter_Update", parameters, out result);
			if (result > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;
			// The method returns true only when the helper reports at least one affected row, so
			// deleting an AutoID that is already gone returns false.
			TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pub_ReportFilter_Delete", parameters,out result);
			if (result > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MELTERIA.Entity.Pub_ReportFilter GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;
			
			// The using block closes the reader whether or not a row is found. Only the first row
			// is read, passed to the entity constructor that takes an IDataReader, and returned;
			// with no row the method returns null.
			IDataReader dr=TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pub_ReportFilter_GetModel", parameters);
			using (dr)
			{
				if(dr.Read())
				{
					return new MELTERIA.Entity.Pub_ReportFilter(dr);
				}
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public System.Collections.Generic.IList<MELTERIA.Entity.Pub_ReportFilter> GetList()
		{
			// Pub_ReportFilter_GetList takes no arguments, so an empty parameter array is passed.
			SqlParameter[] parameters=new SqlParameter[0];

			System.Collections.Generic.IList<MELTERIA.Entity.Pub_ReportFilter> list = new System.Collections.Generic.List<MELTERIA.Entity.Pub_ReportFilter>();
            // Each row becomes an entity while the reader is still open, and the using block
            // closes the reader after the loop.
            using (IDataReader dr = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pub_ReportFilter_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_ReportFilter(dr));
                }
            }
            return list;

		}


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public System.Collections.Generic.IList<MELTERIA.Entity.Pub_ReportFilter> GetList(int PageSize,int PageIndex,string Where, string OrderBy,ref int RecordCount)
		{
            // A blank filter becomes " where 2>1 ", which is always true, so every row is paged.
            // Non-blank text is passed through unchanged as the condition.
            if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
            SqlParameter[] parameters = {
                                    new SqlParameter("@PageSize", SqlDbType.Int,4),
					                new SqlParameter("@PageIndex", SqlDbType.Int,4),
					                new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					                new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					                new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					                new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					                new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					                };
            // The values follow the same layout as in Acss_CcbDoorSet.GetListByPage. Here the
            // table is Pub_ReportFilter and the key column is AutoID.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_ReportFilter";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.IList<MELTERIA.Entity.Pub_ReportFilter> list = new System.Collections.Generic.List<MELTERIA.Entity.Pub_ReportFilter>();
            if (ds != null)
			{
                if (ds.Tables[0] != null)
                {
                    // The DataTable is converted by the entity's static GetList method.
                    list = MELTERIA.Entity.Pub_ReportFilter.GetList(ds.Tables[0]);
                }
                // RecordCount comes from the first cell of the second result table. When ds is
                // null, RecordCount keeps the caller's value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
            return list;

		}
		#endregion  BasicMethod
	}
}
