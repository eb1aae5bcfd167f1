/*
 * Reads and writes car colour records for Park_CarColor, implementing IPark_CarColor on top of
 * DbHelperMSSQL. Exists builds its own parameterised count query. Add, Update, Delete, GetModel
 * and the unpaged GetList each call a Park_CarColor_* stored procedure, and the paged GetList
 * hands the table name and key column to the shared Pageation procedure. No state is kept between
 * calls, so the methods can be called in any order. Each call builds its own SqlParameter array
 * and reads its outcome from a ref count, an output parameter, or the returned reader or DataSet.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using System.Collections.Generic;

namespace PELVOTO.DAL
{

	/// <summary>
    /// 数据访问类:Park_CarColor
	/// </summary>
	public class Park_CarColor:IPark_CarColor
	{
        #region  BasicMethod
		/// <summary>
		/// 是否存在该记录

		/// </summary>
		public bool Exists(string ColorName,int ColorID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_CarColor");
            strSql.Append(" where ");
            strSql.Append(" ColorName = @ColorName  ");

            // A positive ColorID leaves that row out of the count, so an edited record is not
            // matched against its own name. For example, ColorID 5 appends " and ColorID<>5",
            // while 0 or a negative id checks every row. Because the branch needs ColorID > 0 and
            // ColorID is an int, only digits are appended to the SQL text.
            if (ColorID > 0)
            {
                strSql.Append(" and ColorID<>" + ColorID.ToString());
            }
			SqlParameter[] parameters = {
					new SqlParameter("@ColorName", SqlDbType.VarChar,20)			};
			parameters[0].Value = ColorName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_CarColor model)
		{
            int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ColorID", SqlDbType.SmallInt,2),
					new SqlParameter("@ColorName", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// ColorID is not sent in; it is an output parameter that Park_CarColor_ADD fills, and
			// its value becomes the method's result.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.ColorName;
			parameters[2].Value = model.COperID;
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.LMOperID;
			parameters[5].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_CarColor_ADD", parameters,ref result);
            // The output value goes through ToString before conversion, so a DBNull output gives
            // empty text and Convert.ToInt32 throws a FormatException rather than returning 0.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_CarColor model)
		{
            int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ColorID", SqlDbType.SmallInt,2),
					new SqlParameter("@ColorName", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Unlike Add, ColorID is an input here and selects the row to update.
			parameters[0].Value = model.ColorID;
			parameters[1].Value = model.ColorName;
			parameters[2].Value = model.COperID;
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.LMOperID;
			parameters[5].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_CarColor_Update", parameters,ref result);
            // Success means the count that RunProcedure writes back through result is positive;
            // zero gives false.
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
		public bool Delete(int ColorID)
		{
            int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ColorID", SqlDbType.SmallInt)};
			parameters[0].Value = ColorID;

            DbHelperMSSQL.RunProcedure("Park_CarColor_Delete", parameters,ref result);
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
		public PELVOTO.Entity.Park_CarColor GetModel(int ColorID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@ColorID", SqlDbType.SmallInt)};
			parameters[0].Value = ColorID;

			// Only the first row read becomes an entity, and no row gives null; the using block
			// still disposes the reader on the early return.
			using (IDataReader idr=DbHelperMSSQL.RunProcedure("Park_CarColor_GetModel",parameters))
			{
				if (idr.Read())
				{
					return new PELVOTO.Entity.Park_CarColor(idr);	
				}
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_CarColor> GetList()
		{
			SqlParameter[] parameters = {};
			IList<PELVOTO.Entity.Park_CarColor> li = new List<PELVOTO.Entity.Park_CarColor>();
			// Each row becomes one entity in reader order; with no rows the list is empty, not
			// null.
			using (IDataReader rdr = DbHelperMSSQL.RunProcedure("Park_CarColor_GetList", parameters))
			{
				while (rdr.Read())
				{
					li.Add(new PELVOTO.Entity.Park_CarColor(rdr));
				}
			}
            return li;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_CarColor> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
            if (string.IsNullOrWhiteSpace(Where))
            {
                // An empty, null or whitespace filter becomes an always-true condition, so
                // Pageation still receives a where clause.
                Where = " where 2>1 ";
            }
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Pageation is generic: the table, the selected columns and the key column ColorID are
			// passed as text alongside the caller's filter and ordering.
			parameters[3].Value = "Park_CarColor";
			parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
			parameters[6].Value = "ColorID";

			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_CarColor> list = new List<PELVOTO.Entity.Park_CarColor>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Table 0 holds the page's rows, and the first cell of table 1 is read as the
                    // total record count. If ds is null, the list stays empty and RecordCount
                    // keeps the caller's value.
                    list = PELVOTO.Entity.Park_CarColor.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

		#endregion  BasicMethod
	}
}
