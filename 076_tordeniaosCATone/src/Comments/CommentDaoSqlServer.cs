/*
 * Reads and writes comment rows in Cat_Comment through the inherited DBAccessor. It joins the
 * author's user row and the area parameters so each comment carries display fields. Each method
 * first stages parameters with CreateParameters and AddParameters, then runs its SQL. Queries pass
 * this object as the row mapper, so ProcessResultSet builds a CommentModel for each row. Deleting
 * a comment also deletes its replies through CommentReplyDaoSqlServer. CommentDaoMySql inherits
 * all of this unchanged.
 */
using System;
using System.Collections.Generic;
using System.Web;
using tordenia.os.Util;

namespace tordenia.os.CATone.Comments
{
    public class CommentDaoSqlServer : DaoBase, CommentDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// This is the shared select that callers extend with a WHERE and ORDER BY. Left joins keep
        /// comments whose user or area row is missing, and the area's UserID is exposed as
        /// AreaAdminId.
        /// </summary>
        private const string SQL_GET = @"select t.*,t2.UserName UserName,t2.HeadPic ,t3.AreaName AreaName,t3.UserID AreaAdminId 
                                        from Cat_Comment t 
                                        left join Cat_User t2 on t.CUserID=t2.UserID 
                                        left join Cat_AreaParams t3 on t.AreaID=t3.AreaID  
                                        ";

        /// <summary>
        /// AutoId is not listed because it is generated by the database; AddComment returns it
        /// through ExecuteIdentity.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Cat_Comment
                                           (AreaID
                                           ,CommentType
                                           ,Title
                                           ,Content
                                           ,ImgPath
                                           ,Status
                                           ,CUserID
                                           ,CDateTime
                                           ,LMUserID
                                           ,LMDateTime
                                            )
                                     VALUES(@AreaID
                                           ,@CommentType
                                           ,@Title
                                           ,@Content
                                           ,@ImgPath
                                           ,@Status
                                           ,@CUserID
                                           ,@CDateTime
                                           ,@LMUserID
                                           ,@LMDateTime
                                      )";

        private const string SQL_DEL = "delete from Cat_Comment where AutoId=@AutoId";

        /// <summary>
        /// Only the status and last-modified fields change; title, content and image are left as
        /// stored.
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE Cat_Comment
                                            SET Status = @Status
                                              ,LMUserID = @LMUserID
                                              ,LMDateTime = @LMDateTime
                                             WHERE  AutoId=@AutoId";
        #endregion
        public CommentModel GetCommentById(long id)
        {

            // Returns the first matching row, or null when the query yields a null or empty list.
            string sql = string.Format("{0} WHERE T.AutoID=@AutoID", SQL_GET);
            sql += " order by t.LMDateTime desc";
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", id);
            List<CommentModel> list = DBAccessor.Query<CommentModel>(sql, this);
            CommentModel model = null;
            if (list != null && list.Count > 0) {
                model = list[0];
            }
            return model;
        }

        public List<CommentModel> GetCommentListByUserId(int userId,int listType)
        {
            // Any listType other than 1 or 2 runs the base select with no filter and no
            // parameters, returning every comment newest first.
            string sql = string.Format("{0}", SQL_GET);
            //查询条件 1->只看我发的2->我是管理员的
            if (listType == 1)
            {
                sql = string.Format("{0} WHERE T.CUserID=@CUserID", SQL_GET);
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@CUserID", userId);
            }
            else if(listType == 2)
            {
                // The same @CUserID parameter is matched against the area's admin user, so the
                // result is comments in areas that user administers.
                sql = string.Format("{0} WHERE  t3.UserID=@CUserID", SQL_GET);
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@CUserID", userId);
            }
            sql += " order by t.LMDateTime desc";
            List<CommentModel> list = DBAccessor.Query<CommentModel>(sql, this);
           
            return list;
        }

        public long AddComment(CommentModel model)
        {
            int index = 0;
            // The count must equal the number of AddParameters calls; index++ assigns slots 0 to 9
            // in order, so a new column needs both this count and another call.
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(index++, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(index++, "@CommentType", model.CommentType);
            DBAccessor.AddParameters(index++, "@Title", model.Title);
            DBAccessor.AddParameters(index++, "@Content", model.Content);
            DBAccessor.AddParameters(index++, "@ImgPath", model.ImgPath);
            DBAccessor.AddParameters(index++, "@Status", model.Status);
            DBAccessor.AddParameters(index++, "@CUserID", model.CUserID);
            DBAccessor.AddParameters(index++, "@CDateTime", model.CDateTime);
            DBAccessor.AddParameters(index++, "@LMUserID", model.LMUserID);
            DBAccessor.AddParameters(index++, "@LMDateTime", model.LMDateTime);
            // Parameters are cleared only after the insert has run, so they remain staged for
            // ExecuteIdentity.
            long id = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();
            return id;
        }
        public bool DelComment(int id)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", id);
            // The number of affected rows is taken here as the success indicator.
            long rowsAffected = DBAccessor.ExecuteNonQuery(SQL_DEL);
            DBAccessor.ClearParameters();
            // Replies are removed whether or not a comment row was deleted. The result still
            // reflects only the comment row.
            CommentReplyDaoSqlServer dao = new CommentReplyDaoSqlServer();
            dao.DelCommentReplyByCommentId(id);
            return rowsAffected > 0;
        }

        public bool UpdateCommentStatus(CommentModel model)
        {
            int index = 0;
            // Four slots, one for each placeholder in SQL_UPDATE.
            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(index++, "@AutoId", model.AutoID);
            DBAccessor.AddParameters(index++, "@Status", model.Status);
            DBAccessor.AddParameters(index++, "@LMUserID", model.LMUserID);
            DBAccessor.AddParameters(index++, "@LMDateTime", model.LMDateTime);

            long rowsAffected = DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            DBAccessor.ClearParameters();

            // False means no row has that AutoId, so no status was changed.
            return rowsAffected > 0;
        }

        public object ProcessResultSet(System.Data.DataRow row)
        {
            // Convert.ToInt32 throws on DBNull. The left-joined columns AreaAdminId, UserName and
            // HeadPic are empty when there is no matching row. The string conversions yield an
            // empty string, and an empty AreaAdminId is read as 0.
            CommentModel model = new CommentModel()
            {
                AutoID = Convert.ToInt32(row["AutoID"]),
                AreaID = Convert.ToInt32(row["AreaID"]),
                CommentType = Convert.ToInt32(row["CommentType"]),
                Title = Convert.ToString(row["Title"]),
                Content = Convert.ToString(row["Content"]),
                ImgPath = Convert.ToString(row["ImgPath"]),
                Status = Convert.ToInt32(row["Status"]),
                CUserID = Convert.ToInt32(row["CUserID"]),
                CDateTime = Convert.ToDateTime(row["CDateTime"]),
                LMUserID = Convert.ToInt32(row["LMUserID"]),
                LMDateTime = Convert.ToDateTime(row["LMDateTime"]),
                UserName = Convert.ToString(row["UserName"]),
                HeadPic = Convert.ToString(row["HeadPic"]),
                AreaName = Convert.ToString(row["AreaName"]),
                AreaAdminId = row["AreaAdminId"] == DBNull.Value ? 0 : Convert.ToInt32(row["AreaAdminId"])
            };
            return model;
        }
    }

    /// <summary>
    /// Inherits every query and mapping as written for SQL Server, with no MySQL-specific SQL.
    /// </summary>
    public class CommentDaoMySql : CommentDaoSqlServer
    { }
}
