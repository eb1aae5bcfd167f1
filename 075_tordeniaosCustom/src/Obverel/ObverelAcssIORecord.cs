/*
 * Maps a door access in/out record into the serialized event shape, with one property per
 * DataMember. From copies and converts fields from IORecordModel. It builds a composite
 * DataSourceID, translates the event type and credential type through ObverelUtil, and formats the
 * occurrence time. When the record has a photo, it also attaches an image event tied to the same
 * DataSourceID. The community code does not come from the record: the constructor fills it from
 * ObverelConfig for every instance.
 */
using System.Data.OleDb;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// 进出记录实体类
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ObverelAcssIORecord : tordenia.os.Util.ResultData
    {
        string doorEventID;
        /// <summary>
        /// 事件唯一标志
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DoorEventID
        {
            get { return doorEventID; }
            set { doorEventID = value; }
        }
        string doorEventType;
        /// <summary>
        /// 事件类型
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DoorEventType
        {
            get { return doorEventType; }
            set { doorEventType = value; }
        }
        string doorID;
        /// <summary>
        /// 门禁ID
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DoorID
        {
            get { return doorID; }
            set { doorID = value; }
        }
        /// <summary>
        /// Members marked EmitDefaultValue false are dropped from the output when they hold their
        /// default (null here, 0 for PersonIDType). A record without card or identity data
        /// therefore serializes without those keys.
        /// </summary>
        string cardNo;
        /// <summary>
        /// 卡ID
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired=false, EmitDefaultValue=false)]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        string cardUserName;
        /// <summary>
        /// 开卡人员姓名
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CardUserName
        {
            get { return cardUserName; }
            set { cardUserName = value; }
        }
        string cardReaderID;
        /// <summary>
        /// 读卡器ID
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CardReaderID
        {
            get { return cardReaderID; }
            set { cardReaderID = value; }
        }
        string cardReaderName;
        /// <summary>
        /// 读卡器名称
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CardReaderName
        {
            get { return cardReaderName; }
            set { cardReaderName = value; }
        }
        string eventInfo;
        /// <summary>
        /// 事件描述
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string EventInfo
        {
            get { return eventInfo; }
            set { eventInfo = value; }
        }
        string eventName;
        /// <summary>
        /// 事件名称
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string EventName
        {
            get { return eventName; }
            set { eventName = value; }
        }
        string personID;
        /// <summary>
        /// 人员唯一标识
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PersonID
        {
            get { return personID; }
            set { personID = value; }
        }
        /// <summary>
        /// Zero is the default and is omitted from output. From sets this only when the source
        /// record has a non-empty identity type.
        /// </summary>
        int personIDType;
        /// <summary>
        /// 人员证件类别
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int PersonIDType
        {
            get { return personIDType; }
            set { personIDType = value; }
        }
        string personCertificateNumber;
        /// <summary>
        /// 人员证件号码
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PersonCertificateNumber
        {
            get { return personCertificateNumber; }
            set { personCertificateNumber = value; }
        }
        string doorName;
        /// <summary>
        /// 门禁名称
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DoorName
        {
            get { return doorName; }
            set { doorName = value; }
        }
        /// <summary>
        /// 事件发生时间
        /// </summary>
        string occurTime;
        /// <summary>
        /// Holds text produced by DateUtil.ToLongText from the record's collection time, not a
        /// DateTime.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string OccurTime
        {
            get { return occurTime; }
            set { occurTime = value; }
        }
        /// <summary>
        /// Serialized under the name Community_Code rather than the property name.
        /// </summary>
        string communityCode;
        /// <summary>
        /// 小区编码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Community_Code")]
        public string CommunityCode
        {
            get { return communityCode; }
            set { communityCode = value; }
        }
        string dataSourceID;
        /// <summary>
        /// 数据来源编号
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DataSourceID
        {
            get { return dataSourceID; }
            set { dataSourceID = value; }
        }
        /// <summary>
        /// Set only when the source record has a photo; otherwise it stays null and is left out of
        /// the output.
        /// </summary>
        ObverelImageEventInfo picData;
        /// <summary>
        /// 文件信息
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
        public ObverelImageEventInfo PicData
        {
            get { return picData; }
            set { picData = value; }
        }

        /// <summary>
        /// Every instance, including those built by From, starts with the configured community
        /// code.
        /// </summary>
        public ObverelAcssIORecord()
        {
            CommunityCode = ObverelConfig.CommunityCode;
        }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="uploadData">进出记录</param>
        /// <returns></returns>
        public static ObverelAcssIORecord From(Acss.Card.IORecordModel uploadData)
        {
            // Null input gives a null result; any other input yields a record.
            if (uploadData == null) { return null; }

            ObverelAcssIORecord model = new ObverelAcssIORecord();

            // Device "D01" with SeqNo 1234 gives "D01_1234". The same value is passed to PicData,
            // which links the image to this event.
            model.DataSourceID = string.Format("{0}_{1}", uploadData.MonDeviceNo, uploadData.SeqNo);//为避免重复，用设备编号_主键编号拼接而成。
            model.DoorEventID = uploadData.SeqNo.ToString();
            // OpenModeID goes through ObverelUtil for the event type, while EventInfo below keeps
            // the source's own open-mode text.
            model.DoorEventType = ObverelUtil.ConvertDoorEventTypeToObverel(uploadData.OpenModeID);//开门类型
            model.DoorID = uploadData.MonDeviceNo;
            model.CardNo = uploadData.CardID;
            model.CardUserName = uploadData.UserName;
            model.EventInfo = uploadData.OpenMode;
            // string.Format turns a null argument into an empty string, so a missing door name
            // leaves only the open-mode text.
            model.EventName = string.Format("{0}{1}", uploadData.DoorName, uploadData.OpenMode);//门名称+开门类型
            if (!string.IsNullOrEmpty(uploadData.IdentityType))
            {
                // IdentityType must be integer text when present. int.Parse throws on anything
                // else, and the exception leaves From uncaught.
                model.PersonIDType = ObverelUtil.ConvertCredentialTypeToObverel(int.Parse(uploadData.IdentityType));//人员证件类别
            }
            model.PersonCertificateNumber = uploadData.IdentityNo;
            model.DoorName = uploadData.DoorName;
            model.OccurTime = Util.DateUtil.ToLongText(uploadData.CollectTime);

            // The image event receives the record's CollectTime and DataSourceID, so the event and
            // its picture share both time and source key.
            if (!string.IsNullOrEmpty(uploadData.Photo))
            {
                //抓拍的人脸照片
                model.PicData = new ObverelImageEventInfo(1, uploadData.Photo, null, "jpg", uploadData.CollectTime, model.DataSourceID);
            }

           

            return model;
        }
    }
}
