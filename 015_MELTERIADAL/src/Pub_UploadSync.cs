/*
 * Stores and maintains Pub_UploadSync entries through DbHelperMSSQL stored procedure calls. Each
 * entry names a table, a key column and a key value, and holds an action, an upload status, two
 * dates and a data text. Add inserts a full entry and returns its generated key, and Update
 * changes only the upload status. Delete and GetModel work on the long AutoId. Rows are mapped to
 * entities by EntityBase, and the paged GetList uses the shared Pageation procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据访问类:Pub_UploadSync
	/// </summary>
    public class Pub_UploadSync:IPub_UploadSync
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(MELTERIA.Entity.Pub_UploadSync model)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt,8),
					new SqlParameter("@TableName", SqlDbType.VarChar,32),
					new SqlParameter("@PK", SqlDbType.VarChar,32),
					new SqlParameter("@PKV", SqlDbType.VarChar,32),
					new SqlParameter("@Action", SqlDbType.SmallInt,2),
					new SqlParameter("@UploadStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@LMDate", SqlDbType.DateTime),
					new SqlParameter("@Data", SqlDbType.VarChar,1024)};
			// AutoId is a BigInt output parameter that the procedure fills. After the call its
			// value is converted to int and returned.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.TableName;
			parameters[2].Value = model.PK;
			parameters[3].Value = model.PKV;
			parameters[4].Value = model.Action;
			parameters[5].Value = model.UploadStatus;
			parameters[6].Value = model.InDate;
			parameters[7].Value = model.LMDate;
			parameters[8].Value = model.Data;

			DbHelperMSSQL.RunProcedure("Pub_UploadSync_ADD",parameters,out i);
            return Convert.ToInt32(parameters[0].Value.ToString());
		}

        /// <summary>
        /// Only AutoId and UploadStatus reach the procedure, so this method records an entry's
        /// upload status and nothing else. It returns true when the reported count is above zero.
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_UploadSync model)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt,8),
					new SqlParameter("@UploadStatus", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.AutoId;
			parameters[1].Value = model.UploadStatus;

			DbHelperMSSQL.RunProcedure("Pub_UploadSync_Update",parameters,out i);
			if(i > 0)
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
		public bool Delete(long AutoId)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt)			};
			parameters[0].Value = AutoId;

			// The count reported through i decides the result; zero gives false.
			DbHelperMSSQL.RunProcedure("Pub_UploadSync_Delete",parameters,out i);
			if(i > 0)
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
		public MELTERIA.Entity.Pub_UploadSync GetModel(long AutoId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt)			};
			parameters[0].Value = AutoId;

			using(IDataReader idr=DbHelperMSSQL.RunProcedure("Pub_UploadSync_GetModel",parameters))
			{
				// Only the first row is mapped by EntityBase; when there are no rows the method
				// returns null.
				if(idr.Read())
				{
					return EntityBase<MELTERIA.Entity.Pub_UploadSync>.GetInfo(idr);
				}
			}
			return null;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<MELTERIA.Entity.Pub_UploadSync> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
            // A blank filter becomes the always-true " where 2>1 "; a supplied Where must carry
            // its own where keyword in the same way.
            if (string.IsNullOrWhiteSpace(Where))
			{
				Where=" where 2>1 ";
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
			parameters[3].Value = "Pub_UploadSync";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			// The page rows come from table 0 and are mapped in one call by EntityBase. The total
			// count is read from the first cell of table 1.
			DataSet ds=DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<MELTERIA.Entity.Pub_UploadSync> mdl = new List<MELTERIA.Entity.Pub_UploadSync>();
            // When ds is null, the list stays empty and RecordCount keeps its incoming value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    mdl = EntityBase<MELTERIA.Entity.Pub_UploadSync>.GetList(ds.Tables[0]);
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
			return mdl;
		}

		#endregion  BasicMethod
	}
}
