using System.Web.Security;
using tordenia.os.Util;

namespace tordenia.os.CATone.Comments
{
    /// <summary>
    /// Inherits all behaviour from CommentReplyDaoSqlServer and adds none.
    /// </summary>
    partial class CommentReplyDaoMySql : CommentReplyDaoSqlServer
    {
    }
}
