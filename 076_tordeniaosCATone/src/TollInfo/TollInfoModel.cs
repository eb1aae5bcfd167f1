/*
 * Data contract model for a toll information entry, carrying type, title, content, creator,
 * validity window, picture path and recipients, with each property backed by a private field.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TollInfo
{
    [DataContract]
    public class TollInfoModel:ResultData
    {
        /// <summary>
        /// Plain backing fields; under DataContract only the properties marked DataMember are
        /// serialized, each under its own property name.
        /// </summary>
        private long _autoID;
        private int _infoType;
        private string _title;
        private string _content;
        private int _createUser;
        private DateTime _createTime;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue unless assigned, so an unset validity window
        /// serializes as that value.
        /// </summary>
        private DateTime _startTime;
        private DateTime _endTime;
        /// <summary>
        /// IsValid and AllReceive are plain flags; nothing in this class ties AllReceive to the
        /// receiver lists.
        /// </summary>
        private bool _isValid;
        private string _picPath;
        private bool _allReceive;

        /// <summary>
        /// 用户姓名
        /// </summary>
        private string _createUserName;
        /// <summary>
        /// 接收者姓名列表
        /// </summary>
        private string _receiveNames;
        /// <summary>
        /// 接收者ID列表
        /// </summary>
        private string _receiveIds;

        [System.Runtime.Serialization.DataMember]
        public long AutoID { get { return _autoID; } set { _autoID = value; } }

        [System.Runtime.Serialization.DataMember]
        public int InfoType { get { return _infoType; } set { _infoType = value; } }

        [System.Runtime.Serialization.DataMember]
        public string Title { get { return _title; } set { _title = value; } }

        [System.Runtime.Serialization.DataMember]
        public string Content { get { return _content; } set { _content = value; } }

        [System.Runtime.Serialization.DataMember]
        public int CreateUser { get { return _createUser; } set { _createUser = value; } }

        /// <summary>
        /// CreateTime is set only by callers; the model does not stamp it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime CreateTime { get { return _createTime; } set { _createTime = value; } }

        [System.Runtime.Serialization.DataMember]
        public DateTime StartTime { get { return _startTime; } set { _startTime = value; } }

        [System.Runtime.Serialization.DataMember]
        public DateTime EndTime { get { return _endTime; } set { _endTime = value; } }
        [System.Runtime.Serialization.DataMember]
        public bool IsValid { get { return _isValid; } set { _isValid = value; } }

        [System.Runtime.Serialization.DataMember]
        public string PicPath { get { return _picPath; } set { _picPath = value; } }

        [System.Runtime.Serialization.DataMember]
        public bool AllReceive { get { return _allReceive; } set { _allReceive = value; } }

        /// <summary>
        /// CreateUserName is a separate value from CreateUser and is not derived from it here.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CreateUserName
        {
            get { return _createUserName; }
            set { _createUserName = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string ReceiveNames
        {
            get { return _receiveNames; }
            set { _receiveNames = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string ReceiveIds
        {
            get { return _receiveIds; }
            set { _receiveIds = value; }
        }


    }

}
