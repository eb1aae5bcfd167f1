/*
 * Handles Pub_Hr_Building rows, which are buildings grouped under an UptownID, through
 * DbHelperMSSQL. Duplicate checks use one inline count query, and inserts, updates, deletes and
 * reads use stored procedures. Exists lets callers confirm before Add or Update that a building's
 * name and number are not already taken within its uptown. Add returns the new BuildID from an
 * output parameter. Single and full reads map reader rows into Entity.Pub_Hr_Building and always
 * dispose the reader, while the paged read sends the table name and the BuildID key to the shared
 * Pageation procedure.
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
	/// 数据访问类:Pub_Hr_Building
	/// </summary>
	public class Pub_Hr_Building:IPub_Hr_Building
	{
		#region 方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int UptownID,string Building,int BuildNo,int BuildID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_Hr_Building");
			// A match on either name or number counts as existing: in uptown 3, Building "A" with
			// BuildNo 5 clashes with any uptown-3 row named "A" or numbered 5.
			strSql.Append(" where UptownID=@UptownID and (Building=@Building or BuildNo=@BuildNo )");
            // A positive BuildID excludes that row so an edited building does not clash with
            // itself; pass 0 or less when checking a new one. The integer is appended as literal
            // text, so it needs no parameter.
            if (BuildID > 0)
            {
                strSql.Append(" and BuildID<>" + BuildID.ToString());
            }
			// These are smallint parameters, so UptownID and BuildNo must stay within -32768 to
			// 32767.
			SqlParameter[] parameters = {
					new SqlParameter("@UptownID", SqlDbType.SmallInt),
					new SqlParameter("@Building", SqlDbType.VarChar,50),
					new SqlParameter("@BuildNo", SqlDbType.SmallInt)};
			parameters[0].Value = UptownID;
			parameters[1].Value = Building;
			parameters[2].Value = BuildNo;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Hr_Building model)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@BuildID", SqlDbType.SmallInt,2),
                    new SqlParameter("@UptownID", SqlDbType.SmallInt,2),
					new SqlParameter("@BuildNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Building", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // BuildID is output only; Pub_Hr_Building_ADD supplies the new key, which is returned
            // after conversion through its string form.
            parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UptownID;
			parameters[2].Value = model.BuildNo;
			parameters[3].Value = model.Building;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_Hr_Building_ADD", parameters, out result);
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Hr_Building model)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@BuildID", SqlDbType.SmallInt,2),
                    new SqlParameter("@UptownID", SqlDbType.SmallInt,2),
					new SqlParameter("@BuildNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Building", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Here BuildID is an input that selects the row to update, and slots 1 to 7 follow the
			// same order as in Add.
			parameters[0].Value = model.BuildID;
			parameters[1].Value = model.UptownID;
			parameters[2].Value = model.BuildNo;
			parameters[3].Value = model.Building;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_Hr_Building_Update", parameters, out result);
            // Returns true only when the count RunProcedure reports through result is positive.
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
		public bool Delete(int BuildID)
		{
			
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@BuildID", SqlDbType.SmallInt)			};
            // The int argument goes into a smallint parameter, so a BuildID must fit the smallint
            // range.
            parameters[0].Value = BuildID;

            DbHelperMSSQL.RunProcedure("Pub_Hr_Building_Delete", parameters, out result);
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
		public Entity.Pub_Hr_Building GetModel(int BuildID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@BuildID", SqlDbType.SmallInt)			};
			parameters[0].Value = BuildID;

			// Only the first row is read, and no row gives null; the finally block disposes the
			// reader on every path.
			IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Building_GetModel", parameters);
            try
            {
                if (reader.Read())
                {
                    return new Entity.Pub_Hr_Building(reader);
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

		public IList<Entity.Pub_Hr_Building> GetList()
		{
			  
			SqlParameter[] parameters = {
					};

            IList<Entity.Pub_Hr_Building> models = new List<Entity.Pub_Hr_Building>();
			// Every row from Pub_Hr_Building_GetList becomes an entity, and no rows gives an empty
			// list.
			IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_Hr_Building_GetList", parameters);
			try
            {
                while (reader.Read())
                {
                    models.Add(new Entity.Pub_Hr_Building(reader));
                }

                return models;
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
		}
        public IList<Entity.Pub_Hr_Building> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true clause, so Pageation always receives a
                // condition in the form of a full where clause.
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
            parameters[3].Value = "Pub_Hr_Building";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // BuildID is passed as the key column name, together with the fixed table name and the
            // select-all field list.
            parameters[6].Value = "BuildID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_Hr_Building> models = new List<Entity.Pub_Hr_Building>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = Entity.Pub_Hr_Building.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second result table. A null DataSet
                // leaves RecordCount unchanged and returns an empty list.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            
            return models;
           
        }
		#endregion  Method
	}
}
