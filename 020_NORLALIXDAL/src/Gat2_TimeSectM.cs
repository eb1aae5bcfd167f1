/*
 * Reads and writes rows of the Gat2_TimeSectM table, keyed by GroupID, through static calls on
 * DbHelperMSSQL. The two Exists overloads test for a clashing group name or an existing id. Add
 * and Update write all seven columns from the entity, and Delete removes a row by id. GetModel
 * rebuilds one entity from a query row, and the GetList overloads return whole DataSets filtered
 * and ordered by caller-supplied SQL text. Each method builds its SQL anew and keeps no state; Add
 * calls neither Exists check itself.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;//Please add references
using NORLALIX.Interface;
namespace NORLALIX.DAL
{
    /// <summary>
    /// 数据访问类:Gat2_TimeSectM
    /// </summary>
    public class Gat2_TimeSectM : IGat2_TimeSectM
    {
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string groupName, int groupID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_TimeSectM");
            strSql.Append(" where GroupName=@GroupName ");
            // A positive groupID leaves that group out of the count, so renaming group 5 only
            // finds other groups already using the name; 0 or less checks every row, as when
            // adding a new group.
            if (groupID > 0)
            {
                strSql.Append(" and GroupID!=" + groupID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)			};
            parameters[0].Value = groupName;

            // The count(1) query goes to DbHelperMSSQL.Exists, which turns it into the boolean
            // returned here.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int groupID)
        {
            // Only the id is matched, so any row with this GroupID counts, whatever its name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_TimeSectM");
            strSql.Append(" where GroupID=@GroupID ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = groupID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(NORLALIX.Entity.Gat2_TimeSectM model)
        {
            // GroupID is inserted as given by the entity; nothing here generates an id, so the
            // caller chooses it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Gat2_TimeSectM(");
            strSql.Append("GroupID,GroupName,Remark,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append("@GroupID,@GroupName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // GroupID is bound as TinyInt in this statement, so it must lie within 0..255 to be
            // accepted.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(NORLALIX.Entity.Gat2_TimeSectM model)
        {
            // Every non-key column is overwritten from the entity, including the creation fields
            // COperID and CDateTime, so a caller must carry the original creation values forward
            // or they are replaced.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Gat2_TimeSectM set ");
            strSql.Append(" GroupName = @GroupName , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime  ");
            // GroupID is only the match key and is never changed; moving a group to a new id takes
            // a Delete and an Add.
            strSql.Append(" where GroupID = @GroupID ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // A row count above zero means a row with that GroupID existed; an unknown id updates
            // nothing and returns false instead of throwing.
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
        public bool Delete(int groupID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Gat2_TimeSectM ");
            strSql.Append(" where GroupID=@GroupID ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = groupID;

            // Deleting an id that is not present affects no rows, so the method returns false.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public NORLALIX.Entity.Gat2_TimeSectM GetModel(int groupID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select GroupID, GroupName, Remark, COperID, CDateTime, LMOperID, LMDateTime  ");
            strSql.Append("  from Gat2_TimeSectM ");
            strSql.Append(" where GroupID=@GroupID ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = groupID;

            // The entity is created before the query runs, but it is only returned when a row is
            // found; with no row the method returns null, which callers must check for.
            NORLALIX.Entity.Gat2_TimeSectM model = new NORLALIX.Entity.Gat2_TimeSectM();
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Only the first row is read, so any further rows with the same GroupID are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A DBNull column gives an empty string from ToString, so each nullable numeric or
                // date column is parsed only when non-empty and otherwise keeps the entity's
                // default; GroupName and Remark become empty strings for null.
                if (ds.Tables[0].Rows[0]["GroupID"].ToString() != "")
                {
                    model.GroupID = int.Parse(ds.Tables[0].Rows[0]["GroupID"].ToString());
                }
                model.GroupName = ds.Tables[0].Rows[0]["GroupName"].ToString();
                model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["COperID"].ToString() != "")
                {
                    model.COperID = int.Parse(ds.Tables[0].Rows[0]["COperID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CDateTime"].ToString() != "")
                {
                    model.CDateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CDateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LMOperID"].ToString() != "")
                {
                    model.LMOperID = int.Parse(ds.Tables[0].Rows[0]["LMOperID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LMDateTime"].ToString() != "")
                {
                    model.LMDateTime = DateTime.Parse(ds.Tables[0].Rows[0]["LMDateTime"].ToString());
                }
                return model;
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Gat2_TimeSectM ");
            // strWhere must not be null, since Trim is called on it. An empty or whitespace-only
            // value returns every row; any other value is appended after where as SQL text, so it
            // must be a full condition without the where keyword.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A top of 0 or less drops the top clause, so every matching row comes back; top 10
            // produces select  top 10 * instead.
            if (top > 0)
            {
                strSql.Append(" top " + top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM Gat2_TimeSectM ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order by clause is always added, so orderFields must name at least one column;
            // an empty value leaves order by with nothing after it, and the query fails.
            strSql.Append(" order by " + orderFields);
            return DbHelperMSSQL.Query(strSql.ToString());
        }


        #endregion  BasicMethod
    }
}
