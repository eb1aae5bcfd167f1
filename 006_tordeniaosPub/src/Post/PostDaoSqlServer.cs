/*
 * Reads and writes job posts in Pub_HR_Post. Lookups build SQL on top of SQL_GET and map rows
 * through this class's ProcessResultSet. The single-post lookups return the first row or null.
 * Inserts and updates go through the stored procedures Pub_HR_Post_ADD and Pub_HR_Post_Update,
 * using DBAccessor's shared parameter list. That list must be created, filled, run and cleared in
 * that order within one call.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Pub.Post
{
    public class PostDaoSqlServer : DaoBase, PostDao, DBResultSetProcessor
    {
        #region 查询

        private const string SQL_GET =
        @"
            SELECT PostID
                  ,PostName
                  ,Status
                  ,Remark
                  ,COperID
                  ,CDateTime
                  ,LMOperID
                  ,LMDateTime
                  ,ThirdpartyId
                  ,ThirdpartyDataId
                  ,ThirdpartyPID
                  ,ThisLeader
              FROM Pub_HR_Post
        ";


        #endregion

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public new object ProcessResultSet(DataRow row)
        {
            PostModel model = new PostModel();
            // Every column is guarded against DBNull, so a NULL anywhere leaves that model
            // property at its default instead of throwing.
            if (!(row["PostID"] is DBNull))
            {
                model.PostID = Convert.ToInt32(row["PostID"]);
            }
            if (!(row["PostName"] is DBNull))
            {
                model.PostName = row["PostName"].ToString();
            }
            if (!(row["Remark"] is DBNull))
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (!(row["Status"] is DBNull))
            {
                model.Status= Convert.ToInt32(row["Status"]);
            }
            if (!(row["CDateTime"] is DBNull))
            {
                // The value goes through ToString and is then parsed back by Convert.ToDateTime;
                // LMDateTime below does the same.
                model.CDateTime = Convert.ToDateTime(row["CDateTime"].ToString());
            }
            if (!(row["COperID"] is DBNull))
            {
                model.COperID = Convert.ToInt32(row["COperID"]);
            }
            if (!(row["LMDateTime"] is DBNull))
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"].ToString());
            }
            if (!(row["LMOperID"] is DBNull))
            {
                model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (!(row["ThirdpartyDataId"] is DBNull))
            {
                model.ThirdpartyDataId = Convert.ToString(row["ThirdpartyDataId"]);
            }
            if (!(row["ThirdpartyId"] is DBNull))
            {
                model.ThirdpartyId = Convert.ToString(row["ThirdpartyId"]);
            }
            if (!(row["ThirdpartyPID"] is DBNull))
            {
                model.ThirdpartyPID = row["ThirdpartyPID"].ToString();
            }
            if (!(row["ThisLeader"] is DBNull))
            {
                model.ThisLeader = row["ThisLeader"].ToString();
            }
            
            return model;
        }

        public PostModel GetPost(int postID)
        {
            // postID is an int, so it is formatted straight into the WHERE clause without quotes.
            string sql = string.Format("{0} WHERE PostID = {1}", SQL_GET, postID);
            List<PostModel> list = DBAccessor.Query<PostModel>(sql, this);
            PostModel model = null;
            if (list != null && list.Count > 0)
            {
                model = list[0];
            }
            return model;
        }

        public int AddPost(PostModel model)
        {
            // Parameter indexes 0 to 11 must match the 12 slots created here. Slot 0 is declared
            // as output, so the procedure writes the new PostID back into it.
            DBAccessor.CreateParameters(12);
            DBAccessor.AddParameters(0, "@PostID", DbType.Int32, ParameterDirection.Output);
            DBAccessor.AddParameters(1, "@PostName", model.PostName);
            DBAccessor.AddParameters(2, "@Remark", model.Remark);
            DBAccessor.AddParameters(3, "@COperID", model.COperID);
            DBAccessor.AddParameters(4, "@CDateTime", model.CDateTime);
            DBAccessor.AddParameters(5, "@LMOperID", model.LMOperID);
            DBAccessor.AddParameters(6, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(7, "@ThirdpartyId", model.ThirdpartyId);
            DBAccessor.AddParameters(8, "@ThirdpartyDataId", model.ThirdpartyDataId);
            DBAccessor.AddParameters(9, "@ThirdpartyPID", model.ThirdpartyPID);
            DBAccessor.AddParameters(10, "@ThisLeader", model.ThisLeader);
            DBAccessor.AddParameters(11, "@Status", model.Status);
            DataSet ds = DBAccessor.RunProcedure("Pub_HR_Post_ADD", DBAccessor.Parameters);
            int postID = 0;
            // The output value is read as a string and parsed. If the procedure left something
            // that is not an integer, 0 is returned in place of an id.
            postID = int.TryParse(DBAccessor.Parameters[0].Value.ToString(), out postID) ? postID : 0;
            // Clearing comes after the output value has been read, since it resets the shared
            // parameter list that holds that value.
            DBAccessor.ClearParameters();

            return postID;
        }

        public int UpdatePost(PostModel model)
        {
            DBAccessor.CreateParameters(12);
            DBAccessor.AddParameters(0, "@PostID", model.PostID);
            DBAccessor.AddParameters(1, "@PostName", model.PostName);
            DBAccessor.AddParameters(2, "@Remark", model.Remark);
            DBAccessor.AddParameters(3, "@COperID", model.COperID);
            DBAccessor.AddParameters(4, "@CDateTime", model.CDateTime); 
            DBAccessor.AddParameters(5, "@LMOperID", model.LMOperID);
            DBAccessor.AddParameters(6, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(7, "@ThirdpartyId", model.ThirdpartyId);
            DBAccessor.AddParameters(8, "@ThirdpartyDataId", model.ThirdpartyDataId);
            DBAccessor.AddParameters(9, "@ThirdpartyPID", model.ThirdpartyPID);
            DBAccessor.AddParameters(10, "@ThisLeader", model.ThisLeader);
            DBAccessor.AddParameters(11, "@Status", model.Status);
            DataSet ds = DBAccessor.RunProcedure("Pub_HR_Post_Update", DBAccessor.Parameters);            
            DBAccessor.ClearParameters();
            // Returns 1 whatever the procedure did. Only an exception thrown by RunProcedure
            // reaches the caller.
            return 1;
        }

        public PostModel GetPostBy(string thirdPartyId)
        {
            // The id is passed through DBAccessor.GetFieldValueSql before it is quoted. As in
            // GetPostByName, only the first matching row is kept.
            string sql = SQL_GET + string.Format(" WHERE  thirdPartyId = '{0}' ", DBAccessor.GetFieldValueSql(thirdPartyId));

            List<PostModel> list = DBAccessor.Query<PostModel>(sql, this);
            PostModel model = null;
            if (list != null && list.Count > 0)
            {
                model = list[0];
            }
            return model;
        }

        public PostModel GetPostByName(string postName)
        {
            string sql = SQL_GET + string.Format(" WHERE  postName = '{0}' ", DBAccessor.GetFieldValueSql(postName));

            List<PostModel> list = DBAccessor.Query<PostModel>(sql, this);
            PostModel model = null;
            if (list != null && list.Count > 0)
            {
                model = list[0];
            }
            return model;
        }

        public List<PostModel> GetAllPost()
        {
            List<PostModel> list = DBAccessor.Query<PostModel>(SQL_GET, this);
            // Callers get an empty list rather than null when the query returns nothing.
            return list ?? (new List<PostModel>());
        }
    }
}
