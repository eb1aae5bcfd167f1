/*
 * A reply to a comment. It links to its parent through CommentId, names the replied-to account as
 * a string, and carries the replier's int id, display name, avatar, optional image path and reply
 * time. It only holds these values and runs no checks on them.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Comments
{
    public class CommentReplyModel : ResultData
    {
        private long autoID;
        /// <summary>
        /// 自增ID
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

        /// <summary>
        /// Links this reply to its parent comment's id; nothing here checks that the comment
        /// exists.
        /// </summary>
        private long commentId;
        /// <summary>
        /// 评论ID
        /// </summary>
        [DataMember]
        public long CommentId
        {
            get { return commentId; }
            set { commentId = value; }
        }

        /// <summary>
        /// A string account, while CUserID for the replier is an int, so the two cannot be compared
        /// directly.
        /// </summary>
        private string replyTo;
        /// <summary>
        /// 回复对象用户账号
        /// </summary>
        [DataMember]
        public string ReplyTo
        {
            get { return replyTo; }
            set { replyTo = value; }
        }

        /// <summary>
        /// Holds only a path string, never the image data itself.
        /// </summary>
        private string imgPath;
        /// <summary>
        /// 回复的图片
        /// </summary>
        [DataMember]
        public string ImgPath
        {
            get { return imgPath; }
            set { imgPath = value; }
        }

        private int cUserID;
        /// <summary>
        /// 回复者用户账号
        /// </summary>
        [DataMember]
        public int CUserID
        {
            get { return cUserID; }
            set { cUserID = value; }
        }

        /// <summary>
        /// Nullable; it is null when no reply time has been set.
        /// </summary>
        private DateTime? cDateTime;
        /// <summary>
        /// 回复时间
        /// </summary>
        [DataMember]
        public DateTime? CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        /// <summary>
        /// UserName and HeadPic describe the replier, not the ReplyTo account.
        /// </summary>
        private string userName;
        /// <summary>
        /// 回复者用户名称
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string headPic;
        /// <summary>
        /// 会员头像
        /// </summary>
        [DataMember]
        public string HeadPic
        {
            get { return headPic; }
            set { headPic = value; }
        }
    }
}
