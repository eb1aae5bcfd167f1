/*
 * Describes one video server or VS100 video controller: its network settings, credentials,
 * location, audit stamps, sync times for face and IO records, enrolled faces, elevator-call and QR
 * options, and the devices it is bound to. It derives from DeviceInfo but declares its own
 * ControllerNo, FullName, Vendor, Address, PortNo and SerialNo with separate backing fields. This
 * hides the base members rather than overriding them: a reference typed as DeviceInfo reads and
 * writes the base copies, while a reference typed as Pub_VideoCtrl uses these. UserName and
 * Password are likewise kept apart from the base LoginUserNo and LoginPassword.
 * ConditionPubVideoCtrl repeats the same pattern to make EnableQRCode nullable.
 */
using System;
using System.Collections.Generic;


namespace MELTERIA.Entity
{
    /// <summary>
    /// Module:服务端 Pub_VideoCtrl （视频服务器）
    /// </summary>
    [Serializable]
    public class Pub_VideoCtrl : DeviceInfo
    {
        #region  Common
        /// <summary>
        /// Runs the DeviceInfo constructor implicitly, so SerialHandle, LoginHandle and AlarmHandle
        /// start at -1 here as well.
        /// </summary>
        public Pub_VideoCtrl()
        { }

        /// <summary>
        /// 初始化，并指定模块类型
        /// </summary>
        /// <param name="moduleType">模块类型</param>
        public Pub_VideoCtrl(string moduleType)
        {
            // Sets the ModuleType declared in this class once the base constructor has run.
            // Everything else stays at its default.
            this.ModuleType = moduleType;
        }
        #endregion

        #region  BasicMethod

        #region  Model
        /// <summary>
        /// Setting ControllerNo to "A1" through a Pub_VideoCtrl variable fills _controllerno here.
        /// Reading ((DeviceInfo)obj).ControllerNo still returns the base field, which is null
        /// unless set separately.
        /// </summary>
        private string _controllerno;
        private string _vendor;
        private string _deviceid;
        private string _address;
        private string _netmask;
        private string _gateway;
        /// <summary>
        /// An int with no range check, so a value outside 0 to 65535 is stored as given.
        /// </summary>
        private int _portno;
        private string _location;
        private string _password;
        private string _userName;
        private bool _isenroll;
        private bool _isbind;
        private string _serialno;
        private string _remark;
        private int? _coperid;
        private DateTime? _cdatetime;
        private int? _lmoperid;
        private DateTime? _lmdatetime;
        private string _fullname;
        private string _mac;
        private string _otherkey;
        /// <summary>
        /// Nothing restricts this short to the values 0 to 3 listed on IOFlag.
        /// </summary>
        private short _ioflag;
        /// <summary>
        /// Longitude and Latitude are the only virtual members of the class, so a subclass can
        /// override how they are stored. Both default to 0.
        /// </summary>
        private decimal _longitude;
        private decimal _latitude;
        /// <summary>
        /// The three sync timestamps are null until a caller sets them.
        /// </summary>
        private DateTime? _lrfacedatetime;
        private DateTime? _lriorecorddatetime;
        private DateTime? _ldfacedatetime;
        private string _moduletype;
        /// <summary>
        /// Neither constructor creates this list, so FaceEnrolls is null until a list is assigned.
        /// </summary>
        private List<Pub_FaceEnroll> _faceenroll;//已登录的人员列表
        private bool _callelevafterpass;//人脸验证通过后呼梯
        private bool _enableqrcode;
        private int _vgroupid;
        private string _installAddress; // 安装位置
        private string _bindControllerNo; //VS100视频控制器绑定的门禁控制器序列号
        private string _bindSelectorNo; //VS100视频控制器绑定的群梯选层器序列号
        /// <summary>
        /// Holds an int code. The codes 1 to 4 are listed on ElevCtrlDeviceType, but nothing here
        /// rejects other values.
        /// </summary>
        private int _elevctrldevicetype;// 选层器类型
        private string _dns;

