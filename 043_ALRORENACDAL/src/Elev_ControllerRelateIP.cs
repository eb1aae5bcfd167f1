/*
 * Maps Elev_ControllerRelateIP entities to SQL Server stored procedures through DbHelperMSSQL.
 * Each method builds a SqlParameter array, runs one procedure, and turns the result into a new
 * key, a success flag, one entity or a page of entities. Add reads the assigned key back from an
 * output parameter. Update and Delete judge success by the helper's out value. GetModel builds an
 * entity from a data reader, and GetList builds entities from the first table of a paged DataSet.
 * No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using TordeNia.CardSystem.Function;  
using ALROREN.AC.Entity;
using ALROREN.AC.Interface;
using System.Collections.Generic;

namespace ALROREN.AC.DAL 
{
	/// <summary>
	/// 数据访问类:Elev_ControllerRelateIP
	/// </summary>
	public class Elev_ControllerRelateIP:IElev_ControllerRelateIP
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(ALROREN.AC.Entity.Elev_ControllerRelateIP model)
		{
            // Add receives the helper's out value but ignores it; the result comes from the output
            // parameter instead.
            int returnValue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RelateIPAddress", SqlDbType.VarChar,20)};
            // Marking @AutoID as output lets the procedure write back the key it assigned, so no
            // Value is set before the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.RelateIPAddress;

            DbHelperMSSQL.RunProcedure("Elev_ControllerRelateIP_ADD", parameters, out returnValue);
            // The key is read back through its string form, so an output of 15 becomes "15" and
            // then 15; as a BigInt it throws OverflowException if it exceeds Int32.MaxValue.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(ALROREN.AC.Entity.Elev_ControllerRelateIP model)
		{            
			int returnValue = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RelateIPAddress", SqlDbType.VarChar,20)};
			// The row is found by model.AutoID, so the entity must carry a key obtained from Add
			// or GetModel.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.RelateIPAddress;

			DbHelperMSSQL.RunProcedure("Elev_ControllerRelateIP_Update",parameters,out returnValue);
			// Success means the helper reported a positive value; zero, for instance when no row
			// has this AutoID, yields false rather than an exception.
			if (returnValue > 0) 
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
			int returnValue = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
			parameters[0].Value = AutoID;

			// The same rule holds here: false when the helper reports zero, such as for an AutoID
			// that no longer exists.
			DbHelperMSSQL.RunProcedure("Elev_ControllerRelateIP_Delete",parameters,out returnValue);
			if (returnValue > 0) 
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
        public ALROREN.AC.Entity.Elev_ControllerRelateIP GetModel(int AutoID)
		{            
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
			parameters[0].Value = AutoID;

            // The using block disposes the reader on both return paths.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_ControllerRelateIP_GetModel", parameters))
            {
                // Only the first row is read, and no row gives null, so callers must check for
                // null.
                if (dr.Read())
                {
                    return new ALROREN.AC.Entity.Elev_ControllerRelateIP(dr);
                }
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_ControllerRelateIP> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            //构建查询条件
            if (string.IsNullOrWhiteSpace(Where))
            {
                // An always-true condition replaces a blank filter so the paging procedure always
                // gets a where clause; a caller's filter is passed as written and must include the
                // where keyword itself.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters ={
                                           new SqlParameter("@PageSize", SqlDbType.Int,4), 
                                           new SqlParameter("@PageIndex", SqlDbType.Int, 4), 
                                           new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@TheTable", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@SelectField", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                                       };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Elev_ControllerRelateIP";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The paging procedure is expected to return two tables: the page's rows first, then
            // the total match count in the first cell of the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // If the DataSet is null, an empty list is returned and RecordCount keeps the caller's
            // value.
            IList<ALROREN.AC.Entity.Elev_ControllerRelateIP> modelList = new List<Entity.Elev_ControllerRelateIP>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = ALROREN.AC.Entity.Elev_ControllerRelateIP.GetList(ds.Tables[0]);
                }
                // RecordCount is the total number of matches, not the page size: 53 matching rows
                // shown 10 per page still report 53.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }
		#endregion  BasicMethod
	}
}
