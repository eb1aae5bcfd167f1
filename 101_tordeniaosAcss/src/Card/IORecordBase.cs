/*
 * Holds the fields shared by pass records: sequence, controller, door, card, person, open mode,
 * operator and upload state, each kept in a private field behind a plain get/set property. The
 * class is a data contract, so only members marked [DataMember] are carried when it is serialized.
 * IORecordModel derives from it and adds time, person and organisation details.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Acss;
using tordenia.os.Pub;
using tordenia.os.Acss.Door;
using tordenia.os.Util;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 通行记录基类
    /// </summary>
    [DataContract]
    public class IORecordBase : ResultData, ClientSyncCommunicatorRequest
    {
        long _SeqNo;
        /// <summary>
        /// 序列号
        /// </summary>
        [DataMember]
        public long SeqNo { get { return _SeqNo; } set { _SeqNo = value; } }

        string _ControllerNo;
        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember]
        public string ControllerNo { get { return _ControllerNo; } set { _ControllerNo = value; } }

        int _DoorNo;
        /// <summary>
        /// 门编号
        /// </summary>
        [DataMember]
        public int DoorNo { get { return _DoorNo; } set { _DoorNo = value; } }

        string _DoorName;
        /// <summary>
        /// 门名称
        /// </summary>
        [DataMember]
        public string DoorName { get { return _DoorName; } set { _DoorName = value; } }

        string _CardID;
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardID { get { return _CardID; } set { _CardID = value; } }

        /// <summary>
        /// Unlike the properties around it, this one has no [DataMember], so a DataContract
        /// serializer neither writes nor reads it and the value exists only in memory.
        /// </summary>
        string _UserNo;
        /// <summary>
        /// 通行人员工号
        /// </summary>
        public string UserNo { get { return _UserNo; } set { _UserNo = value; } }

        /// <summary>
        /// This property also lacks [DataMember], so it is left out of serialized output in the
        /// same way as UserNo.
        /// </summary>
        string _PersonNo;
        /// <summary>
        /// 通行人员编号
        /// </summary>
        public string PersonNo { get { return _PersonNo; } set { _PersonNo = value; } }

        int _OpenModeID;
        /// <summary>
        /// 通行方式代码
        /// </summary>
        [DataMember]
        public int OpenModeID { get { return _OpenModeID; } set { _OpenModeID = value; } }

        int _OperID;
        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember]
        public int OperID { get { return _OperID; } set { _OperID = value; } }

        int _UploadStatus;
        /// <summary>
        /// 上传状态
        /// </summary>
        [DataMember]
        public int UploadStatus { get { return _UploadStatus; } set { _UploadStatus = value; } }

        DateTime _UploadTime;
        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember]
        public DateTime UploadTime { get { return _UploadTime; } set { _UploadTime = value; } }




        public IORecordBase()
            : base()
        {
            // Starts at -1 rather than the int default 0, so a record built in code without an
            // open mode can be told apart from one carrying code 0. A DataContract serializer does
            // not run this constructor, so a deserialized record holds whatever its payload gives.
            this.OpenModeID = -1;
        }
    }
}
