/*
 * Maps Pub_Node entities to SQL Server through DbHelperMSSQL. It uses one inline parameterised
 * query for the duplicate check and stored procedures for everything else. Exists tests whether a
 * node number or address is already used within a module, optionally ignoring one record. Add
 * returns the key produced through the @AutoID output parameter, while Update and Delete report
 * whether any row was affected. The paged GetList goes through the shared Pageation procedure with
 * AutoID as key column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Pub_Node
	/// </summary>
	public class Pub_Node:IPub_Node
	{
		#region  BasicMethod
				/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string NodeNo,int Address,int ModuleID,int AutoID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_Node");
			// A match on either NodeNo or Address counts, but only within the same ModuleID;
			// Address 5 can appear once in module 1 and once in module 2 without a hit.
			strSql.Append(" where (NodeNo=@NodeNo or Address=@Address) and ModuleID=@ModuleID ");
            // A positive AutoID leaves that row out, so an edited node is not counted against
            // itself; 0 or less checks every row. Editing node 7 with NodeNo A1 counts only other
            // rows in its module that have A1 or the same address.
            if (AutoID > 0) { strSql.Append(" and AutoID<>" + AutoID); }
			SqlParameter[] parameters = {
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@Address", SqlDbType.Int,4),
					new SqlParameter("@ModuleID", SqlDbType.SmallInt,2)};
			parameters[0].Value = NodeNo;
			parameters[1].Value = Address;
			parameters[2].Value = ModuleID;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PELVOTO.Entity.Pub_Node model)
		{
           int OpResult = 0;
			// The key sits at index 1 here, so that slot is the output in Add and the input in
			// Update; the other indices must stay aligned with the assignments below.
			SqlParameter[] parameters = {
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.Int,4),
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ModuleID", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.DeviceID;
			parameters[1].Direction = ParameterDirection.Output;
			parameters[2].Value = model.Address;
			parameters[3].Value = model.NodeNo;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;
			parameters[9].Value = model.ModuleID;
            DbHelperMSSQL.RunProcedure("Pub_Node_ADD", parameters, ref OpResult);
			// The new key is read from index 1 after the procedure has filled it.
			return Convert.ToInt32(parameters[1].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Pub_Node model)
		{
            int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.Int,4),
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ModuleID", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.DeviceID;
			parameters[1].Value = model.AutoID;
			parameters[2].Value = model.Address;
			parameters[3].Value = model.NodeNo;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;
			parameters[9].Value = model.ModuleID;
            DbHelperMSSQL.RunProcedure("Pub_Node_Update", parameters, ref rowsAffected);
			// True only when the helper reports a positive affected-row count.
			if (rowsAffected > 0)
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
            
            int rowsAffected = 0;
			SqlParameter[] parameters = {					
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Pub_Node_Delete", parameters, ref rowsAffected);
			// An AutoID matching no row yields a count of 0 and returns false.
			if (rowsAffected > 0)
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
        public PELVOTO.Entity.Pub_Node GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {					
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // Only the first row is mapped; with no rows, null is returned after the reader is
            // disposed.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_Node_GetModel", parameters)) 
            { 
               if (dataReader.Read()) 
                { 
                  return new PELVOTO.Entity.Pub_Node(dataReader); 
                }
			}
			return null;
		}


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_Node> GetList()
		{
			SqlParameter[] parameters = new SqlParameter[]{};
            IList<PELVOTO.Entity.Pub_Node> mList = new List<PELVOTO.Entity.Pub_Node>();
            // An empty result yields an empty list rather than null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_Node_GetList", parameters)) 
            { 
               while(dataReader.Read()) 
               {
                  mList.Add(new PELVOTO.Entity.Pub_Node(dataReader)); 
               }
			}
			return mList;
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public IList<PELVOTO.Entity.Pub_Node> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// As with the other paged lists, the filter must carry its own where keyword, matching
			// the always-true default used for blank input.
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
          new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Pub_Node";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";
			
      // The first returned table holds the page rows and the second the total count.
      DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
			IList<PELVOTO.Entity.Pub_Node> mList = new List<PELVOTO.Entity.Pub_Node>();

			if (ds != null)
			{
               if (ds.Tables[0] != null)
				{
					mList = PELVOTO.Entity.Pub_Node.GetList(ds.Tables[0]);
				}
				// RecordCount changes only when a DataSet is returned.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return mList;
		}
		#endregion  BasicMethod
    }
}
