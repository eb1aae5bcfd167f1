/*
 * WCF contract for managing comments and their replies, grouped in two regions. Every operation
 * returns ResResult, with CommentModel and CommentReplyModel registered as known types.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Comments
{
    [ServiceContract]
    [ServiceKnownType(typeof(CommentModel))]
    [ServiceKnownType(typeof(CommentReplyModel))]
    public interface CommentService
    {
        #region comment manage
        /// <summary>
        /// Takes an int id, while CommentDao.GetCommentById takes a long.
        /// </summary>
        [OperationContract]
        ResResult GetCommentById(int id);

        /// <summary>
        /// listType :0:全部  1：通过 -1：不通过
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="listType"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCommentListByUserId(int userId, int listType);

        [OperationContract]
        ResResult AddComment(CommentModel model);

        /// <summary>
        /// Deletes by the comment's own id.
        /// </summary>
        [OperationContract]
        ResResult DelComment(int id);

        [OperationContract]
        ResResult UpdateCommentStatus(CommentModel model);
        #endregion

        #region comment reply manage
        /// <summary>
        /// Lists the replies belonging to one comment id.
        /// </summary>
        [OperationContract]
        ResResult GetCommentReplyListByCommentId(int commentId);

        [OperationContract]
        ResResult AddCommentReply(CommentReplyModel model);

        /// <summary>
        /// Deletes replies by their parent comment id, not by reply id.
        /// </summary>
        [OperationContract]
        ResResult DelCommentReplyByCommentId(int commentId);
        #endregion
    }
}
