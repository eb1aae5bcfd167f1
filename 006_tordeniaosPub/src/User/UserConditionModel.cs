/*
 * Carries user query conditions on top of UserBase by adding a multi-status string, two nullable
 * upload-status values and a person code, each exposed to data-contract serialization.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// 查询用户的模型
    /// </summary>
    [DataContract]
    public class UserConditionModel : UserBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserConditionModel()
            : base()
        {
        }

        /// <summary>
        /// 多种状态
        /// </summary>
        private string statuses;

        /// <summary>
        /// 多种状态
        /// </summary>
        [DataMember]
        public string Statuses
        {
            // The statuses are kept as one unparsed string, exactly as they were assigned.
            get
            {
                return this.statuses;
            }

            set
            {
                this.statuses = value;
            }
        }

        /// <summary>
        /// 用户上传状态
        /// </summary>
        private int? userUploadStatus;

        /// <summary>
        /// 用户上传状态
        /// </summary>
        [DataMember]
        public int? UserUploadStatus
        {
            // Being nullable lets an unset value be told apart from a real status of 0.
            get { return userUploadStatus; }
            set { userUploadStatus = value; }
        }

        /// <summary>
        /// 用户上传状态
        /// </summary>
        private int? uploadStatus;

        /// <summary>
        /// 用户上传状态
        /// </summary>
        [DataMember]
        public int? UploadStatus
        {
            // This is a separate field from UserUploadStatus even though the two share a
            // description, and each is set and read on its own.
            get { return uploadStatus; }
            set { uploadStatus = value; }
        }

        /// <summary>
        /// 用户编码
        /// </summary>
        private string personCode;

        /// <summary>
        /// 用户编码
        /// </summary>
        [DataMember]
        public string PersonCode
        {
            get { return personCode; }
            set { personCode = value; }
        }
    }
}
