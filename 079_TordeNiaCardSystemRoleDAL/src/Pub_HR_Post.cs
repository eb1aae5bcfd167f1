/*
 * Reads and writes post rows in Pub_HR_Post by the same pattern as the identity-type access class.
 * A name check runs inline SQL, add, update, delete, single fetch and full list call Pub_HR_Post_*
 * procedures, and paging goes through the shared Pageation procedure. Each call builds its own
 * parameters, and rows become entities through the Pub_HR_Post entity's reader constructor or its
 * static GetList.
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
    /// 数据访问类:岗位表
    /// </summary>
    public class Pub_HR_Post : IPub_HR_Post
    {
        #region  BasicMethod


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string PostName, int PostID)
        {
            // Counts posts that already carry this name, for the helper's Exists to turn into true
            // or false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_Post");
            strSql.Append(" where ");
            strSql.Append(" PostName = @PostName  ");
            // A PostID of 0 or below checks the name against every post, as for a post not yet
            // added; a positive id skips that post's own row so that renaming it to its current
            // name passes.
            if (PostID > 0)
            {
                // Only positive ints reach this line, so only digits join the SQL text.
                strSql.Append(@" and PostID<>" + PostID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PostName", SqlDbType.VarChar,20)			};
            parameters[0].Value = PostName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.CardSystem.Role.Entity.Pub_HR_Post model)
        {
            int result = 0;
            // The indices below follow this order; @PostID is output-only and is filled by
            // Pub_HR_Post_ADD with the new key.
            SqlParameter[] parameters = {
					new SqlParameter("@PostID", SqlDbType.SmallInt,2){Direction= ParameterDirection.Output},
					new SqlParameter("@PostName", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[1].Value = model.PostName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_HR_Post_ADD", parameters, out result);
            // The returned key comes from the output parameter after the call, not from result.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.CardSystem.Role.Entity.Pub_HR_Post model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@PostID", SqlDbType.SmallInt,2),
					new SqlParameter("@PostName", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.PostID;
            parameters[1].Value = model.PostName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_HR_Post_Update", parameters, out result);
            // Any result of zero or below is reported as false.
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
        public bool Delete(int PostID)
        {
            int result = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@PostID", SqlDbType.SmallInt)			};
            parameters[0].Value = PostID;

            // The delete goes through a procedure, and its success is judged only by a positive
            // result.
            DbHelperMSSQL.RunProcedure("Pub_HR_Post_Delete", parameters, out result);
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
        public TordeNia.CardSystem.Role.Entity.Pub_HR_Post GetModel(int PostID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@PostID", SqlDbType.SmallInt)			};
            parameters[0].Value = PostID;

            // Only the first row is mapped, and the reader is disposed even though the return sits
            // inside the using block; no row gives null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_Post_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new TordeNia.CardSystem.Role.Entity.Pub_HR_Post(dataReader);
                }
            }
            return null;
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Pub_HR_Post> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_Post> list = new List<TordeNia.CardSystem.Role.Entity.Pub_HR_Post>();
            // Each row becomes one entity in reader order; an empty result set yields an empty
            // list, never null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_Post_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new TordeNia.CardSystem.Role.Entity.Pub_HR_Post(dataReader));
                }
            }

            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.CardSystem.Role.Entity.Pub_HR_Post> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty filter becomes an always-true clause that includes the "where" keyword, so
            // a supplied Where must carry that keyword too.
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
            // Pageation is told the table, all columns and PostID as its key column, all as text.
            parameters[3].Value = "Pub_HR_Post";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "PostID";
            // Table 0 of the returned set holds the page rows and table 1 the total.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_Post> list = new List<TordeNia.CardSystem.Role.Entity.Pub_HR_Post>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = TordeNia.CardSystem.Role.Entity.Pub_HR_Post.GetList(ds.Tables[0]);
                }
                // The count is taken from the first cell of table 1 and written only when a
                // DataSet came back; with 23 posts and PageSize 10, the last page has 3 rows and
                // RecordCount is 23.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod



    }
}
