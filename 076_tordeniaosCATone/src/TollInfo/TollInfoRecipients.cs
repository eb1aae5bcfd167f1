/*
 * A data contract naming one recipient of a message: the message's ID plus the user's ID and name.
 * All three properties are serialized and only wrap their fields.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// 信息接收人
    /// </summary>
    [DataContract]
    public class TollInfoRecipients
    {
        //消息ID
        private long tollId;
        //用户ID
        private int userId;
        //用户名称
        private string userName;

        #region Accessor

        /// <summary>
        /// 消息ID
        /// </summary>
        [DataMember]
        public long TollID
        {
            // This is a long, matching the Int64 AutoID that toll info rows are read with.
            get { return tollId; }
            set { tollId = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        [DataMember]
        public int UserID
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        #endregion
    }
}
