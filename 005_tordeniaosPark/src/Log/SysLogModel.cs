/*
 * Defines serializable log records. SysLogBase holds the operator, workstation, log identifiers
 * and outcome of an operation, and SysLogModel adds the time, level, error id and photo details.
 * Both are plain property bags over private fields, marked for DataContractSerializer so that only
 * properties carrying DataMember are written.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Log
{
    [DataContract]
    public class SysLogBase : ResultData
    {
        /// <summary>
        /// The backing fields carry no DataMember, so serialization reads and writes them only
        /// through the matching properties.
        /// </summary>
        private Int64 _seqNo = 0;
        private Int32 _operID = 0;
        private string _workStationNo = null;
        private string _logID1 = null;
        private Int32 _logID2 = 0;
        private string _description = null;
        private Int32 _operResult = 0;
        private string _errorDesc = null;

        /// <summary>
        /// The constructor runs after the field initializers, so OperResult starts at -1 rather
        /// than the 0 given to _operResult. A new log therefore reports -1 until a result is set.
        /// </summary>
        public SysLogBase()
        {
            OperResult = -1;
        }

        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember]
        public Int64 SeqNo
        {
            get { return _seqNo; }
            set { _seqNo = value; }
        }

        /// <summary>
        /// 使用者
        /// </summary>
        [DataMember]
        public Int32 OperID
        {
            get { return _operID; }
            set { _operID = value; }
        }

        /// <summary>
        /// 机台号
        /// </summary>
        [DataMember]
        public string WorkStationNo
        {
            get { return _workStationNo; }
            set { _workStationNo = value; }
        }

        /// <summary>
        /// 日志1
        /// </summary>
        [DataMember]
        public string LogID1
        {
            get { return _logID1; }
            set { _logID1 = value; }
        }

        /// <summary>
        /// 日志2
        /// </summary>
        [DataMember]
        public Int32 LogID2
        {
            get { return _logID2; }
            set { _logID2 = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// 成功标志
        /// </summary>
        [DataMember]
        public Int32 OperResult
        {
            // Plain get and set with no validation, so any value, including other negatives, is
            // stored as given.
            get { return _operResult; }
            set { _operResult = value; }
        }

        /// <summary>
        /// 错误描述
        /// </summary>
        [DataMember]
        public string ErrorDesc
        {
            get { return _errorDesc; }
            set { _errorDesc = value; }
        }
    }

    /// <summary>
    /// DataContractAttribute is not inherited, so SysLogModel needs its own attribute for its added
    /// properties to join the contract. Its implicit constructor calls SysLogBase(), so a new
    /// SysLogModel also starts with OperResult -1.
    /// </summary>
    [DataContract]
    public class SysLogModel : SysLogBase
    {
        /// <summary>
        /// _operTime has no initializer and so stays DateTime.MinValue until OperTime is set.
        /// </summary>
        private DateTime _operTime;
        private string _log1 = null;
        private string _log2 = null;
        /// <summary>
        /// Level, ErrorID and PhotoSize default to 0 and the string fields to null, so an unset
        /// value serializes as 0 or null.
        /// </summary>
        private Int32 _level = 0;
        private Int32 _errorID = 0;
        private string _photoFile = null;
        private Int32 _photoSize = 0;
        /// <summary>
        /// PhotoMD5 is only stored; nothing in this class computes it or checks it against
        /// PhotoFile.
        /// </summary>
        private string _photoMD5 = null;

        /// <summary>
        /// 发生时间
        /// </summary>
        [DataMember]
        public DateTime OperTime
        {
            get { return _operTime; }
            set { _operTime = value; }
        }

        /// <summary>
        /// 日志1
        /// </summary>
        [DataMember]
        public string Log1
        {
            get { return _log1; }
            set { _log1 = value; }
        }

        /// <summary>
        /// 日志2
        /// </summary>
        [DataMember]
        public string Log2
        {
            get { return _log2; }
            set { _log2 = value; }
        }

        /// <summary>
        /// 日志级别
        /// </summary>
        [DataMember]
        public Int32 Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// 错误ID
        /// </summary>
        [DataMember]
        public Int32 ErrorID
        {
            get { return _errorID; }
            set { _errorID = value; }
        }

        /// <summary>
        /// 照片文件名
        /// </summary>
        [DataMember]
        public string PhotoFile
        {
            get { return _photoFile; }
            set { _photoFile = value; }
        }

        /// <summary>
        /// 照片大小
        /// </summary>
        [DataMember]
        public Int32 PhotoSize
        {
            get { return _photoSize; }
            set { _photoSize = value; }
        }

        /// <summary>
        /// 照片MD5
        /// </summary>
        [DataMember]
        public string PhotoMD5
        {
            get { return _photoMD5; }
            set { _photoMD5 = value; }
        }
    }
}
