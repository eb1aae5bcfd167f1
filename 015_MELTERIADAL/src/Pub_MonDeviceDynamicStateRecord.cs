/*
 * Persists device state records in Pub_MonDeviceDynamicStateRecord: a device number, a state ID, a
 * time and a remark. DbHelperMSSQL runs stored procedures for add, update, delete, single fetch
 * and full list. Exists differs from the rest: it sends an inline count query and takes no
 * arguments. Single rows are built from the open reader, while the paged list goes through the
 * shared Pageation procedure and converts its first result table in one call to the entity's
 * static GetList. Add returns the generated key through an output parameter, and Update and Delete
 * turn the procedure's reported count into a bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据访问类:Pub_MonDeviceDynamicStateRecord
	/// </summary>
    public class Pub_MonDeviceDynamicStateRecord : IPub_MonDeviceDynamicStateRecord
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_MonDeviceDynamicStateRecord");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};

			// The AutoID parameter is given no value, so it is sent as NULL.
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord model)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@StateID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,256)};
			// The @AutoID output slot receives the key the procedure generates. The method returns
			// that key converted to int, and the count in i is not used.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.DevNo;
			parameters[2].Value = model.StateID;
			// CDateTime is taken from the model as it is; this method sets no time itself.
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.Remark;

			DbHelperMSSQL.RunProcedure("Pub_MonDeviceDynamicStateRecord_ADD",parameters,out i);
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord model)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@StateID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,256)};
			// Update sends the key together with all four data values, so callers should pass a
			// fully populated model rather than only the fields they changed.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.DevNo;
			parameters[2].Value = model.StateID;
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.Remark;

			DbHelperMSSQL.RunProcedure("Pub_MonDeviceDynamicStateRecord_Update",parameters,out i);
			// The result is true only when the procedure reports a positive count through i.
			if (i > 0)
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
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Pub_MonDeviceDynamicStateRecord_Delete",parameters,out i);
			// A zero count makes Delete return false; it does not throw in that case.
			if (i > 0)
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
		public MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			using (IDataReader idr=DbHelperMSSQL.RunProcedure("Pub_MonDeviceDynamicStateRecord_GetModel",parameters))
			{
				// Only the first row is read; when there is no row the method falls through and
				// returns null.
				if (idr.Read())
				{
					return  new MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord(idr);
				}
			}
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord> GetList()
		{
			SqlParameter[] parameters = new SqlParameter[]{	};
			IList<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord> mdl=new List<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord>();
			using (IDataReader dr=DbHelperMSSQL.RunProcedure("Pub_MonDeviceDynamicStateRecord_GetList",parameters))
			{
				// Each row of the result becomes one entity, so an empty result gives an empty
				// list, never null.
				while (dr.Read())
				{
                    mdl.Add(new MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord(dr));
				}
			}
            return mdl;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
            // A blank filter is replaced by the always-true " where 2>1 ", so a non-blank Where
            // must also start with the where keyword.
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
			parameters[3].Value = "Pub_MonDeviceDynamicStateRecord";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			// PageSize and PageIndex go to the procedure unchanged, so page numbering is decided
			// there. Whenever ds is non-null, table 1 must hold at least one row, because its
			// first cell is read as the total count.
			DataSet ds=DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord> mdl = new List<MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord>();
            // A null ds leaves RecordCount as the caller passed it and returns an empty list.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    mdl = MELTERIA.Entity.Pub_MonDeviceDynamicStateRecord.GetList(ds.Tables[0]);
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
			return mdl;
		}

		#endregion  BasicMethod

    }
}
