/*
 * Reads and writes the Park_VideoGroup table through DbHelperMSSQL using parameterized statements
 * keyed by GroupId. Exists lets a caller check a name for duplicates before Add or Update. Listing
 * is done either by reading every row straight from a data reader or by paging through the
 * Pageation procedure, which returns the page rows and a total count in separate result tables.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_VideoGroup
    /// </summary>
    public class Park_VideoGroup : PELVOTO.Interface.IPark_VideoGroup
    {
        #region ExistsByGroupName
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Int32 groupId, String groupName)
        {
            // True when another group already uses groupName. The row with groupId itself is
            // excluded, so on update pass the group's own id; keeping its current name then does
            // not count as a duplicate.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_VideoGroup");
            strSql.Append(" where");
            strSql.Append(" GroupName = @GroupName");
            strSql.Append(" and GroupId <> @GroupId");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupId", SqlDbType.Int),
                    new SqlParameter("@GroupName", SqlDbType.VarChar,20)
			};
            parameters[0].Value = groupId;
            parameters[1].Value = groupName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        #endregion

        #region Add

        /// <summary>
        /// GroupId is not inserted, and the new row's id is not returned to the caller.
        /// </summary>
        public void Add(Entity.Park_VideoGroup model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_VideoGroup(");
            strSql.Append("GroupName,GroupType,GroupOrder");
            strSql.Append(") values (");
            strSql.Append("@GroupName,@GroupType,@GroupOrder");
            strSql.Append(") ");

            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@GroupType", SqlDbType.Int,4),
					new SqlParameter("@GroupOrder", SqlDbType.Int,4)};
            parameters[0].Value = model.GroupName;
            parameters[1].Value = model.GroupType;
            parameters[2].Value = model.GroupOrder;

            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion

        #region Update

        /// <summary>
        /// Overwrites the name, type and order of the row whose id is model.GroupId. Returns false
        /// when no row has that id, and true when at least one row changed.
        /// </summary>
        public bool Update(Entity.Park_VideoGroup model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_VideoGroup set ");
            strSql.Append("GroupName = @GroupName, ");
            strSql.Append("GroupType = @GroupType, ");
            strSql.Append("GroupOrder = @GroupOrder ");
            strSql.Append("where GroupId=@GroupId ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupId", SqlDbType.Int,4),
                    new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@GroupType", SqlDbType.Int,4),
					new SqlParameter("@GroupOrder", SqlDbType.Int,4)};
            parameters[0].Value = model.GroupId;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.GroupType;
            parameters[3].Value = model.GroupOrder;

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

        #endregion

        #region Delete
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Int32 groupId)
        {

            // Removes the group by id. Returns false when no row had that id, so deleting twice
            // gives true and then false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Park_VideoGroup ");
            strSql.Append(" where GroupId=@GroupId ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupId", SqlDbType.Int,4)			};
            parameters[0].Value = groupId;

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

        #endregion

        #region  GetModel

        /// <summary>
        /// The using statement has no braces, so it governs the if, and the reader is disposed on
        /// either return. Only the first matching row is read, and null means no group has that id.
        /// </summary>
        public Entity.Park_VideoGroup GetModel(Int32 groupId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append("from Park_VideoGroup ");
            strSql.Append("where GroupId=@GroupId ");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupId", SqlDbType.Int,4)			};
            parameters[0].Value = groupId;
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))

            if (reader.Read())
            {

                return new Entity.Park_VideoGroup(reader);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Loads every group with no filter and no ordering, passing no parameters. The reader is
        /// disposed once the loop ends.
        /// </summary>
        public IList<Entity.Park_VideoGroup> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  Park_VideoGroup ");
            IList<Entity.Park_VideoGroup> resultList = new List<Entity.Park_VideoGroup>();
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null))
            while (reader.Read())
            {
                resultList.Add(new Entity.Park_VideoGroup(reader));
            }
            return resultList;
        }
        #endregion

        #region GetFullListByPage

        /// <summary>
        /// Pages Park_VideoGroup through Pageation with GroupId as the key column. where is passed
        /// exactly as given, with no default condition filled in.
        /// </summary>
        public IList<Entity.Park_VideoGroup> GetList(int pageSize, int pageIndex, String where, string orderBy, ref int recordCount)
        {
            SqlParameter[] parameters = {
				new SqlParameter("@PageSize", SqlDbType.Int,4),
				new SqlParameter("@PageIndex", SqlDbType.Int,4),
				new SqlParameter("@Condition", SqlDbType.VarChar,8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
				new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "Park_VideoGroup";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "GroupId";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Park_VideoGroup> resultList = new List<Entity.Park_VideoGroup>();
            if (ds != null)
            {
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                    {
                        resultList.Add(new Entity.Park_VideoGroup(ds.Tables[0].Rows[x]));
                    }
                    // recordCount is written only when the page has rows, so on an empty page the
                    // caller's value stays unchanged. Without a second result table it falls back
                    // to the number of rows on this page.
                    recordCount = ds.Tables.Count > 1 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 ? Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString()) : resultList.Count;
                }
            }
            return resultList;
        }

        #endregion
    }
}
