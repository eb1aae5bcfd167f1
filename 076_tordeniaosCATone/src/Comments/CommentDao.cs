using System.Collections.Generic;

namespace tordenia.os.CATone.Comments
{
    /// <summary>
    /// Data access for comments; listType values are documented on GetCommentListByUserId.
    /// </summary>
    public interface CommentDao
    {
        CommentModel GetCommentById(long id);

        /// <summary>
        /// listType :0:全部  1：通过 -1：不通过
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="listType"></param>
        /// <returns></returns>
        List<CommentModel> GetCommentListByUserId(int userId, int listType);

        /// <summary>
        /// Returns the new comment id as a long.
        /// </summary>
        long AddComment(CommentModel model);

        /// <summary>
        /// Takes an int id, while GetCommentById takes a long.
        /// </summary>
        bool DelComment(int id);

        /// <summary>
        /// Updates the status of the comment given in the model.
        /// </summary>
        bool UpdateCommentStatus(CommentModel model);
    }
}
