using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 收费设备
    /// </summary>
    [Serializable]
    [DataContract(Name = "TollDeviceModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.TollDevice")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class TollDeviceModel : ResultData
    {
        [OptionalField]
        private int AddressField;
        [OptionalField]
        private int BusinessIDField;
        [OptionalField]
        private DateTime CDateTimeField;
        [OptionalField]
        private int COperIDField;
        [OptionalField]
        private string ChannelField;
        [OptionalField]
        private int CommTypeField;
        [OptionalField]
        private int DeviceIDField;
        [OptionalField]
        private string DeviceNameField;
        [OptionalField]
        private DateTime LMDateTimeField;
        [OptionalField]
        private int LMOperIDField;
        [OptionalField]
        private string RemarkField;
        [OptionalField]
        private int SiteIDField;
        [OptionalField]
        private int TollDevIDField;
        [OptionalField]
        private string WorkStationNoField;

        /// <summary>
        /// 网络地址
        /// </summary>
        [DataMember]
        public int Address
        {
            get { return AddressField; }
            set
            {
                if (!AddressField.Equals(value))
                {
                    AddressField = value;
                    RaisePropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// 计费对正
        /// </summary>
        [DataMember]
        public int BusinessID
        {
            get { return BusinessIDField; }
            set
            {
                if (!BusinessIDField.Equals(value))
                {
                    BusinessIDField = value;
                    RaisePropertyChanged("BusinessID");
                }
            }
        }

        /// <summary>
        /// 收费编号
        /// </summary>
        [DataMember]
        public int TollDevID
        {
            get { return TollDevIDField; }
            set
            {
                if (!TollDevIDField.Equals(value))
                {
                    TollDevIDField = value;
                    RaisePropertyChanged("TollDevID");
                }
            }
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public String DeviceName
        {
            get { return DeviceNameField; }
            set
            {
                if (!object.ReferenceEquals(DeviceNameField, value))
                {
                    DeviceNameField = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return RemarkField; }
            set
            {
                if (!object.ReferenceEquals(RemarkField, value))
                {
                    RemarkField = value;
                    RaisePropertyChanged("Remark");
                }
            }
        }

        /// <summary>
        /// 通讯类型
        /// </summary>
        [DataMember]
        public int CommType
        {
            get { return CommTypeField; }
            set
            {
                if (!CommTypeField.Equals(value))
                {
                    CommTypeField = value;
                    RaisePropertyChanged("CommType");
                }
            }
        }

        /// <summary>
        /// 创建者id
        /// </summary>
        [DataMember]
        public int COperID
        {
            get { return COperIDField; }
            set
            {
                if (!COperIDField.Equals(value))
                {
                    COperIDField = value;
                    RaisePropertyChanged("COperID");
                }
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CDateTime
        {
            get { return CDateTimeField; }
            set
            {
                if (!CDateTimeField.Equals(value))
                {
                    CDateTimeField = value;
                    RaisePropertyChanged("CDateTime");
                }
            }
        }

        /// <summary>
        /// 修改id
        /// </summary>
        [DataMember]
        public int LMOperID
        {
            get { return LMOperIDField; }
            set
            {
                if (!LMOperIDField.Equals(value))
                {
                    LMOperIDField = value;
                    RaisePropertyChanged("LMOperID");
                }
            }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        public DateTime LMDateTime
        {
            get { return LMDateTimeField; }
            set
            {
                if (!LMDateTimeField.Equals(value))
                {
                    LMDateTimeField = value;
                    RaisePropertyChanged("LMDateTime");
                }
            }
        }

        /// <summary>
        /// 通道
        /// </summary>
        [DataMember]
        public string Channel
        {
            get { return ChannelField; }
            set
            {
                if (!object.ReferenceEquals(ChannelField, value))
                {
                    ChannelField = value;
                    RaisePropertyChanged("Channel");
                }
            }
        }

        /// <summary>
        /// 站点ID
        /// </summary>
        [DataMember]
        public int SiteID
        {
            get { return SiteIDField; }
            set
            {
                if (!SiteIDField.Equals(value))
                {
                    SiteIDField = value;
                    RaisePropertyChanged("SiteID");
                }
            }
        }

        /// <summary>
        /// 设备识别码
        /// </summary>
        [DataMember]
        public int DeviceID
        {
            get { return DeviceIDField; }
            set
            {
                if (!DeviceIDField.Equals(value))
                {
                    DeviceIDField = value;
                    RaisePropertyChanged("DeviceID");
                }
            }
        }

        /// <summary>
        /// 岗亭编号
        /// </summary>
        [DataMember]
        public string WorkStationNo
        {
            get { return WorkStationNoField; }
            set
            {
                if (!object.ReferenceEquals(WorkStationNoField, value))
                {
                    WorkStationNoField = value;
                    RaisePropertyChanged("WorkStationNo");
                }
            }
        }
    }
}
