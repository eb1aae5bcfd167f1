using System.Runtime.Serialization;
using System;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
   /// <summary>
   /// Only AutoId, FilePath, CreateDateTime and OperName are contract members. UpdateTime is
   /// not serialised.
   /// </summary>
   [DataContract]
   public class HstUploadFileModel
    {
        private int _AutoId;          //自动编号
        private string _FilePath;        //图片路径
        private DateTime _CreateDateTime;  //图片拍摄时间
        private string _OperName;           //操作员

        private DateTime _UpdateTime;  //更新时间

        /// <summary>
        /// AutoId
        /// </summary>
        [DataMember(Name = "AutoId")]
        public int AutoId
        {
            get { return _AutoId; }
            set { _AutoId = value; }
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        [DataMember(Name = "FilePath")]
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        /// <summary>
        /// 图片拍摄时间
        /// </summary>
        [DataMember(Name = "CreateDateTime")]
        public DateTime CreateDateTime
        {
            get { return _CreateDateTime; }
            set { _CreateDateTime = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember(Name = "OperName")]
        public string OperName
        {
            get { return _OperName; }
            set { _OperName = value; }
        }

        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }
    }
}
