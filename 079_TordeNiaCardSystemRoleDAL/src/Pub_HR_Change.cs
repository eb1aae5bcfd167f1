/*
 * Reads and writes Pub_HR_Change records through stored procedures run by DbHelperMSSQL. Each
 * method builds a SqlParameter array and fills it by index, so the assignment order must match the
 * declaration order. Add and Update send the same twelve fields: Add gets the new AutoID back
 * through an output parameter, and Update reports success from the count the helper returns.
 * GetModel and the unpaged GetList read rows from a data reader into Entity.Pub_HR_Change objects
 * and dispose the reader in a finally block. The paged GetList passes table, key and filter to the
 * shared Pageation procedure and reads the total from a second result table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;
namespace TordeNia.CardSystem.Role.DAL
{
	/// <summary>
	/// 数据访问类:Pub_HR_Change
	/// </summary>
    public class Pub_HR_Change : IPub_HR_Change
	{
		#region 方法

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
		public int Add(Entity.Pub_HR_Change model)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@ChangeType", SqlDbType.SmallInt,2),
					new SqlParameter("@PrvName", SqlDbType.VarChar,30),
					new SqlParameter("@PrvID", SqlDbType.SmallInt,2),
					new SqlParameter("@CurName", SqlDbType.VarChar,30),
					new SqlParameter("@CurID", SqlDbType.SmallInt,2),
					new SqlParameter("@Reason", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // AutoID gets no value and is marked as output, so Pub_HR_Change_ADD fills it during
            // the call; slots 1 to 11 are filled by index and must stay aligned with the array
            // declared above.
            parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UserNo;
			parameters[2].Value = model.ChangeType;
			parameters[3].Value = model.PrvName;
			parameters[4].Value = model.PrvID;
			parameters[5].Value = model.CurName;
			parameters[6].Value = model.CurID;
			parameters[7].Value = model.Reason;
			parameters[8].Value = model.COperID;
			parameters[9].Value = model.CDateTime;
			parameters[10].Value = model.LMOperID;
			parameters[11].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_HR_Change_ADD", parameters, out result);
            // The output value is converted through its string form, so an output of 57 becomes
            // the returned int 57; this depends on the procedure assigning @AutoID.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_HR_Change model)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@ChangeType", SqlDbType.SmallInt,2),
					new SqlParameter("@PrvName", SqlDbType.VarChar,30),
					new SqlParameter("@PrvID", SqlDbType.SmallInt,2),
					new SqlParameter("@CurName", SqlDbType.VarChar,30),
					new SqlParameter("@CurID", SqlDbType.SmallInt,2),
					new SqlParameter("@Reason", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Unlike in Add, AutoID is an input here and identifies the row to change.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.UserNo;
			parameters[2].Value = model.ChangeType;
			parameters[3].Value = model.PrvName;
			parameters[4].Value = model.PrvID;
			parameters[5].Value = model.CurName;
			parameters[6].Value = model.CurID;
			parameters[7].Value = model.Reason;
			parameters[8].Value = model.COperID;
			parameters[9].Value = model.CDateTime;
			parameters[10].Value = model.LMOperID;
			parameters[11].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_HR_Change_Update", parameters, out result);
            // Success comes only from the count RunProcedure writes to result: above zero gives
            // true, and zero or negative gives false.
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
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // As in Update, the outcome is true only when the count returned through result is
            // positive.
            DbHelperMSSQL.RunProcedure("Pub_HR_Change_Delete", parameters, out result);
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
		public Entity.Pub_HR_Change GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			// The reader comes back open and only its first row is used; the finally block
			// disposes it whether a row was found, none was found, or the entity constructor
			// threw.
			IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_HR_Change_GetModel", parameters);
			try
			{
				if (reader.Read())
				{
					return new Entity.Pub_HR_Change(reader);
				}
				else
				{
					// A missing AutoID yields null, so callers must check the result before using
					// it.
					return null;
				}
			}
			finally
			{
				if ( reader != null ) reader.Dispose();
			}
		}

		public IList<Entity.Pub_HR_Change> GetList()
		{
			  
			// The empty parameter array runs Pub_HR_Change_GetList without any filter.
			SqlParameter[] parameters = {
					};

			IList<Entity.Pub_HR_Change> models = new List<Entity.Pub_HR_Change>();
			IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_HR_Change_GetList", parameters);
			try
			{
				while(reader.Read())
				{
					models.Add(new Entity.Pub_HR_Change(reader));
				}

				// An empty result set returns an empty list, never null.
				return models;
			}
			finally
			{
				if ( reader != null ) reader.Dispose();
			}
		}
	    public IList<Entity.Pub_HR_Change> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
	    {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A null or blank filter becomes an always-true clause. This default also shows
                // the form Where must take: a full clause that starts with the where keyword, not
                // a bare condition.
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
            // Table name, selected columns and key column are fixed here, so only page size, page
            // index, filter and ordering vary between callers.
            parameters[3].Value = "Pub_HR_Change";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_HR_Change> models = new List<Entity.Pub_HR_Change>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = Entity.Pub_HR_Change.GetList(ds.Tables[0]);
                }
                // The total match count is read from the first cell of result table 1, and the
                // rows come from table 0. If ds is null, RecordCount keeps the caller's value and
                // an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            
            return models;
	    }
		#endregion  Method
	}
}
