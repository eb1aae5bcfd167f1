/*
 * Reads and writes Pub_ExamineOrderDetail rows through DbHelperMSSQL. Most methods call stored
 * procedures named after the table with an _ADD, _Update, _Delete, _GetModel or _GetList suffix,
 * while Exists sends an inline count query on AutoID. Single rows and full lists are turned into
 * entities by the entity's reader constructor, one row at a time. The paged GetList instead hands
 * the whole first result table to the entity's static GetList. Update and Delete report success
 * from the count that RunProcedure returns through its out argument, and Add returns the key the
 * procedure writes back.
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
	/// 数据访问类:Pub_ExamineOrderDetail
	/// </summary>
    public class Pub_ExamineOrderDetail : IPub_ExamineOrderDetail
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_ExamineOrderDetail");
			strSql.Append(" where ");
			strSql.Append(" AutoID = @AutoID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(MELTERIA.Entity.Pub_ExamineOrderDetail model)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@ModuleID", SqlDbType.SmallInt,2)};
			// AutoID gets no value and is marked Output so the procedure can write the new row's
			// key into it. Add returns that key and ignores the count in i.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.AudioNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.ModuleID;

			DbHelperMSSQL.RunProcedure("Pub_ExamineOrderDetail_ADD",parameters,out i);
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_ExamineOrderDetail model)
		{
			int i=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@ModuleID", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.AudioNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.ModuleID;

			DbHelperMSSQL.RunProcedure("Pub_ExamineOrderDetail_Update",parameters,out i);
			// Success means the procedure reported a count above zero through i; a count of zero
			// gives false rather than an exception.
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

			DbHelperMSSQL.RunProcedure("Pub_ExamineOrderDetail_Delete",parameters,out i);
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
		public MELTERIA.Entity.Pub_ExamineOrderDetail GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			// The using block disposes the reader even on the early return inside it. Only the
			// first row becomes an entity, and an empty result gives null.
			using (IDataReader idr=DbHelperMSSQL.RunProcedure("Pub_ExamineOrderDetail_GetModel",parameters))
			{
				if (idr.Read())
				{
					return  new MELTERIA.Entity.Pub_ExamineOrderDetail(idr);
				}
			}
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineOrderDetail> GetList()
		{
			// The list procedure takes no parameters, so an empty array is passed.
			SqlParameter[] parameters = new SqlParameter[]{	};
			IList<MELTERIA.Entity.Pub_ExamineOrderDetail> mdl=new List<MELTERIA.Entity.Pub_ExamineOrderDetail>();
			using (IDataReader dr=DbHelperMSSQL.RunProcedure("Pub_ExamineOrderDetail_GetList",parameters))
			{
				while (dr.Read())
				{
                    mdl.Add(new MELTERIA.Entity.Pub_ExamineOrderDetail(dr));
				}
			}
            return mdl;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineOrderDetail> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
            // A blank filter becomes the always-true " where 2>1 ". @Condition therefore carries
            // its own where keyword, so a caller's Where must include it too.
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
			parameters[3].Value = "Pub_ExamineOrderDetail";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			// Pageation is told the table, the columns (*), the key column AutoID, the filter and
			// the order. The code reads the page rows from table 0 and the total match count from
			// the first cell of table 1.
			DataSet ds=DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<MELTERIA.Entity.Pub_ExamineOrderDetail> mdl = new List<MELTERIA.Entity.Pub_ExamineOrderDetail>();
            // When ds is null, RecordCount keeps the value the caller passed in and an empty list
            // is returned.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    mdl = MELTERIA.Entity.Pub_ExamineOrderDetail.GetList(ds.Tables[0]);
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
			return mdl;
		}

		#endregion  BasicMethod

	}
}
