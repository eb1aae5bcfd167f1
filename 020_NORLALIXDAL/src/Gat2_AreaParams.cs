/*
 * Reads and writes rows of the Gat2_AreaParams table for callers that use it through
 * IGat2_AreaParams, and sends all SQL through the static DbHelperMSSQL helper. Each method builds
 * its SQL text, fills a SqlParameter array by index, then runs it through DbHelperMSSQL. The two
 * shared SELECT constants supply the columns for the single-row lookups and the list queries. Rows
 * can be addressed in two ways: by the AreaNo text key (Exists, Delete, GetModel) and by the
 * AutoID integer key (Update, Delete, GetModel). Apart from those constants, the class keeps no
 * state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Interface;
using NORLALIX.Entity;

namespace NORLALIX.DAL
{
    /// <summary>
    /// 数据访问类:Gat2_AreaParams
    /// </summary>
    public class Gat2_AreaParams : IGat2_AreaParams
    {
        /// <summary>
        /// Left-joins pub_site on SiteID = Location, so every area row is returned and LocationName
        /// is null when no site matches. Because the table is aliased as a, any appended where
        /// clause must qualify its columns, as GetModel does with a.AreaNo.
        /// </summary>
        private const string SQL_SELECT = @"
                select a.AutoID,a.AreaNo, a.Location, a.AreaID, a.Remark, a.COperID, a.CDateTime, a.LMOperID, a.LMDateTime 
                       ,b.SiteName as LocationName
                  from Gat2_AreaParams a
             left join pub_site b
                    on b.SiteID=a.Location";

        /// <summary>
        /// Same query as SQL_SELECT, but with a {0} slot after select that String.Format fills with
        /// either "top N" or nothing. Any literal brace added to this text would have to be
        /// doubled, or the String.Format call fails.
        /// </summary>
        private const string SQL_SELECT_TOP = @"
                select {0} a.AutoID,a.AreaNo, a.Location, a.AreaID, a.Remark, a.COperID, a.CDateTime, a.LMOperID, a.LMDateTime 
                       ,b.SiteName as LocationName
                  from Gat2_AreaParams a
             left join pub_site b
                    on b.SiteID=a.Location";

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string areaNo)
        {
            // Counts the rows whose AreaNo matches and hands the query to DbHelperMSSQL.Exists,
            // returning its answer unchanged. The parameter is declared VarChar(20), matching the
            // width used by Add and Update.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_AreaParams");
            strSql.Append(" where ");
            strSql.Append(" AreaNo = @AreaNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)
			};
			parameters[0].Value = areaNo;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(NORLALIX.Entity.Gat2_AreaParams model)
		{
			// AutoID is absent from the column list, so the database assigns it, and this method
			// does not read it back. Parameter indexes must stay in step with the array order
			// below.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_AreaParams(");
			strSql.Append("AreaNo,Location,AreaID,Remark,COperID,CDateTime,LMOperID,LMDateTime");
			strSql.Append(") values (");
			strSql.Append("@AreaNo,@Location,@AreaID,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.AreaNo;
			parameters[1].Value = model.Location;
			parameters[2].Value = model.AreaID;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

			DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(NORLALIX.Entity.Gat2_AreaParams model)
		{
			// Keyed on AutoID, it overwrites every column, including AreaNo and the creation
			// operator and time. The model must therefore carry all current values, not only the
			// changed ones. The result is true when at least one row was affected, and false when
			// no row has that AutoID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_AreaParams set ");
			strSql.Append(" AreaNo = @AreaNo , ");
			strSql.Append(" Location = @Location , ");
			strSql.Append(" AreaID = @AreaID , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime  ");
			strSql.Append(" where AutoID=@AutoID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.Int)};
			parameters[0].Value = model.AreaNo;
			parameters[1].Value = model.Location;
			parameters[2].Value = model.AreaID;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;
			parameters[8].Value = model.AutoID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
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
		public bool Delete(string areaNo)
		{
			
			// Removes every row with this AreaNo, not just one. It returns true if at least one
			// row went.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_AreaParams ");
			strSql.Append(" where AreaNo=@AreaNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = areaNo;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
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
        public bool Delete(int autoID)
        {
            
            // Removes the row with this AutoID and returns whether anything was deleted.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Gat2_AreaParams ");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
            parameters[0].Value = autoID;

            int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
            if (rows > 0)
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
		public NORLALIX.Entity.Gat2_AreaParams GetModel(string areaNo)
		{
			
			// Extends the joined SELECT with an aliased AreaNo filter, so the result also carries
			// LocationName.
			StringBuilder strSql=new StringBuilder(SQL_SELECT);
			strSql.Append(" where a.AreaNo=@AreaNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = areaNo;

			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// If several rows share the AreaNo, only the first returned row becomes the entity. If
			// none match, the caller gets null.
			if(ds.Tables[0].Rows.Count>0)
			{
				return NORLALIX.Entity.Gat2_AreaParams.From(ds.Tables[0].Rows[0]);

			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public NORLALIX.Entity.Gat2_AreaParams GetModel(int autoID)
        {
            
            // Same lookup as the string overload, keyed on AutoID; it returns null when no row has
            // that AutoID.
            StringBuilder strSql=new StringBuilder(SQL_SELECT);
            strSql.Append(" where a.AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
            parameters[0].Value = autoID;

            DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
            if(ds.Tables[0].Rows.Count>0)
            {
                return NORLALIX.Entity.Gat2_AreaParams.From(ds.Tables[0].Rows[0]);

            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder(SQL_SELECT);
			// strWhere is appended as raw SQL after "where" and may use the a and b aliases. An
			// empty or blank string means no filter. A null string throws, because Trim is called
			// on it.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}

			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int top, string strWhere, string orderFields)
		{
			string s_top = "";
			// Any top of zero or less leaves the slot empty and returns all rows. For example, top
			// = 10 gives "select top 10 a.AutoID, ...", while top = 0 gives "select  a.AutoID,
			// ...".
			if (top > 0)
			{
				s_top = "top " + top.ToString();
			}
			StringBuilder strSql = new StringBuilder(String.Format(SQL_SELECT_TOP, s_top));
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			// "order by" is always appended, so orderFields must name at least one column (using
			// the aliases). An empty value leaves invalid SQL.
			strSql.Append(" order by " + orderFields);
			return DbHelperMSSQL.Query(strSql.ToString());
		}

        #endregion  BasicMethod
    }
}
