/*
 * Manages Pub_Hr_Cell rows, which are cells tied to a building through BuildID and carry a Floors
 * count. It follows the same pattern as the other data access classes: an inline duplicate check,
 * stored procedures for writes and single reads, and the shared Pageation procedure for paging.
 * Add and Update send nine fields in a fixed index order, and Add reads the new CellID from an
 * output parameter. GetListVW pages over VW_HR_Cell instead of the table and maps rows with
 * VW_HR_Cell.GetList, keyed on CellID, giving a view-based listing beside the plain table listing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;
namespace TordeNia.CardSystem.Role.DAL
{
	/// <summary>
	/// 数据访问类:Pub_Hr_Cell
	/// </summary>
	public class Pub_Hr_Cell:IPub_Hr_Cell
	{
		#region 方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int BuildID,string Cells,int CellNo,int CellID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_Hr_Cell");
			// A cell's name and number must both be free within its building: with BuildID 8,
			// Cells "East" and CellNo 2, any building-8 row named "East" or numbered 2 counts as a
			// match.
			strSql.Append(" where BuildID=@BuildID and (Cells=@Cells or CellNo=@CellNo )");
            // A positive CellID excludes that row so an edit is not flagged against itself; pass 0
            // or less for a new cell. The integer is appended as literal text.
            if (CellID > 0)
            {
                strSql.Append(" and CellID<>" + CellID.ToString());
            }
			// These are smallint parameters, so BuildID and CellNo must fit within -32768 to
			// 32767.
			SqlParameter[] parameters = {
					new SqlParameter("@BuildID", SqlDbType.SmallInt),
					new SqlParameter("@Cells", SqlDbType.VarChar,50),
					new SqlParameter("@CellNo", SqlDbType.SmallInt)};
			parameters[0].Value = BuildID;
			parameters[1].Value = Cells;
			parameters[2].Value = CellNo;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Hr_Cell model)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
                    new SqlParameter("@BuildID", SqlDbType.SmallInt,2),
					new SqlParameter("@CellNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Cells", SqlDbType.VarChar,50),
					new SqlParameter("@Floors", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // CellID has no input value; Pub_Hr_Cell_ADD writes the new key into it, and the key
            // is returned after conversion through its string form.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.BuildID;
			parameters[2].Value = model.CellNo;
			parameters[3].Value = model.Cells;
			// Floors sits at index 4, which moves the operator and timestamp fields to 5 through
			// 8; a new field must keep the declaration and assignment indexes aligned.
			parameters[4].Value = model.Floors;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_Hr_Cell_ADD", parameters, out result);
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Hr_Cell model)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
                    new SqlParameter("@BuildID", SqlDbType.SmallInt,2),
					new SqlParameter("@CellNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Cells", SqlDbType.VarChar,50),
					new SqlParameter("@Floors", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// CellID is an input here and picks the row to update; the other slots match Add.
			parameters[0].Value = model.CellID;
			parameters[1].Value = model.BuildID;
			parameters[2].Value = model.CellNo;
			parameters[3].Value = model.Cells;
			parameters[4].Value = model.Floors;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_Hr_Cell_Update", parameters, out result);
            // Returns true only when the count RunProcedure gives through result is positive; zero
            // or negative gives false.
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
		public bool Delete(int CellID)
		{
			
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.SmallInt)			};
            parameters[0].Value = CellID;

            // Delete uses the same rule: true only for a positive result count.
            DbHelperMSSQL.RunProcedure("Pub_Hr_Cell_Delete", parameters, out result);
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
		public Entity.Pub_Hr_Cell GetModel(int CellID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.SmallInt)			};
			parameters[0].Value = CellID;

            // Only the first row is read, and null means no cell had this CellID; the reader is
            // disposed in finally on every path.
            IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Cell_GetModel", parameters);
            try
            {
                if (reader.Read())
                {
                    return new Entity.Pub_Hr_Cell(reader);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
		}

		public IList<Entity.Pub_Hr_Cell> GetList()
		{
			  
			SqlParameter[] parameters = {
					};

            IList<Entity.Pub_Hr_Cell> models = new List<Entity.Pub_Hr_Cell>();
			// Each row from Pub_Hr_Cell_GetList becomes an entity, and an empty result gives an
			// empty list, not null.
			IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Cell_GetList", parameters);
			try
            {
                while (reader.Read())
                {
                    models.Add(new Entity.Pub_Hr_Cell(reader));
                }

                return models;
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
		}
        public IList<Entity.Pub_Hr_Cell> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true where clause, so any Where passed in must
                // also be a full clause that starts with where.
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
            parameters[3].Value = "Pub_Hr_Cell";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // CellID is passed as the key column name, with the table and select-all field list
            // fixed.
            parameters[6].Value = "CellID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_Hr_Cell> models = new List<Entity.Pub_Hr_Cell>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = Entity.Pub_Hr_Cell.GetList(ds.Tables[0]);
                }
                // The total match count is read from the first cell of result table 1. If ds is
                // null, RecordCount keeps the caller's value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            
            return models;
           
        }
        public IList<VW_HR_Cell> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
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
            // The view VW_HR_Cell replaces the table as the paging source, so the filter and
            // ordering apply to the view's columns; CellID remains the key column.
            parameters[3].Value = "VW_HR_Cell";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CellID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VW_HR_Cell> models = new List<VW_HR_Cell>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows map to VW_HR_Cell rather than Entity.Pub_Hr_Cell, so the results have
                    // the view's shape; the total count and the null handling work as in GetList.
                    models = VW_HR_Cell.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            
            return models;
           
        }
		#endregion  Method
	}
}
