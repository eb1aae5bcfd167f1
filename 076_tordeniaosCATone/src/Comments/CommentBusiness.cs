/*
 * Service layer for complaint and repair comments and their replies, turning DAO calls into
 * ResResult objects. Every public method catches exceptions, sets ErrCode to 1 with the exception
 * message and logs the error; success sets ErrCode 0 and puts the payload in Data2 or List. Write
 * methods open a transaction on a DAO and throw when a DAO call reports failure, so the catch
 * block rolls back; the commit comes after the other steps. Adding a comment also stores a message
 * for the area's administrator. A reply from someone other than the author moves an unprocessed
 * comment to processing.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;

using tordenia.os.CATone.Msg;
using tordenia.os.Park.Area;
using tordenia.os.Common;
namespace tordenia.os.CATone.Comments
{
    public class CommentBusiness : CommentService
    {

        #region 对象定义
        /// <summary>
        /// Backing field for the lazily created comment DAO. Each of the three DAO properties below
        /// fetches its DAO from ObjectFactory on first use and keeps it for the life of this
        /// instance.
        /// </summary>
        CommentDao _commentDao;
        /// <summary>
        /// 投诉报修Dao
        /// </summary>
        CommentDao CommentDao
        {
            get
            {
                if (_commentDao == null)
                {
                    _commentDao = ObjectFactory.GetDao<CommentDao>();
                }
                return _commentDao;
            }
        }
        CommentReplyDao _commentReplyDao;
        /// <summary>
        /// 投诉报修回复Dao
        /// </summary>
        CommentReplyDao CommentReplyDao
        {
            get
            {
                if (_commentReplyDao == null)
                {
                    _commentReplyDao = ObjectFactory.GetDao<CommentReplyDao>();
                }
                return _commentReplyDao;

            }
        }

        MsgDao _msgDao;
        /// <summary>
        /// 消息Dao
        /// </summary>
        MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                return _msgDao;
            }
        }
        #endregion
        #region 投诉报修管理
        /// <summary>
        /// 根据Id查询投诉报修详细信息
        /// </summary>
        /// <param name="id">投诉报修id</param>
        /// <returns></returns>
        public ResResult GetCommentById(int id)
        {
            // Data2 holds whatever the DAO returns, including null when no comment has this id;
            // that case still reports ErrCode 0.
            ResResult result = new ResResult();
            try
            {
                CommentModel model = CommentDao.GetCommentById(id);
                result.Data2 = model;
                result.ErrCode = 0;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据ID【{0}】查询投诉报修详细信息时出现错误", id), ex);
            }
            return result;
        }
        /// <summary>
        /// 根据用户Id查询投诉报修列表
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="listType">列表类型(1.用户 2.分区管理员 3.后台管理员)</param>
        /// <returns></returns>
        public ResResult GetCommentListByUserId(int userId, int listType)
        {
            ResResult result = new ResResult();
            try
            {
                // listType is passed unchanged to the DAO, which decides what each value selects.
                List<CommentModel> list = CommentDao.GetCommentListByUserId(userId, listType);
                if (list != null)
                {
                    // Copies the models into a List<ResultData>. A null list from the DAO leaves
                    // result.List unset rather than empty.
                    result.List = new List<ResultData>(list);
                }
                result.ErrCode = 0;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据用户ID【{0}】查询投诉报修列表出现错误", userId), ex);
            }
            return result;
        }
        /// <summary>
        /// 新增投诉报修
        /// </summary>
        /// <param name="model">投诉报修实体</param>
        /// <returns></returns>
        public ResResult AddComment(CommentModel model)
        {
            ResResult result = new ResResult();
            #region 先获取分区管理员
            AreaParamsModel areaParamModel = null;
            // The area parameters are fetched before any transaction is opened, so a failure here
            // returns at once with ErrCode 1 and nothing to roll back.
            try
            {
                areaParamModel = WSProxyFactory.GetAreaParams(model.AreaID);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("提交投诉报修建议获取分区时出现错误"), ex);
                return result;
            }
            #endregion
            try
            {
                CommentDao.BeginTransaction();
                //创建时间和最后修改时间
                if (model.CDateTime == null || DateUtil.IsEmpty(model.CDateTime.Value))
                {
                    model.CDateTime = DateTime.Now;
                }
                if (model.LMDateTime == null || DateUtil.IsEmpty(model.LMDateTime.Value))
                {
                    // LMDateTime falls back to the creation time, so a new comment supplied with
                    // neither time gets the same DateTime.Now value in both fields.
                    model.LMDateTime = model.CDateTime;
                }
                //添加投诉报修
                long autoId = CommentDao.AddComment(model);
                // AddComment returns the new row's id. A value of 0 or below is treated as failure
                // and thrown, so the catch block rolls back.
                if (autoId <= 0)
                {
                    throw new Exception("提交投诉报修失败");
                }
                //消息推送
                model.AutoID = autoId;
                // AutoID is set before this call because MsgModel.GetFrom receives the whole
                // model, and the message is addressed to the area's administrator user. A null
                // area record throws here, which rolls back the comment insert.
                MsgModel msgModel = MsgModel.GetFrom(areaParamModel.UserID, model);
                MsgDao.AddMsg(msgModel);
                // Copies the administrator id onto the returned model so the caller learns who was
                // notified.
                model.AreaAdminId = areaParamModel.UserID;//记录管理员Id 
                result.Data2 = model;
                result.ErrCode = 0;
                // The commit comes after the message insert, so a failure in any earlier step
                // reaches the rollback in the catch block.
                CommentDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                CommentDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("提交投诉报修建议时出现错误"), ex);
            }
            return result;
        }
        /// <summary>
        /// 删除投诉报修
        /// </summary>
        /// <param name="id">投诉报修Id</param>
        /// <returns></returns>
        public ResResult DelComment(int id)
        {
            ResResult result = new ResResult();
            try
            {
                CommentDao.BeginTransaction();
                //删除投诉报修
                bool resultComment = CommentDao.DelComment(id);
                if (!resultComment) { throw new Exception("删除投诉报修失败"); }
                result.ErrCode = 0;
                CommentDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                CommentDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据ID【{0}】删除投诉报修出现错误", id), ex);
            }
            return result;
        }


        /// <summary>
        /// 修改投诉报修状态
        /// </summary>
        /// <param name="model">投诉报修实体</param>
        /// <returns></returns>
        public ResResult UpdateCommentStatus(CommentModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // An AutoID of 0 names no row, so it is rejected before the DAO is called.
                if (model.AutoID == 0)
                {
                    throw new Exception("修改投诉报修状态时AutoID不能为空");
                }
                // Only the Finished, Processing and UnProcess states are accepted; any other value
                // throws before any database write.
                if (model.Status != (int)SuggestStatus.Finished && model.Status != (int)SuggestStatus.Processing && model.Status != (int)SuggestStatus.UnProcess)
                {
                    throw new Exception("修改投诉报修状态时，需要修改的状态值不正确");
                }
                //创建时间和最后修改时间
                if (model.LMDateTime == null || DateUtil.IsEmpty(model.LMDateTime.Value))
                {
                    // A null or empty LMDateTime is filled from CDateTime, not from the current
                    // time.
                    model.LMDateTime = model.CDateTime;
                }
                CommentDao.BeginTransaction();
                bool blresult = CommentDao.UpdateCommentStatus(model);
                if (!blresult)
                {
                    throw new Exception("修改投诉报修状态失败");
                }
                result.ErrCode = 0;
                CommentDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                CommentDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("修改投诉报修状态【{0}】出现错误", model.AutoID), ex);
            }
            return result;
        }
        #endregion
        #region 投诉报修回复
        /// <summary>
        /// 根据投诉报修Id查询投诉报修回复信息
        /// </summary>
        /// <param name="commentId">投诉报修Id</param>
        /// <returns></returns>
        public ResResult GetCommentReplyListByCommentId(int commentId)
        {
            ResResult result = new ResResult();
            try
            {
                // Loads the comment and then its replies, and returns the comment with the replies
                // attached in Data2. If no comment is found but replies exist, setting
                // ListCommentReply throws and the call ends with ErrCode 1.
                CommentModel model = CommentDao.GetCommentById(commentId);
                List<CommentReplyModel> list = CommentReplyDao.GetCommentReplyListByCommentId(commentId);
                if (list != null)
                {
                    model.ListCommentReply = list;
                }
                result.Data2 = model;
                result.ErrCode = 0;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据投诉报修ID【{0}】查询投诉报修回复信息出现错误", commentId), ex);
            }
            return result;
        }
        /// <summary>
        /// 提交投诉报修回复
        /// </summary>
        /// <param name="model">投诉报修回复实体</param>
        /// <returns></returns>
        public ResResult AddCommentReply(CommentReplyModel model)
        {
            ResResult result = new ResResult();
            try
            {
                
                //创建时间
                if (model.CDateTime == null || DateUtil.IsEmpty(model.CDateTime.Value))
                {
                    model.CDateTime = DateTime.Now;
                }
                CommentReplyDao.BeginTransaction();
                // The reply is inserted inside a transaction opened on the reply DAO. The commit
                // comes after the possible status update of the parent comment.
                bool blresult = CommentReplyDao.AddCommentReply(model);
                if (!blresult)
                {
                    throw new Exception("提交投诉报修回复失败");
                }
                //（1.未处理(用户新增)2:处理中（回复）） 
                CommentModel commentModel = CommentDao.GetCommentById(model.CommentId);
                // A reply advances the comment only when it comes from someone other than the
                // author and the comment is still UnProcess. For a comment created by user 5, a
                // reply by user 9 sets Status to Processing with LMUserID 9; a reply by user 5
                // changes nothing.
                if (commentModel.CUserID != model.CUserID && commentModel.Status==(int)SuggestStatus.UnProcess)//不是创建人
                {
                    commentModel.Status = (int)SuggestStatus.Processing;//状态:1.未处理 2.处理中 3.解决
                    commentModel.LMDateTime = DateTime.Now;
                    commentModel.LMUserID = model.CUserID;
                    // The boolean result of this update is not checked, so the reply is still
                    // committed when it returns false.
                    CommentDao.UpdateCommentStatus(commentModel);
                }
                result.ErrCode = 0;
                CommentReplyDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                CommentReplyDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("提交投诉报修回复出现错误"), ex);
            }
            return result;
        }
        /// <summary>
        /// 根据投诉报修回复Id删除投诉报修回复
        /// </summary>
        /// <param name="commentId">投诉报修回复Id</param>
        /// <returns></returns>
        public ResResult DelCommentReplyByCommentId(int commentId)
        {
            ResResult result = new ResResult();
            try
            {
                CommentReplyDao.BeginTransaction();
                // Removes the replies keyed by commentId. A false result is thrown, so the
                // transaction rolls back.
                bool blresult = CommentReplyDao.DelCommentReplyByCommentId(commentId);
                if (!blresult)
                {
                    throw new Exception("删除投诉报修回复失败");
                }
                result.ErrCode = 0;
                CommentReplyDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                CommentReplyDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("投诉报修ID【{0}】删除回复信息出现错误", commentId), ex);
            }
            return result;
        }
        #endregion      
    }


}
