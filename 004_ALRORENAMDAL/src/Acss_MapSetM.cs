/*
 * Stores and loads map records of the Acss_MapSetM table, each with a number, name, image and
 * remark, through stored procedures run by DbHelperMSSQL. Add returns the key set by the
 * procedure, while Update and Delete report success from the out count. GetModel and GetList build
 * Acss_MapSetM entities from a reader, and the paged GetList passes table and key names to the
 * shared Pageation procedure. The class keeps no state, so calls may come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using System.Collections.Generic;
using ALROREN.AM.Interface;
namespace ALROREN.AM.DAL
{
	public class Acss_MapSetM:IAcss_MapSetM
	{
		#region  BasicMethod

		/// <summary>
		/// 检查是否存在重复
		/// </summary>
 public bool Exists()
{
    StringBuilder strSql=new StringBuilder();
    strSql.Append("select count(1) from Acss_MapSetM");
    strSql.Append(" where MapID=@MapID ");
	SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.SmallInt)};
	parameters[0].Value = 0;

     return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(ALROREN.AM.Entity.Acss_MapSetM model)
		{
            int r = 0;
SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.SmallInt,2),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapName", SqlDbType.VarChar,50),
					new SqlParameter("@Photo", SqlDbType.Image),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
            // @MapID is an output that Acss_MapSetM_ADD is expected to fill; the other four are
            // inputs in the procedure's order.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.MapNo;
			parameters[2].Value = model.MapName;
			// model.Photo goes into the parameter declared as SqlDbType.Image, so it travels as
			// binary data.
			parameters[3].Value = model.Photo;
			parameters[4].Value = model.Remark;

DbHelperMSSQL.RunProcedure("Acss_MapSetM_ADD",parameters, out r);
            // The new MapID is read from the output parameter after the call; an unset value makes
            // the conversion throw.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_MapSetM model)
		{
            int r = 0;
SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.SmallInt,2),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapName", SqlDbType.VarChar,50),
					new SqlParameter("@Photo", SqlDbType.Image),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			// MapID comes from the model and picks the row to change, so it must hold an existing
			// key.
			parameters[0].Value = model.MapID;
			parameters[1].Value = model.MapNo;
			parameters[2].Value = model.MapName;
			parameters[3].Value = model.Photo;
			parameters[4].Value = model.Remark;

DbHelperMSSQL.RunProcedure("Acss_MapSetM_Update", parameters, out r);
			// True only when r, the out value of RunProcedure, is above zero.
			if (r > 0)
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
		public bool Delete(int MapID)
		{
            int r = 0;
SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.SmallInt)};
			parameters[0].Value = MapID;

// Deletes by MapID; as in Update, success means r is above zero.
DbHelperMSSQL.RunProcedure("Acss_MapSetM_Delete", parameters, out r);
			if (r > 0)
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
		public ALROREN.AM.Entity.Acss_MapSetM GetModel(int MapID)
		{
		SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.SmallInt)};
			parameters[0].Value = MapID;

using (IDataReader dr=DbHelperMSSQL.RunProcedure("Acss_MapSetM_GetModel", parameters))
{
    // Only the first row is read, and null is returned when there is none; the using block still
    // disposes the reader.
    if(dr.Read())
		{
			return new ALROREN.AM.Entity.Acss_MapSetM(dr);
		}
}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// 
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_MapSetM> GetList()
		{
		SqlParameter[] parameters = {

					};


// Created before the call, so an empty result gives an empty list, never null.
IList<ALROREN.AM.Entity.Acss_MapSetM> list = new List<ALROREN.AM.Entity.Acss_MapSetM>();
using (IDataReader dr=DbHelperMSSQL.RunProcedure("Acss_MapSetM_GetList",parameters))
{
   while (dr.Read())
   {
	   list.Add(new ALROREN.AM.Entity.Acss_MapSetM(dr));
	}
}
return list;
		}
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_MapSetM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or blank filter becomes the always-true " where 2>1 ", so Pageation always
            // gets a condition.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                       new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
                        };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_MapSetM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // MapID is the key column named to Pageation.
            parameters[6].Value = "MapID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_MapSetM> list= new List<ALROREN.AM.Entity.Acss_MapSetM>();
            // If ds is null, the list stays empty and RecordCount keeps the caller's value;
            // otherwise Tables[1].Rows[0][0] supplies the total.
            if (ds != null)
            {
                if (ds.Tables[0] != null) { list = ALROREN.AM.Entity.Acss_MapSetM.GetList(ds.Tables[0]); }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
		#endregion  BasicMethod
	}
}
