/*
 * Reads and writes identity-type rows in Pub_HR_IdentityType through the DbHelperMSSQL helper.
 * Name checks, the max-id query and delete-by-name run inline parameterized SQL, while add,
 * update, delete-by-id and the single and full fetches call stored procedures. Entities are built
 * by handing a positioned reader, or a whole DataTable for a page, to the entity type. No state is
 * kept between calls: each method builds its own parameter array.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
namespace TordeNia.CardSystem.Role.DAL
{
	/// <summary>
	/// 数据访问类:Pub_HR_IdentityType
	/// </summary>
	public class Pub_HR_IdentityType:IPub_HR_IdentityType
	{
       #region 扩展方法
        /// <summary>
        /// 获得最大的代号
        /// </summary>
        /// <returns></returns>
        public DataSet GetMaxItid()
        {
            // An aggregate without GROUP BY always yields exactly one row, so the DataSet has a
            // row even for an empty table; its MaxITID cell is then DBNull rather than 0, and
            // callers must handle that before converting.
            string strSql = "SELECT MAX(ITID) as MaxITID FROM Pub_HR_IdentityType";
            return DbHelperMSSQL.Query(strSql);
        }
        #endregion  扩展方法

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string itName)
        {
            // Checks the name against every row; the name travels as a parameter and the true or
            // false answer is left to DbHelperMSSQL.Exists from the count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_IdentityType");
            strSql.Append(" where ");
            strSql.Append(" ITName = @ITName ");
            SqlParameter[] parameters = {
					new SqlParameter("@ITName", SqlDbType.VarChar,20)			};
            parameters[0].Value = itName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string itName, int ITID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_IdentityType");
            strSql.Append(" where ");
            strSql.Append(" ITName = @ITName  ");
            // A positive ITID leaves that row out, so an edit does not clash with its own current
            // name: with row 5 named "A", Exists("A", 5) counts only other rows, while Exists("A",
            // 0) counts row 5 as well, which suits a record not yet saved.
            if (ITID > 0)
            {
                // Only positive ints get here, so the appended text is plain digits.
                strSql.Append(" and ITID<>" + ITID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@ITName", SqlDbType.VarChar,20)			};
            parameters[0].Value = itName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType model)
        {
            int result = 0;
            // The order of this array fixes the indices used below; @ITID is output-only and gets
            // no value here, because the procedure fills it with the new key.
            SqlParameter[] parameters = {
					new SqlParameter("@ITID", SqlDbType.SmallInt,2)	{Direction= ParameterDirection.Output},
					new SqlParameter("@ITName", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[1].Value = model.ITName;
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.LMOperID;
            parameters[5].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_HR_IdentityType_ADD", parameters, out result);
            // The new key is read from the @ITID output value once the procedure has run, and
            // result is ignored; as a SmallInt it is at most 32767.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@ITID", SqlDbType.SmallInt,2),
					new SqlParameter("@ITName", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.ITID;
            parameters[1].Value = model.ITName;
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.LMOperID;
            parameters[5].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_HR_IdentityType_Update", parameters, out result);
            // Success means the helper reported a positive result; zero or below gives false.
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
        public bool Delete(string itName)
        {

            // Unlike Delete(int), this runs inline SQL and removes every row carrying the name, so
            // true means at least one row went, not exactly one.
            string strSql = "DELETE FROM Pub_HR_IdentityType WHERE ITName = @ITName";
            SqlParameter[] parameters = {
					new SqlParameter("@ITName", SqlDbType.VarChar)			};
            // A null name becomes an empty string, so it matches only rows whose ITName is empty
            // and never rows holding NULL, since = NULL matches nothing in SQL.
            parameters[0].Value = itName ?? string.Empty;
            return DbHelperMSSQL.ExecuteSql(strSql, parameters) > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ITID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@ITID", SqlDbType.SmallInt)			};
            // The int is sent as SmallInt, so an id outside -32768..32767 cannot reach the
            // procedure.
            parameters[0].Value = ITID;

            DbHelperMSSQL.RunProcedure("Pub_HR_IdentityType_Delete", parameters, out result);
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
        public TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType GetModel(int ITID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@ITID", SqlDbType.SmallInt)			};
            parameters[0].Value = ITID;

            // The using block disposes the reader on both exits, including the return from inside
            // it; only the first row is used, and no row gives null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_IdentityType_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType(dataReader);
                }
            }
            return null;
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType> list = new List<TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_IdentityType_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType(dataReader));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or null filter becomes an always-true clause, so the condition always
            // carries its own "where" keyword; a caller's filter takes the same form, e.g. " where
            // ITName like 'a%'".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // These parameters describe the whole query to the shared Pageation procedure: the
            // table, the selected columns, the key column, the filter and the ordering all travel
            // as text.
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
            parameters[3].Value = "Pub_HR_IdentityType";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ITID";
            // The result is read as two tables: table 0 holds the page rows, and the first cell of
            // table 1 holds the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType> list = new List<TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = TordeNia.CardSystem.Role.Entity.Pub_HR_IdentityType.GetList(ds.Tables[0]);
                }
                // RecordCount is written only when a DataSet came back; otherwise the caller's
                // value stays as passed in. With 45 matching rows and PageSize 10, table 0 holds
                // at most 10 rows and RecordCount becomes 45.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
