using System.Collections.Generic;

namespace tordenia.os.CATone.Comments
{
    /// <summary>
    /// Data access for comment replies, which are keyed by the id of the parent comment.
    /// </summary>
    public interface CommentReplyDao
    {
        List<CommentReplyModel> GetCommentReplyListByCommentId(int commentId);

        bool AddCommentReply(CommentReplyModel model);

        /// <summary>
        /// Deletes all replies of a comment at once.
        /// </summary>
        bool DelCommentReplyByCommentId(int commentId);
    }
}
