/*
 * Data contract for a device entry or exit record that combines card, citizen and company details
 * with the time and direction of passage. Every member except UploadTime and UploadStatus is
 * serialized, mostly under its own property name. The two upload members carry no DataMember, so
 * they are left out of the data-contract form and exist only on the object in memory.
 */
using tordenia.os.Pub.User;
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan2
{
    //设备记录
    [DataContract]
    public class ZenvoVanIORecordModel : tordenia.os.Util.ResultData
    {
        private int _AutoID;
        //设备码
        private string _EquipmentId;
        //卡片编号
        private string _CardNo;
        //身份证Id
        private string _CitizenId;
        //车主姓名
        private string _CitizenName;
        //车主类型
        private int _CitizenType;
        //出入时间
        private DateTime _InOrOutTime;
        //进还是出
        private int _InOrOut;
        //卡片类型
        private int _CardType;
        //部门代码
        private string _CompanyId;
        //部门名称
        private string _CompanyName;
        //开闸方式
        private int _SwitchDoorType;
        //备注
        private string _Memo;

        //上传时间
        private string _UploadTime;
        //上传状态
        private int _UploadStatus;

        /// <summary>
        /// AutoID is serialized under "ID", the only member here whose key differs from its
        /// property name.
        /// </summary>
        [DataMember(Name = "ID")]
        public int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }
        [DataMember(Name = "EquipmentId")]
        public string EquipmentId
        {
            get { return _EquipmentId; }
            set { _EquipmentId = value; }
        }

        [DataMember(Name = "CardNo")]
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }

        [DataMember(Name = "CitizenId")]
        public string CitizenId
        {
            get { return _CitizenId; }
            set { _CitizenId = value; }
        }

        [DataMember(Name = "CitizenName")]
        public string CitizenName
        {
            get { return _CitizenName; }
            set { _CitizenName = value; }
        }

        [DataMember(Name = "CitizenType")]
        public int CitizenType
        {
            get { return _CitizenType; }
            set { _CitizenType = value; }
        }

        /// <summary>
        /// DateTime defaults to DateTime.MinValue, so a record whose time is never set serializes
        /// that value instead of omitting it.
        /// </summary>
        [DataMember(Name = "InOrOutTime")]
        public DateTime InOrOutTime
        {
            get { return _InOrOutTime; }
            set { _InOrOutTime = value; }
        }

        /// <summary>
        /// InOrOut, CitizenType, CardType and SwitchDoorType are plain ints that default to 0; no
        /// allowed values are defined or checked here.
        /// </summary>
        [DataMember(Name = "InOrOut")]
        public int InOrOut
        {
            get { return _InOrOut; }
            set { _InOrOut = value; }
        }

        [DataMember(Name = "CardType")]
        public int CardType
        {
            get { return _CardType; }
            set { _CardType = value; }
        }

        [DataMember(Name = "CompanyId")]
        public string CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        [DataMember(Name = "CompanyName")]
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        [DataMember(Name = "SwitchDoorType")]
        public int SwitchDoorType
        {
            get { return _SwitchDoorType; }
            set { _SwitchDoorType = value; }
        }

        [DataMember(Name = "Memo")]
        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }

        /// <summary>
        /// A property without DataMember on a [DataContract] type is skipped by
        /// DataContractSerializer and by Json.NET's opt-in handling of data contracts, so it never
        /// appears in the serialized record.
        /// </summary>
        public string UploadTime
        {
            get { return _UploadTime; }
            set { _UploadTime = value; }
        }

        /// <summary>
        /// Like UploadTime, this is not serialized, and it stays 0 until set.
        /// </summary>
        public int UploadStatus
        {
            get { return _UploadStatus; }
            set { _UploadStatus = value; }
        }
    }

 
}
