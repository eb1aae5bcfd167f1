/*
 * Describes one gate swipe record as a WCF data contract built on ResultData. It records which
 * controller and reader saw which card, when, in which direction and with which open mode, plus
 * the cardholder's numbers, name, identity and mobile. IORecordDaoSqlServer fills these fields
 * from query rows and leaves any column that comes back NULL at its default. MonDeviceNo derives a
 * monitoring device key from the controller and direction. Backup can point to another record of
 * the same type, so one record can carry a second one with it.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Gate.Card
{
    [DataContract]
    public class GateIORecordModel :  ResultData
    {
        #region attributes
        /// <summary>
        /// 门卡刷卡记录 AutoID
        /// </summary>

        private long autoID;

        /// <summary>
        /// 控制器编号 ControllerNo
        /// </summary>

        private string controllerNo;

        /// <summary>
        /// 读卡器 ReaderNo
        /// </summary>

        private int readerNo;

        /// <summary>
        /// 卡号 CardID
        /// </summary>

        private string cardID;

        /// <summary>
        /// 卡片材料 CardMaterial
        /// </summary>

        private string cardMaterial;

        /// <summary>
        /// 记录时间 IODateTime
        /// </summary>

        private DateTime iODateTime;

        /// <summary>
        /// 正反向标志, 1 进入，2 出去 InOutFlag
        /// </summary>

        private string inOutFlag;

        /// <summary>
        /// 开门类型, 10 卡机读卡进出, 12 多重认证 OpenMode
        /// </summary>

        private int openMode;

        /// <summary>
        /// 进出方式名称  
        /// </summary>
        private string openModeName;


        /// <summary>
        /// 学生卡号NumNo  
        /// </summary>
        private string numNo;

        /// <summary>
        /// 客户编号UserNo（员工卡号）  
        /// </summary>
        private string userNo;

        /// <summary>
        /// 姓名FstName 
        /// </summary>
        private string fstName;

        /// <summary>
        /// IdentityType 
        /// </summary>
        private string identityType;

        /// <summary>
        /// IdentityNo 
        /// </summary>
        private string identityNo;

        /// <summary>
        /// Mobile  
        /// </summary>
        private string mobile;


        #endregion

        #region properties

        [DataMember]
        public long AutoID
        {
            set { autoID = value; }
            get { return autoID; }
        }

        [DataMember]
        public string ControllerNo
        {
            set { controllerNo = value; }
            get { return controllerNo; }
        }

        [DataMember]
        public int ReaderNo
        {
            set { readerNo = value; }
            get { return readerNo; }
        }

        [DataMember]
        public string CardID
        {
            set { cardID = value; }
            get { return cardID; }
        }

        [DataMember]
        public string CardMaterial
        {
            set { cardMaterial = value; }
            get { return cardMaterial; }
        }

        [DataMember]
        public DateTime IODateTime
        {
            set { iODateTime = value; }
            get { return iODateTime; }
        }

        /// <summary>
        /// InOutFlag is kept as a string even though its values are numeric codes; MonDeviceNo
        /// embeds the text as it is, so surrounding spaces or leading zeros would change the key it
        /// produces.
        /// </summary>
        [DataMember]
        public string InOutFlag
        {
            set { inOutFlag = value; }
            get { return inOutFlag; }
        }

        [DataMember]
        public int OpenMode
        {
            set { openMode = value; }
            get { return openMode; }
        }

        /// <summary>
        /// OpenModeName is not derived from OpenMode here; the DAO reads it from a lookup join, and
        /// it stays null when the lookup has no entry for the mode.
        /// </summary>
        [DataMember]
        public string OpenModeName
        {
            set { openModeName = value; }
            get { return openModeName; }
        }

        [DataMember]
        public string NumNo
        {
            get { return numNo; }
            set { numNo = value; }
        }
        [DataMember]
        public string UserNo
        {
            get { return userNo; }
            set { userNo = value; }
        }
        [DataMember]
        public string FstName
        {
            get { return fstName; }
            set { fstName = value; }
        }

        [DataMember]
        public string IdentityType
        {
            get { return identityType; }
            set { identityType = value; }
        }
        [DataMember]
        public string IdentityNo
        {
            get { return identityNo; }
            set { identityNo = value; }
        }

        [DataMember]
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        #endregion

        #region virtual properties

        /// <summary>
        /// Builds the key from 5_, the controller number, an underscore and the direction flag. For
        /// ControllerNo C01 and InOutFlag 1 it yields 5_C01_1, the same text that
        /// ControllerModel.InMonDeviceNo gives for C01. A null part formats as empty, giving 5__1.
        /// It has no DataMember attribute, so it is not serialized and is computed on each read.
        /// </summary>
        public virtual string MonDeviceNo
        {
            get {
                return string.Format("5_{0}_{1}", ControllerNo, InOutFlag);
            }
        }


        #endregion


        #region additional Properties

        /// <summary>
        /// 进出方式 OldOpenMode
        /// </summary>
        private int oldOpenMode;
        /// <summary>
        /// OldOpenMode and OldOpenModeName are separate from OpenMode and OpenModeName, and
        /// ProcessResultSet does not set them. Records coming from the DAO therefore carry 0 and
        /// null here until other code assigns them.
        /// </summary>
        [DataMember]
        public int OldOpenMode
        {
            set { oldOpenMode = value; }
            get { return oldOpenMode; }
        }

        /// <summary>
        /// 进出方式名称   OldOpenModeName
        /// </summary>
        private string oldOpenModeName;
        [DataMember]
        public string OldOpenModeName
        {
            set { oldOpenModeName = value; }
            get { return oldOpenModeName; }
        }
        /// <summary>
        /// 在同一读卡器上，离上一次读卡记录
        /// </summary>
        private GateIORecordModel backup;
        /// <summary>
        /// Backup is a DataMember of the record's own type. Serializing a record therefore also
        /// serializes the record it points to, and that record's Backup in turn, so the whole chain
        /// is sent.
        /// </summary>
        [DataMember]
        public GateIORecordModel Backup
        {
            set { backup = value; }
            get { return backup; }
        }

       
        #endregion
    }
}
