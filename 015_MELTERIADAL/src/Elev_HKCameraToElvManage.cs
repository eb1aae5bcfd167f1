/*
 * Maps rows of the Elev_HKCameraToElvManage table (CameraIp, CameraName, OpenType, OpenTypeName,
 * FloorNumber, Struct) to entity objects, and adds, updates, deletes and reads them through
 * DbHelperMSSQL stored procedures. The two paged reads share the "Pageation" procedure, which
 * returns the page rows in its first result table and the total count in its second. Those page
 * rows are converted by ConvertDtToList or by the entity's static GetList. Single-record and
 * full-list reads pass a data reader to the entity's reader constructor. Every method builds its
 * own parameter array, so calls share no state and need no particular order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MELTERIA.Entity;

using System.Collections.Generic;
using System.Linq; 

namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据访问类:Elev_HKCameraToElvManage
	/// </summary>
	public class Elev_HKCameraToElvManage : Interface.IElev_HKCameraToElvManage
	{
		 
		 
		/// <summary>
		/// A column is copied only when it is not DBNull, so a null column leaves that property at
		/// whatever the entity's constructor set. The row must still contain all seven named
		/// columns, or the indexer throws.
		/// </summary>
		private Entity.Elev_HKCameraToElvManage ConvertRowToEntity(DataRow row){
			Entity.Elev_HKCameraToElvManage entity = new Entity.Elev_HKCameraToElvManage();
			
			if (row["AutoID"] != DBNull.Value)
			{
			    entity.AutoId = Convert.ToInt32(row["AutoID"]);
			}
			if (row["CameraIp"] != DBNull.Value)
			{
			    entity.CameraIp = Convert.ToString(row["CameraIp"]);
			}
			if (row["CameraName"] != DBNull.Value)
			{
			    entity.CameraName = Convert.ToString(row["CameraName"]);
			}
			
			if (row["OpenType"] != DBNull.Value)
			{
			    entity.OpenType = Convert.ToInt32(row["OpenType"]);
			}
			if (row["OpenTypeName"] != DBNull.Value)
			{
			    entity.OpenTypeName = Convert.ToString(row["OpenTypeName"]);
			}
			
			if (row["FloorNumber"] != DBNull.Value)
			{
			    entity.FloorNumber = Convert.ToInt32(row["FloorNumber"]);
			}
			if (row["Struct"] != DBNull.Value)
			{
			    entity.Struct = Convert.ToString(row["Struct"]);
			}
			
			return entity;
		}

		/// <summary>
		/// Row order of the table is kept, and an empty table gives an empty list rather than null.
		/// </summary>
		private List<Entity.Elev_HKCameraToElvManage> ConvertDtToList(DataTable dt){
		    var drs = dt.AsEnumerable().ToList();
		    List<Entity.Elev_HKCameraToElvManage> list = new List<Entity.Elev_HKCameraToElvManage>();
			foreach (var dr in drs)
			{
				Entity.Elev_HKCameraToElvManage entity = ConvertRowToEntity(dr);
			    list.Add(entity);
			}
		    return list;
		}
		
		/// <summary>
		/// Only the requested page is returned, while RecordCount receives the total number of
		/// matching rows across all pages, for the caller's pager.
		/// </summary>
		public List<Entity.Elev_HKCameraToElvManage> GetListByPage(Entity.Pub_PageVM pageVM, ref int RecordCount)
        {
		    // The condition is sent as text that must carry its own "where" keyword. An empty
		    // condition becomes an always-true clause, and this default is written back into
		    // pageVM, so the caller sees it afterwards.
		    if (string.IsNullOrWhiteSpace(pageVM.Where))
		    {
		        pageVM.Where = " where 1=1 ";
		    }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000), 
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000), 
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                   new SqlParameter("@TableID", SqlDbType.VarChar,8000),};
            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;
            // Table name, select list and key column are fixed here, so this method only ever
            // pages this table.
            parameters[3].Value = "Elev_HKCameraToElvManage";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "AutoID";

            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
		     var list = new List<Entity.Elev_HKCameraToElvManage>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // The count is taken from the first cell of the second result table. The procedure
                // must therefore return at least two tables, with a row in the second.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
		    return list;

        }
        
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string iP)
		{
			// This counts rows whose CameraIp equals the given value; several rows with the same
			// IP still give one answer from the helper.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_HKCameraToElvManage");
			strSql.Append(" where CameraIp=@CameraIp");
			SqlParameter[] parameters = {
					new SqlParameter("@CameraIp", SqlDbType.VarChar,50),
				};
			parameters[0].Value = iP;

			return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Elev_HKCameraToElvManage model)
		{
		    // The affected-row count from this call is not used; the result comes from the output
		    // parameter instead.
		    int RecordCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID",SqlDbType.Int,4),
					new SqlParameter("@CameraIp", SqlDbType.VarChar,50),
					new SqlParameter("@CameraName", SqlDbType.VarChar,50),
					new SqlParameter("@OpenType", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenTypeName", SqlDbType.VarChar,50),
					new SqlParameter("@FloorNumber", SqlDbType.SmallInt,2),
					new SqlParameter("@Struct", SqlDbType.VarChar,50)};
			// AutoID is an output parameter, so the procedure supplies the new record's id, which
			// is read back after the call.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.CameraIp;
			parameters[2].Value = model.CameraName;
			// OpenType and FloorNumber are sent as SmallInt, so their values must lie within
			// -32768 to 32767.
			parameters[3].Value = model.OpenType;
			parameters[4].Value = model.OpenTypeName;
			parameters[5].Value = model.FloorNumber;
			parameters[6].Value = model.Struct;

			TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Elev_HKCameraToElvManage_ADD", parameters,out RecordCount);
			
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Elev_HKCameraToElvManage model)
		{
		    int RecordCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CameraIp", SqlDbType.VarChar,50),
					new SqlParameter("@CameraName", SqlDbType.VarChar,50),
					new SqlParameter("@OpenType", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenTypeName", SqlDbType.VarChar,50),
					new SqlParameter("@FloorNumber", SqlDbType.SmallInt,2),
					new SqlParameter("@Struct", SqlDbType.VarChar,50)};
			parameters[0].Value = model.AutoId;
			parameters[1].Value = model.CameraIp;
			parameters[2].Value = model.CameraName;
			parameters[3].Value = model.OpenType;
			parameters[4].Value = model.OpenTypeName;
			parameters[5].Value = model.FloorNumber;
			parameters[6].Value = model.Struct;

			TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Elev_HKCameraToElvManage_Update", parameters,out RecordCount);
			// Success means the procedure reported at least one affected row. A model whose AutoId
			// matches no row yields false rather than an error.
			if (RecordCount > 0)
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
		    int RecordCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

			// As in Update, false means no row with this AutoID was affected, for example one that
			// was already deleted.
			TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Elev_HKCameraToElvManage_Delete", parameters,out RecordCount);
			if (RecordCount > 0)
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
		public Entity.Elev_HKCameraToElvManage GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

			// Only the first row read is used. The using block disposes the reader even when
			// returning from inside it, and null is returned when no row exists.
			IDataReader dr= TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Elev_HKCameraToElvManage_GetModel",parameters);
            using (dr)
            {
                if (dr.Read())
                {
                    return new Entity.Elev_HKCameraToElvManage(dr);
                }
            }
			return null;
		}
		public Entity.Elev_HKCameraToElvManage GetModel(string ip)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CameraIp", SqlDbType.VarChar,50)
			};
			parameters[0].Value = ip;

			// If several rows share the same IP, only the first one the procedure returns is used.
			IDataReader dr= TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Elev_HKCameraToElvManage_GetModel_ByIp",parameters);
            using (dr)
            {
                if (dr.Read())
                {
                    return new Entity.Elev_HKCameraToElvManage(dr);
                }
            }
			return null;
		}
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<Entity.Elev_HKCameraToElvManage> GetList()
		{
			// The list procedure takes no arguments, so an empty parameter array is passed.
			SqlParameter[] parameters = {
			};
		    IList<Entity.Elev_HKCameraToElvManage> ModelList = new List<Entity.Elev_HKCameraToElvManage>();
			IDataReader dr= TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Elev_HKCameraToElvManage_GetList",parameters);
            using (IDataReader reader = dr)
            {
                // Every row becomes an entity, and an empty result gives an empty list, never
                // null.
                while (reader.Read())
                {
                    ModelList.Add(new Entity.Elev_HKCameraToElvManage(reader));
                }
            }
			return ModelList;
		}
		

		 
        /// <summary>
        /// This works like GetListByPage but takes loose arguments. Because Where is a string
        /// passed by value, the default clause is not seen by the caller, and rows are converted by
        /// the entity's GetList rather than ConvertDtToList.
        /// </summary>
        public IList<Entity.Elev_HKCameraToElvManage> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
		    if (string.IsNullOrWhiteSpace(Where))
		    {
		        // The clause text differs from the one in GetListByPage but is likewise always
		        // true, so every row matches.
		        Where = " where 2>1 ";
		    }

		    SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000), 
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000), 
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000),};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Elev_HKCameraToElvManage";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
             

            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
		     IList<Entity.Elev_HKCameraToElvManage> ModelList = new List<Entity.Elev_HKCameraToElvManage>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    ModelList = Entity.Elev_HKCameraToElvManage.GetList(ds.Tables[0]);
                }
                // As in GetListByPage, RecordCount is left unchanged when the DataSet is null, so
                // the caller's prior value survives.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
		    return ModelList;

        }
	}
}