        /// <summary>
        /// 设备名称
        /// </summary>
        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        /// <summary>
        /// 控制器序列号
        /// </summary>
        public string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        /// <summary>
        /// 设备厂商类型
        /// </summary>
        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }
        /// <summary>
        /// 设备型号
        /// </summary>
        public string DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        /// <summary>
        /// IP地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            // Kept as a string with no address parsing. Netmask, Gateway and Dns are handled the
            // same way.
            set { _address = value; }
        }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Netmask
        {
            get { return _netmask; }
            set { _netmask = value; }
        }
        /// <summary>
        /// 网关
        /// </summary>
        public string Gateway
        {
            get { return _gateway; }
            set { _gateway = value; }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        public int PortNo
        {
            get { return _portno; }
            set { _portno = value; }
        }
        /// <summary>
        /// 设备位置
        /// </summary>
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }
        /// <summary>
        /// 登陆密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// 登陆用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// 布防状态
        /// </summary>
        public bool IsEnroll
        {
            // IsEnroll and IsBind are false in a new instance until set.
            get { return _isenroll; }
            set { _isenroll = value; }
        }
        /// <summary>
        /// 绑定状态
        /// </summary>
        public bool IsBind
        {
            get { return _isbind; }
            set { _isbind = value; }
        }// 是否绑定
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNo
        {
            get { return _serialno; }
            set { _serialno = value; }
        }

        /// <summary>
        /// A plain string with no format check.
        /// </summary>
        public string Mac
        {
            get { return _mac; }
            set { _mac = value; }
        }
        /// <summary>
        /// 对方系统主键ID
        /// </summary>
        public string OtherKey
        {
            get { return _otherkey; }
            set { _otherkey = value; }
        }
        /// <summary>
        /// 刷卡验证类型（0：未验证，1：进入，2：离开，3：通过）
        /// </summary>
        public short IOFlag
        {
            get { return _ioflag; }
            set { _ioflag = value; }
        }

        /// <summary>
        /// 经度
        /// </summary>
        public virtual decimal Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public virtual decimal Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public int? COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 最后修改人
        /// </summary>
        public int? LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 最后一次从视频服务器下载人脸记录的时间
        /// </summary>
        public DateTime? LRFaceDateTime
        {
            get { return _lrfacedatetime; }
            set { _lrfacedatetime = value; }
        }
        /// <summary>
        /// 最后一次从视频服务器下载IO记录的时间
        /// </summary>
        public DateTime? LRIORecordDateTime
        {
            get { return _lriorecorddatetime; }
            set { _lriorecorddatetime = value; }
        }
        /// <summary>
        /// 最后一次下载推送人脸数据的时间
        /// </summary>
        public DateTime? LDFaceDateTime
        {
            get { return _ldfacedatetime; }
            set { _ldfacedatetime = value; }
        }

        /// <summary>
        /// 模块类型，如果要做区分添加模块类型，例如：会议室视频服务器是：HY_MeetingRoomDevice
        /// </summary>
        public string ModuleType
        {
            // Only this class and its subclass carry ModuleType. DeviceInfo has none, so code
            // holding a DeviceInfo reference cannot read it without a cast.
            get { return _moduletype; }
            set { _moduletype = value; }
        }

        /// <summary>
        /// 已登录的人脸列表
        /// </summary>
        public List<Pub_FaceEnroll> FaceEnrolls
        {
            // The getter returns the stored list reference, so changes made through it affect this
            // object.
            get { return _faceenroll; }
            set { _faceenroll = value; }
        }

        /// <summary>
        /// 人脸验证通过后呼梯
        /// </summary>
        public bool CallElevAfterPass
        {
            get { return _callelevafterpass; }
            set { _callelevafterpass = value; }
        }
        /// <summary>
        /// 是否启用二维码扫描
        /// </summary>
        public bool EnableQRCode
        {
            get { return _enableqrcode; }
            set { _enableqrcode = value; }
        }

        /// <summary>
        /// 视频服务器所在分组ID
        /// </summary>
        public int VGroupID
        {
            get { return _vgroupid; }
            set { _vgroupid = value; }
        }
        /// <summary>
        /// 视频服务器或VS100视频控制器安装位置
        /// </summary>
        public string InstallAddress
        {
            get { return _installAddress; }
            set { _installAddress = value; }
        }
        /// <summary>
        /// VS100视频控制器绑定的门禁控制器
        /// </summary>
        public string BindControllerNo
        {
            get { return _bindControllerNo; }
            set { _bindControllerNo = value; }
        }
        /// <summary>
        /// VS100视频控制器绑定的群梯选层器
        /// </summary>
        public string BindSelectorNo
        {
            get { return _bindSelectorNo; }
            set { _bindSelectorNo = value; }
        }
        /// <summary>
        /// VS100视频控制器绑定的选层器类型 1=群梯选层器 2=东大综合控制器 3.VDC900S 4.VS100
        /// </summary>
        public int ElevCtrlDeviceType
        {
            get { return _elevctrldevicetype; }
            set { _elevctrldevicetype = value; }
        }

        //DNS
        public string Dns
        {
            get { return _dns; }
            set { _dns = value; }
        }
        #endregion
        #endregion
    }



    /// <summary>
    /// Module:服务端 ConditionPubVideoCtrl 
    /// </summary>
    [Serializable]
    public class ConditionPubVideoCtrl : Pub_VideoCtrl
    {
        /// <summary>
        /// Separate nullable storage lets an instance leave the QR option as null, which the base
        /// bool field cannot express.
        /// </summary>
        private bool? _enableqrcode;

        /// <summary>
        /// 是否启用二维码扫描
        /// </summary>
        public bool? EnableQRCode
        {
            get { return _enableqrcode; }
            set { _enableqrcode = value; }
        }


        /// <summary>
        /// Leaves _enableqrcode null while the hidden base EnableQRCode stays false. Reading
        /// through a Pub_VideoCtrl reference therefore gives false, and reading through this type
        /// gives null.
        /// </summary>
        public ConditionPubVideoCtrl()
        {
        }
    }
}
