/*
 * Holds the settings and status of one camera entry as a data contract that also serves as a sync
 * request through the two types it inherits. Every member except MonDeviceNo is a plain property
 * backed by its own field and marked DataMember, so it is serialized under its own property name.
 * MonDeviceNo is the one computed member: it reads ControllerNo and is not part of the contract.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized; members without the
    /// attribute, such as MonDeviceNo, are left out.
    /// </summary>
    [DataContract]
    public class VideoCtrlModel:ResultData,ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// No Name is given, so the serialized key is the property name itself, AutoID, unlike the
        /// lowercase keys set explicitly in CarOutPayDetailModel.
        /// </summary>
        [DataMember]
        public int AutoID
        {
            get { return _autoID; }
            set
            {
                _autoID = value;
            }
        }
        private int _autoID;

        [DataMember]
        public string FullName
        {
            get { return _fullName; }
            set
            {
                _fullName = value;
            }
        }
        private string _fullName;

        /// <summary>
        /// MonDeviceNo returns this value, so assigning ControllerNo also changes what MonDeviceNo
        /// reports.
        /// </summary>
        [DataMember]
        public string ControllerNo
        {
            get { return _controllerNo; }
            set
            {
                _controllerNo = value;
            }
        }
        private string _controllerNo;

        [DataMember]
        public string Vendor
        {
            get { return _vendor; }
            set
            {
                _vendor = value;
            }
        }
        private string _vendor;

        [DataMember]
        public string OtherID
        {
            get { return _otherID; }
            set
            {
                _otherID = value;
            }
        }
        private string _otherID;

        [DataMember]
        public string DeviceID
        {
            get { return _deviceID; }
            set
            {
                _deviceID = value;
            }
        }
        private string _deviceID;

        [DataMember]
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
            }
        }
        private string _address;

        [DataMember]
        public string Netmask
        {
            get { return _netmask; }
            set
            {
                _netmask = value;
            }
        }
        private string _netmask;

        [DataMember]
        public string Gateway
        {
            get { return _gateway; }
            set
            {
                _gateway = value;
            }
        }
        private string _gateway;

        /// <summary>
        /// Left at 0 when the value is never set or is absent from the serialized data.
        /// </summary>
        [DataMember]
        public int PortNo
        {
            get { return _portNo; }
            set
            {
                _portNo = value;
            }
        }
        private int _portNo;

        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                _location = value;
            }
        }
        private string _location;

        [DataMember]
        public string InstallAddress
        {
            get { return _installAddress; }
            set
            {
                _installAddress = value;
            }
        }
        private string _installAddress;

        /// <summary>
        /// Serialized like every other data member, so it appears in any output produced from this
        /// object.
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
            }
        }
        private string _password;

        /// <summary>
        /// Both this flag and IsBind are false when never set or absent from the data.
        /// </summary>
        [DataMember]
        public bool IsEnroll
        {
            get { return _isEnroll; }
            set
            {
                _isEnroll = value;
            }
        }
        private bool _isEnroll;

        [DataMember]
        public bool IsBind
        {
            get { return _isBind; }
            set
            {
                _isBind = value;
            }
        }
        private bool _isBind;

        [DataMember]
        public string SerialNo
        {
            get { return _serialNo; }
            set
            {
                _serialNo = value;
            }
        }
        private string _serialNo;

        [DataMember]
        public string Mac
        {
            get { return _mac; }
            set
            {
                _mac = value;
            }
        }
        private string _mac;

        [DataMember]
        public string OtherKey
        {
            get { return _otherKey; }
            set
            {
                _otherKey = value;
            }
        }
        private string _otherKey;

        [DataMember]
        public int IOFlag
        {
            get { return _iOFlag; }
            set
            {
                _iOFlag = value;
            }
        }
        private int _iOFlag;

        /// <summary>
        /// Declared virtual, so a derived type can supply the coordinate in another way; decimal
        /// keeps the digits exactly as given instead of rounding them as binary floating point
        /// would.
        /// </summary>
        [DataMember]
        public virtual decimal Longitude
        {
            get { return _longitude; }
            set
            {
                _longitude = value;
            }
        }
        private decimal _longitude;

        [DataMember]
        public virtual decimal Latitude
        {
            get { return _latitude; }
            set
            {
                _latitude = value;
            }
        }
        private decimal _latitude;

        [DataMember]
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
            }
        }
        private string _remark;

        /// <summary>
        /// This and the other nullable members stay null when absent, so callers must check
        /// HasValue before reading Value.
        /// </summary>
        [DataMember]
        public int? COperID
        {
            get { return _cOperID; }
            set
            {
                _cOperID = value;
            }
        }
        private int? _cOperID;

        [DataMember]
        public DateTime? CDateTime
        {
            get { return _cDateTime; }
            set
            {
                _cDateTime = value;
            }
        }
        private DateTime? _cDateTime;

        [DataMember]
        public int? LMOperID
        {
            get { return _lMOperID; }
            set
            {
                _lMOperID = value;
            }
        }
        private int? _lMOperID;

        [DataMember]
        public DateTime? LMDateTime
        {
            get { return _lMDateTime; }
            set
            {
                _lMDateTime = value;
            }
        }
        private DateTime? _lMDateTime;

        [DataMember]
        public DateTime? LRFaceDateTime
        {
            get { return _lRFaceDateTime; }
            set
            {
                _lRFaceDateTime = value;
            }
        }
        private DateTime? _lRFaceDateTime;

        [DataMember]
        public DateTime? LRIORecordDateTime
        {
            get { return _lRIORecordDateTime; }
            set
            {
                _lRIORecordDateTime = value;
            }
        }
        private DateTime? _lRIORecordDateTime;

        [DataMember]
        public DateTime? LDFaceDateTime
        {
            get { return _lDFaceDateTime; }
            set
            {
                _lDFaceDateTime = value;
            }
        }
        private DateTime? _lDFaceDateTime;

        /// <summary>
        /// Kept as a free string; nothing in this class restricts its values.
        /// </summary>
        [DataMember]
        public string ModuleType
        {
            get { return _moduleType; }
            set
            {
                _moduleType = value;
            }
        }
        private string _moduleType;
        /// <summary>
        /// 这个相机被对应到哪台监控机了
        /// </summary>
        public virtual string MonDeviceNo
        {
            // There is no setter, so this value changes only through ControllerNo; being virtual,
            // it can be mapped to another value in a derived type.
            get 
            {
                return ControllerNo;
            }
        }
    }
}
