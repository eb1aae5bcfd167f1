/*
 * Reads, inserts and deletes the replies attached to a comment through the DBAccessor inherited
 * from DaoBase. Each method first builds a parameter set on the accessor, with CreateParameters
 * given the exact count and then AddParameters by index, and then runs its statement. The
 * parameter set is state held on the accessor between those steps. For the query, this class hands
 * itself to DBAccessor.Query as the row processor, and ProcessResultSet turns each DataRow into a
 * CommentReplyModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.CATone.Comments
{
    public interface CommentReplyDao
    {
        /// <summary>
        /// 根据评论ID查询评论回复
        /// </summary>
        /// <returns></returns>
        List<CommentReplyModel> GetCommentReplyListByCommentId(int commentId);

        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool AddCommentReply(CommentReplyModel model);

        /// <summary>
        /// 根据评论ID删除评论
        /// </summary>
        /// <param name="commentId"></param>
        /// <returns></returns>
        bool DelCommentReplyByCommentId(int commentId);
    }
    /// <summary>
    /// Acts as both the data access implementation and the DBResultSetProcessor for its own query,
    /// so the column names read in ProcessResultSet must match what SQL_GET selects.
    /// </summary>
    public class CommentReplyDaoSqlServer : tordenia.os.Util.DaoBase, CommentReplyDao,  DBResultSetProcessor
    {
        /// <summary>
        /// The left join keeps replies whose CUserID has no Cat_User row. Their UserName and
        /// HeadPic come back as DBNull, which Convert.ToString in ProcessResultSet turns into empty
        /// strings.
        /// </summary>
        private const string SQL_GET = @"select t.*,t2.UserName UserName ,t2.HeadPic
                                        from Cat_CommentReply t 
                                        left join Cat_User t2 on t.CUserID=t2.UserID";
        public List<CommentReplyModel> GetCommentReplyListByCommentId(int commentId)
        {
            // The filter and ordering are appended after the join, so a comment's replies come
            // back oldest first by CDateTime.
            string sql = string.Format("{0} WHERE T.CommentId=@CommentId order by t.CDateTime asc", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@CommentId", commentId);
            List<CommentReplyModel> list = DBAccessor.Query<CommentReplyModel>(sql, this, 0);
            return list;
        }

        const string SQL_INSERT = @"INSERT INTO Cat_CommentReply
                                   (CommentId
                                   ,ReplyTo
                                   ,ImgPath
                                   ,CUserID
                                   ,CDateTime)
                             VALUES
                                   (@CommentId
                                   ,@ReplyTo
                                   ,@ImgPath
                                   ,@CUserID
                                   ,@CDateTime)";
        public bool AddCommentReply(CommentReplyModel model)
        {

            int paramIndex = 0;
            // The count given to CreateParameters must equal the number of AddParameters calls;
            // paramIndex runs 0 to 4 here, one slot per VALUES placeholder.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(paramIndex++, "@CommentId", model.CommentId);
            DBAccessor.AddParameters(paramIndex++, "@ReplyTo", model.ReplyTo);
            DBAccessor.AddParameters(paramIndex++, "@ImgPath", model.ImgPath);
            DBAccessor.AddParameters(paramIndex++, "@CUserID", model.CUserID);
            DBAccessor.AddParameters(paramIndex++, "@CDateTime", model.CDateTime);
            // Success is judged by the value returned from ExecuteIdentity being above zero. The
            // parameters are cleared afterwards so they do not carry into the next statement on
            // the shared accessor.
            long ret = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();

            return ret > 0;
        }

        const string SQL_DEL = "delete from Cat_CommentReply where CommentId=@CommentId";
        /// <summary>
        /// Removes every reply of one comment in a single statement. Because success means more
        /// than zero affected rows, a comment that had no replies returns false even though the
        /// delete ran without error.
        /// </summary>
        public bool DelCommentReplyByCommentId(int commentId)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@CommentId", commentId);
            // The number of affected rows is taken here as the success indicator.
            long ret = DBAccessor.ExecuteNonQuery(SQL_DEL);
            DBAccessor.ClearParameters();

            return ret > 0;
        }

        /// <summary>
        /// Called by DBAccessor.Query for each row of the SQL_GET result. Convert.ToInt32 and
        /// Convert.ToDateTime throw on DBNull, so a null AutoID, CommentId, CUserID or CDateTime
        /// throws out of the query, while the string columns fall back to empty strings.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new CommentReplyModel()
            {
                AutoID = Convert.ToInt32(row["AutoID"]),
                CommentId = Convert.ToInt32(row["CommentId"]),
                ReplyTo = Convert.ToString(row["ReplyTo"]),
                ImgPath = Convert.ToString(row["ImgPath"]),
                CUserID = Convert.ToInt32(row["CUserID"]),
                CDateTime = Convert.ToDateTime(row["CDateTime"]),
                UserName = Convert.ToString(row["UserName"]),
                HeadPic = Convert.ToString(row["HeadPic"])
            };
        }
    }

    internal partial class CommentReplyDaoMySql : CommentReplyDaoSqlServer
    {
       
    }
}
