/*
 * Stores and reads rows of the Gat2_TimeSectD table in SQL Server, each holding a GroupID, a
 * WeekNo and seven Start/End DateTime pairs, reachable either by the identity AutoID or by the
 * GroupID and WeekNo pair. Every method builds its SQL in a StringBuilder, binds values through a
 * SqlParameter array and hands both to the static DbHelperMSSQL helper, so calls share no state
 * and need no set order. Add returns the new identity, while Update finds its row by GroupID and
 * WeekNo and returns false when that pair is absent. Exists(weekNo, groupId) therefore tells a
 * caller whether Add or Update applies. The read methods return an Entity.Gat2_TimeSectD, null, or
 * a whole DataSet.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Interface;
namespace NORLALIX.DAL
{
    /// <summary>
    /// 时间段表
    /// </summary>
    public class Gat2_TimeSectD : IGat2_TimeSectD
    {
        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long autoID)
        {
            // The count(1) query yields the number of rows with this AutoID, and the helper's
            // Exists gives the answer from that count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_TimeSectD");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = autoID;


            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int weekNo, int groupId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_TimeSectD");
            // Matches on both columns. The argument order here is weekNo then groupId, the reverse
            // of GetModel(groupID, weekNo).
            strSql.Append(" where WeekNo=@WeekNo and GroupID=@GroupID");
            SqlParameter[] parameters = {
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1)			};
            // The indexes follow the array above, so [0] is @WeekNo and [1] is @GroupID.
            parameters[0].Value = weekNo;
            parameters[1].Value = groupId;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Gat2_TimeSectD model)
        {
            StringBuilder strSql = new StringBuilder();
            // AutoID is not in the column list, so the database assigns it.
            strSql.Append("insert into Gat2_TimeSectD(");
            strSql.Append("GroupID,WeekNo,Start1,End1,Start2,End2,Start3,End3,Start4,End4,Start5,End5,Start6,End6,Start7,End7");
            strSql.Append(") values (");
            strSql.Append("@GroupID,@WeekNo,@Start1,@End1,@Start2,@End2,@Start3,@End3,@Start4,@End4,@Start5,@End5,@Start6,@End6,@Start7,@End7");
            strSql.Append(") ");
            // The identity query runs in the same batch as the insert, so its value is the single
            // result that GetSingle reads.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@Start7", SqlDbType.DateTime),
					new SqlParameter("@End7", SqlDbType.DateTime)};
            // GroupID and WeekNo take the first two slots, then each Start/End pair takes two
            // more, so Start n sits at index 2 + (n-1)*2. For example, Start3 is at 2 + 4 = 6.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.WeekNo;
            parameters[2].Value = model.Start1;
            parameters[3].Value = model.End1;
            parameters[4].Value = model.Start2;
            parameters[5].Value = model.End2;
            parameters[6].Value = model.Start3;
            parameters[7].Value = model.End3;
            parameters[8].Value = model.Start4;
            parameters[9].Value = model.End4;
            parameters[10].Value = model.Start5;
            parameters[11].Value = model.End5;
            parameters[12].Value = model.Start6;
            parameters[13].Value = model.End6;
            parameters[14].Value = model.Start7;
            parameters[15].Value = model.End7;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null result gives 0. Otherwise Convert.ToInt32 turns the numeric identity into an
            // int, so a returned 17 becomes 17.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Gat2_TimeSectD model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column is written, including GroupID and WeekNo, from the same model passed
            // in.
            strSql.Append("update Gat2_TimeSectD set ");
            strSql.Append(" GroupID = @GroupID , ");
            strSql.Append(" WeekNo = @WeekNo , ");
            strSql.Append(" Start1 = @Start1 , ");
            strSql.Append(" End1 = @End1 , ");
            strSql.Append(" Start2 = @Start2 , ");
            strSql.Append(" End2 = @End2 , ");
            strSql.Append(" Start3 = @Start3 , ");
            strSql.Append(" End3 = @End3 , ");
            strSql.Append(" Start4 = @Start4 , ");
            strSql.Append(" End4 = @End4 , ");
            strSql.Append(" Start5 = @Start5 , ");
            strSql.Append(" End5 = @End5 , ");
            strSql.Append(" Start6 = @Start6 , ");
            strSql.Append(" End6 = @End6 , ");
            strSql.Append(" Start7 = @Start7 , ");
            strSql.Append(" End7 = @End7  ");
            // The row is chosen by GroupID and WeekNo, not by AutoID. Because SET assigns those
            // same two parameters, this statement cannot move a row to a different group or week.
            strSql.Append(" where GroupID=@GroupID ");
            strSql.Append(" and WeekNo=@WeekNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@Start7", SqlDbType.DateTime),
					new SqlParameter("@End7", SqlDbType.DateTime)};
            // @AutoID takes slot 0, so every other value is one index later than in Add. For
            // example, Start1 is [3] here but [2] in Add.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.WeekNo;
            parameters[3].Value = model.Start1;
            parameters[4].Value = model.End1;
            parameters[5].Value = model.Start2;
            parameters[6].Value = model.End2;
            parameters[7].Value = model.Start3;
            parameters[8].Value = model.End3;
            parameters[9].Value = model.Start4;
            parameters[10].Value = model.End4;
            parameters[11].Value = model.Start5;
            parameters[12].Value = model.End5;
            parameters[13].Value = model.Start6;
            parameters[14].Value = model.End6;
            parameters[15].Value = model.Start7;
            parameters[16].Value = model.End7;

            // True when at least one row matched the pair. When no row exists for it, nothing is
            // inserted and the result is false.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {

            StringBuilder strSql = new StringBuilder();
            // Removes by identity and reports true when at least one row was deleted.
            strSql.Append("delete from Gat2_TimeSectD ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = autoID;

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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int weekNo, int groupID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Gat2_TimeSectD ");
            // Removes the row for one week and group pair, taking arguments in the same
            // weekNo-then-groupID order as Exists.
            strSql.Append(" where WeekNo=@WeekNo and GroupID=@GroupID");
            SqlParameter[] parameters = {
					new SqlParameter("@WeekNo", SqlDbType.SmallInt),
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = weekNo;
            parameters[1].Value = groupID;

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
        public Entity.Gat2_TimeSectD GetModel(int autoID)
        {

            StringBuilder strSql = new StringBuilder();
            // Columns are listed explicitly, so the result has a fixed shape for
            // Entity.Gat2_TimeSectD.From.
            strSql.Append("select AutoID, GroupID, WeekNo, Start1, End1, Start2, End2, Start3, End3, Start4, End4, Start5, End5, Start6, End6, Start7, End7  ");
            strSql.Append("  from Gat2_TimeSectD ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = autoID;


            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Only the first row is used, and an empty result gives null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return Entity.Gat2_TimeSectD.From(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Gat2_TimeSectD GetModel(int groupID, int weekNo)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AutoID, GroupID, WeekNo, Start1, End1, Start2, End2, Start3, End3, Start4, End4, Start5, End5, Start6, End6, Start7, End7  ");
            strSql.Append("  from Gat2_TimeSectD ");
            // The argument order is groupID then weekNo, opposite to Exists and Delete. Swapping
            // them queries a different pair without any error.
            strSql.Append(" where GroupID=@GroupID and WeekNo=@WeekNo");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1)			};
            parameters[0].Value = groupID;
            parameters[1].Value = weekNo;

            // The using block disposes the reader even when the method returns from inside it. The
            // first row read is turned into the entity by its reader constructor.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new Entity.Gat2_TimeSectD(dr);
                }
            }
            // Reached only when the reader has no row.
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Gat2_TimeSectD ");
            // strWhere is appended verbatim as SQL text. An empty or whitespace string returns
            // every row, and a null strWhere throws when Trim is called.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMSSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(int GroupID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Gat2_TimeSectD ");
            // Zero or a negative GroupID returns all rows. GroupID 3 gives "select *  FROM
            // Gat2_TimeSectD where GroupID=3".
            if (GroupID > 0)
            {
                strSql.Append(string.Format("where GroupID={0}",GroupID));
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
            // A top of zero or less leaves TOP out. A top of 5 gives "select  top 5 * ...".
            if (top > 0)
            {
                strSql.Append(" top " + top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM Gat2_TimeSectD ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order by clause is always added, so orderFields must name at least one sortable
            // column. An empty value leaves "order by " with nothing after it.
            strSql.Append(" order by " + orderFields);
            return DbHelperMSSQL.Query(strSql.ToString());
        }


        #endregion  BasicMethod

    }
}
