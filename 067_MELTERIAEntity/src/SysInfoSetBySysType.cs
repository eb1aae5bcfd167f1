/*
 * Carries the system-wide settings as one mutable object. Each instance property reads and writes
 * its own private field without validation. A static property can hold one instance that other
 * code reads back as the shared current settings. Most settings, including switches, counts,
 * lengths and limits, are kept as strings, so consumers must parse or compare the text, and an
 * unset string is null. The few typed values are ints for QR code timing and the mail port, floats
 * for temperatures and a nullable bool for mail SSL. These start at 0, 0.0 or null, and the
 * constructor does no work.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 系统设置 
    /// </summary>
    [Serializable]
    public class SysInfoSetBySysType
    {
        #region 静态
        /// <summary>
        /// This static field belongs to the type, not to any instance. Serializing an instance does
        /// not carry it, and it stays null until some caller assigns it. The getter returns the
        /// same reference each time, so changes made through it are seen by every reader. The class
        /// has no locking around assigning or reading it.
        /// </summary>
        private static SysInfoSetBySysType _sysInfoSet;
        /// <summary>
        /// 静态系统
        /// </summary>
        public static SysInfoSetBySysType SysInfoSet { get => _sysInfoSet; set => _sysInfoSet = value; }
        #endregion
        #region Model
        private string _companyname;
        private string _customercode;
        /// <summary>
        /// The int starts at 0. This day count and the seconds value in the field at 88 are
        /// independent fields in different units, and nothing here converts one into the other. For
        /// example, 30 days and 60 seconds are stored side by side unchanged.
        /// </summary>
        private int _qrcodemonthexpiredays;
        /// <summary>
        /// Kept as text. Per the property comment, "1" enables and "0" disables, so consumers
        /// compare strings. A null value, which is the default, matches neither, and neither does "
        /// 1" with a leading space.
        /// </summary>
        private string _enableqrcodemonth;
        private string _allowloginwithunandpw;
        private string _keepcardidinqrcode;
        private int _qrcodemontheffectiveseconds;
        /// <summary>
        /// These length settings are strings rather than numbers, so a consumer must parse them. A
        /// null or empty value gives no usable length until it is handled there. For example, "8"
        /// only becomes the number 8 after parsing.
        /// </summary>
        private string _cardidlen;
        private string _idcardlen;
        private string _rfidcardlen;
        private string _numnolen;
        private string _lsector;
        private string _softsetcard;
        private string _icasid;
        private string _psector1;
        private string _accesscardtype;
        /// <summary>
        /// AccessCardReverse and FaceCardReverse (field at 160) carry the same description but are
        /// separate fields. Setting one leaves the other unchanged, so code that reads the wrong
        /// property gets an unrelated value.
        /// </summary>
        private string _accesscardreverse;
        private string _enableprompt4illegalopen;
        private string _enablenorightwarn;
        private string _enablefacestudentattendance;
        /// <summary>
        /// The forwarding switch and the default address at 103 are independent strings. The
        /// address is plain text with no format check, so any string, including null or empty, is
        /// accepted as given.
        /// </summary>
        private string _enable16ctrlcrossweb;
        private string _ctrldefaultiptwo;
        private string _enablecardholderasvisitor;
        private string _asector1;
        private string _asector2;
        private string _gatecardtype;
        private string _gsector1;
        private string _gsector2;
        /// <summary>
        /// Its property comment uses a Y/N convention, unlike the 1/0 switches elsewhere in the
        /// class. Under plain string comparison, a check for "1" against this field does not match
        /// "Y".
        /// </summary>
        private string _genablefingerctrl;
        private string _tollpsw;
        private string _bsserver;
        /// <summary>
        /// Server and file server addresses are stored as given. The Y/N switch at 114 is a
        /// separate field, so setting it does not require this address to be set, and the address
        /// is kept whatever the switch holds.
        /// </summary>
        private string _fileserver;
        private string _getpicbyfileserver;
        private string _cardforegift;
        private string _serversoftsetcard;
        private string _servertollpsw;
        private string _controllerlanguage;
        private string _csector;
        private string _elevcardtype;
        private string _currencyunit;
        private string _esector;
        private string _elevhasqrcode;
        private string _elevenablehxjl;
        /// <summary>
        /// The ElevEnableDalretorQrcode property reads and writes this field, and the two names
        /// differ. Under formatter-based serialization, the field name is the one stored, so
        /// renaming either the field or the property has different effects.
        /// </summary>
        private string _elevenablebaoliqrcode;
        private string _enabletemperaturecheck;
        /// <summary>
        /// The EnableHkFaceheck property reads and writes this field. Only the field name matters
        /// for formatter-based serialization.
        /// </summary>
        private string _enablehkfacecheck;
        /// <summary>
        /// Both temperature bounds are floats that start at 0 and are stored exactly as given. This
        /// class does not check the order between the minimum and the maximum, so that is left to
        /// the code that reads them.
        /// </summary>
        private float _mintemperature;
        private float _maxtemperature;
        private string _temperaturephotopath;
        private string _temperaturerecordexpireday;
        private string _examineallowusecount;
        private string _examineallowregisteredagain;
        private string _enableentrancepersontype;
        private string _issuccesswhenonesuccess;
        private string _asyncfaceinguestregisterinterface;
        private string _defaultvisiteduser;
        /// <summary>
        /// Both idle timeouts here and at 139 are minute counts kept as text. Per their comments, a
        /// value above 0 turns the feature on. A caller therefore parses the string first: "15"
        /// gives 15 minutes, while "0", null or empty have to be treated as off by that caller.
        /// </summary>
        private string _autosleeptimeonnooperator;
        private string _autoexitsysnooperate;
        private string _emailserver;
        /// <summary>
        /// The nullable bool has three states. Null means never set and is distinct from an
        /// explicit false, so code that opens a mail connection must decide how to treat null.
        /// </summary>
        private System.Nullable<bool> _emailenablessl;
        /// <summary>
        /// The port is an int that starts at 0 until assigned. The setter stores any int, with no
        /// range check.
        /// </summary>
        private int _emailserverport;
        private string _emailaccount;
        /// <summary>
        /// The mail authorization code is a plain string like the other fields. Because
        /// [Serializable] captures every instance field, it is part of any formatter-serialized
        /// copy of this object.
        /// </summary>
        private string _emailauthorizecode;
        private string _emaildisplayname;
        private string _emailaccountaddress;
        /// <summary>
        /// Per its comment, "0" and "1" select two storage modes, and the value is kept as text.
        /// Any other string, or null, is stored unchanged, and how it is handled is up to the
        /// reader.
        /// </summary>
        private string _facectrlphotopath;
        /// <summary>
        /// Identity type codes are kept as a string. Under string comparison "1" and "01" are
        /// different values, and null is different from the stated default "0", unless the consumer
        /// parses them to numbers.
        /// </summary>
        private string _usepreparedidentitytype;
        private string _isdesensitized;
        private string _delfacephotoonguestlogout;
        private string _parkchargeseparatedisplay;
        private string _multigrant;
        /// <summary>
        /// The offline-visitor clear switch and its time at 154 are separate strings. This class
        /// enforces no time format, so whatever text is assigned is returned unchanged.
        /// </summary>
        private string _fctrlclearvister;
        private string _fctrlclearvistertime;
        private string _vctrlnoface;
        private string _vfacevalid;
        /// <summary>
        /// The data clearing switch and the retention day count at 158 are independent text values.
        /// A day count such as "30" only becomes 30 after a consumer parses it, and nothing here
        /// ties the count to the switch.
        /// </summary>
        private string _autocleardata;
        private string _autocleardataday;
        private string _enableaddfacetip;
        private string _facecardreverse;
        private string _lossdownloadacss;
        /// <summary>
        /// The strong password master switch and each sub-option from 163 to 169 are separate
        /// string fields. Nothing in this class links the sub-options to the master switch, so each
        /// keeps its stored value whether or not the switch is on.
        /// </summary>
        private string _enablestrongpsw;
        private string _includeuppercaseinpsw;
        private string _includelowercaseinpsw;
        private string _includenumberinpsw;
        private string _includespeccharinpsw;
        private string _disableserialnumberinpsw;
        private string _disablednormalpswinpsw;
        /// <summary>
        /// The minimum password length is text rather than an int, so a consumer must parse it. For
        /// example, "8" only becomes 8 after parsing, and null or empty give no length until
        /// handled there.
        /// </summary>
        private string _minpswlength;
        /// <summary>
        /// The switch for encrypted transfer is stored as text. The sign key at 171 is a separate
        /// plain string that is kept whatever the switch holds, and it is serialized along with the
        /// other fields.
        /// </summary>
        private string _enableciphertext;
        private string _signkey;
        /// <summary>
        /// The Sso fields are declared with the rest, but their properties sit in the Sso region
        /// below. The switch at 176 is an independent text value, so the address, app id and app
        /// secret are stored and serialized whether or not Sso is enabled.
        /// </summary>
        private string _ssoplatformtype;
        private string _ssoaddress;
        private string _ssoappid;
        private string _ssoappsecret;
        private string _ssoenabled;
        /// <summary>
        /// 公司名称: 
        /// </summary>
        public string CompanyName { get => _companyname; set => _companyname = value; }
        /// <summary>
        /// 客户编号: 
        /// </summary>
        public string CustomerCode { get => _customercode; set => _customercode = value; }
        /// <summary>
        /// 二维码有效天数: 
        /// </summary>
        public int QRCodeMonthExpireDays { get => _qrcodemonthexpiredays; set => _qrcodemonthexpiredays = value; }
        /// <summary>
        /// 启用二维码开关：(1:启用 0：禁用)
        /// </summary>
        public string EnableQRCodeMonth { get => _enableqrcodemonth; set => _enableqrcodemonth = value; }
        /// <summary>
        /// 允许用户名密码登录：(1:允许 0：不允许)
        /// </summary>
        public string AllowLoginWithUnAndPw { get => _allowloginwithunandpw; set => _allowloginwithunandpw = value; }
        /// <summary>
        /// 是否保存卡号：(1:保存 0：不保存)
        /// </summary>
        public string KeepCardIDInQRCode { get => _keepcardidinqrcode; set => _keepcardidinqrcode = value; }
        /// <summary>
        /// 二维码有效时间: 
        /// </summary>
        public int QRCodeMonthEffectiveSeconds { get => _qrcodemontheffectiveseconds; set => _qrcodemontheffectiveseconds = value; }
        /// <summary>
        /// 启用的卡号长度
        /// </summary>
        public string CardIDLen { get => _cardidlen; set => _cardidlen = value; }
        /// <summary>
        /// 身份证的指定号长取值范围 20
        /// </summary>
        public string IDCardLen { get => _idcardlen; set => _idcardlen = value; }
        /// <summary>
        /// 启用的RF卡长度
        /// </summary>
        public string RFIDCardLen { get => _rfidcardlen; set => _rfidcardlen = value; }
        /// <summary>
        /// 启用的工牌卡号长度
        /// </summary>
        public string NumNoLen { get => _numnolen; set => _numnolen = value; }
        /// <summary>
        /// 名单卡gLSector编号
        /// </summary>
        public string LSector { get => _lsector; set => _lsector = value; }
        /// <summary>
        /// 软件制卡
        /// </summary>
        public string SoftSetCard { get => _softsetcard; set => _softsetcard = value; }
        /// <summary>
        /// 软件制作考勤卡 考勤卡使用考勤机ID（ICASID 编号）
        /// </summary>
        public string ICASID { get => _icasid; set => _icasid = value; }
        /// <summary>
        /// 工牌卡对应的扇区
        /// </summary>
        public string PSector1 { get => _psector1; set => _psector1 = value; }
        /// <summary>
        /// 发卡方式
        /// </summary>
        public string AccessCardType { get => _accesscardtype; set => _accesscardtype = value; }
        /// <summary>
        /// 发卡机出卡面
        /// </summary>
        public string AccessCardReverse { get => _accesscardreverse; set => _accesscardreverse = value; }
        /// <summary>
        /// 启用反潜回提醒的设备
        /// </summary>
        public string EnablePrompt4IllegalOpen { get => _enableprompt4illegalopen; set => _enableprompt4illegalopen = value; }
        /// <summary>
        /// 启用无权门提醒的设备
        /// </summary>
        public string EnableNoRightWarn { get => _enablenorightwarn; set => _enablenorightwarn = value; }
        /// <summary>
        /// 启用AB/DC人脸考勤的设备
        /// </summary>
        public string EnableFaceStudentAttendance { get => _enablefacestudentattendance; set => _enablefacestudentattendance = value; }
        /// <summary>
        /// 启用16门控制器转发
        /// </summary>
        public string Enable16CtrlCrossWeb { get => _enable16ctrlcrossweb; set => _enable16ctrlcrossweb = value; }
        /// <summary>
        /// 16门控制器默认IP
        /// </summary>
        public string CtrlDefaultIpTwo { get => _ctrldefaultiptwo; set => _ctrldefaultiptwo = value; }
        /// <summary>
        /// 启动持卡人做访客
        /// </summary>
        public string EnableCardholderAsVisitor { get => _enablecardholderasvisitor; set => _enablecardholderasvisitor = value; }
        /// <summary>
        /// 门禁工牌卡操作的扇区
        /// </summary>
        public string ASector1 { get => _asector1; set => _asector1 = value; }
        /// <summary>
        /// LZ卡特定编号
        /// </summary>
        public string ASector2 { get => _asector2; set => _asector2 = value; }
        /// <summary>
        /// 通道卡类型
        /// </summary>
        public string GateCardType { get => _gatecardtype; set => _gatecardtype = value; }
        /// <summary>
        /// 通道卡gSector编号
        /// </summary>
        public string GSector1 { get => _gsector1; set => _gsector1 = value; }
        /// <summary>
        /// 通道卡使用LZ卡特定编号
        /// </summary>
        public string GSector2 { get => _gsector2; set => _gsector2 = value; }
        /// <summary>
        /// 启动指纹（Y/N）
        /// </summary>
        public string GEnableFingerCtrl { get => _genablefingerctrl; set => _genablefingerctrl = value; }
        /// <summary>
        /// gTollPsw编号
        /// </summary>
        public string TollPsw { get => _tollpsw; set => _tollpsw = value; }
        /// <summary>
        /// 系统服务器地址
        /// </summary>
        public string BSServer { get => _bsserver; set => _bsserver = value; }
        /// <summary>
        /// 文件服务器地址
        /// </summary>
        public string FileServer { get => _fileserver; set => _fileserver = value; }
        /// <summary>
        /// 通过文件服务器获取提取图片:（Y/N）
        /// </summary>
        public string GetPicByFileServer { get => _getpicbyfileserver; set => _getpicbyfileserver = value; }
        /// <summary>
        /// 押金卡
        /// </summary>
        public string CardForegift { get => _cardforegift; set => _cardforegift = value; }
        /// <summary>
        /// 服务器软件制卡
        /// </summary>
        public string ServerSoftSetCard { get => _serversoftsetcard; set => _serversoftsetcard = value; }
        /// <summary>
        /// 服务器TollPsw编号
        /// </summary>
        public string ServerTollPsw { get => _servertollpsw; set => _servertollpsw = value; }
        /// <summary>
        /// 语言
        /// </summary>
        public string ControllerLanguage { get => _controllerlanguage; set => _controllerlanguage = value; }
        /// <summary>
        /// CSector
        /// </summary>
        public string CSector { get => _csector; set => _csector = value; }
        /// <summary>
        /// 电梯卡类型
        /// </summary>
        public string ElevCardType { get => _elevcardtype; set => _elevcardtype = value; }
        /// <summary>
        /// 货币单位
        /// </summary>
        public string CurrencyUnit { get => _currencyunit; set => _currencyunit = value; }
        /// <summary>
        /// ESector
        /// </summary>
        public string ESector { get => _esector; set => _esector = value; }
        /// <summary>
        /// 梯控使用扫码 验证二维码
        /// </summary>
        public string ElevHasQrCode { get => _elevhasqrcode; set => _elevhasqrcode = value; }
        /// <summary>
        /// 梯控扫码 启动后需要输入验证码
        /// </summary>
        public string ElevEnableHxjl { get => _elevenablehxjl; set => _elevenablehxjl = value; }
        /// <summary>
        /// 梯控启用楼层限制
        /// </summary>
        public string ElevEnableDalretorQrcode { get => _elevenablebaoliqrcode; set => _elevenablebaoliqrcode = value; }
        /// <summary>
        /// 体温检测
        /// </summary>
        public string EnableTemperatureCheck { get => _enabletemperaturecheck; set => _enabletemperaturecheck = value; }
        /// <summary>
        /// 发卡机启动人脸比对
        /// </summary>
        public string EnableHkFaceheck { get => _enablehkfacecheck; set => _enablehkfacecheck = value; }
        /// <summary>
        /// 最低温度
        /// </summary>
        public float MinTemperature { get => _mintemperature; set => _mintemperature = value; }
        /// <summary>
        /// 最高温度
        /// </summary>
        public float MaxTemperature { get => _maxtemperature; set => _maxtemperature = value; }
        /// <summary>
        /// 启动保存发卡机照片
        /// </summary>
        public string TemperaturePhotoPath { get => _temperaturephotopath; set => _temperaturephotopath = value; }
        /// <summary>
        /// 保存发卡机照片天数
        /// </summary>
        public string TemperatureRecordExpireDay { get => _temperaturerecordexpireday; set => _temperaturerecordexpireday = value; }
        /// <summary>
        /// ExamineAllowUseCount
        /// </summary>
        public string ExamineAllowUseCount { get => _examineallowusecount; set => _examineallowusecount = value; }
        /// <summary>
        /// ExamineAllowRegisteredAgain
        /// </summary>
        public string ExamineAllowRegisteredAgain { get => _examineallowregisteredagain; set => _examineallowregisteredagain = value; }
        /// <summary>
        /// 启用出入口人员类型
        /// </summary>
        public string EnableEntrancePersonType { get => _enableentrancepersontype; set => _enableentrancepersontype = value; }
        /// <summary>
        /// 体温和比对设备都成功时开通
        /// </summary>
        public string IsSuccessWhenOneSuccess { get => _issuccesswhenonesuccess; set => _issuccesswhenonesuccess = value; }
        /// <summary>
        /// 是否启用异步访客面纹登记接口
        /// </summary>
        public string AsyncFaceInGuestRegisterInterface { get => _asyncfaceinguestregisterinterface; set => _asyncfaceinguestregisterinterface = value; }
        /// <summary>
        /// 访客默认被访对象
        /// </summary>
        public string DefaultVisitedUser { get => _defaultvisiteduser; set => _defaultvisiteduser = value; }
        /// <summary>
        /// 系统无操作自动休眠(单位：分钟 大于0启用)
        /// </summary>
        public string AutoSleepTimeOnNoOperator { get => _autosleeptimeonnooperator; set => _autosleeptimeonnooperator = value; }
        /// <summary>
        /// 自动退出 系统超过时间无操作 自动退出(单位：分钟 大于0启用)
        /// </summary>
        public string AutoExitSysNoOperate { get => _autoexitsysnooperate; set => _autoexitsysnooperate = value; }
        /// <summary>
        /// EmailServer
        /// </summary>
        public string EmailServer { get => _emailserver; set => _emailserver = value; }
        /// <summary>
        /// EmailEnableSSL
        /// </summary>
        public System.Nullable<bool> EmailEnableSSL { get => _emailenablessl; set => _emailenablessl = value; }
        /// <summary>
        /// EmailServerPort
        /// </summary>
        public int EmailServerPort { get => _emailserverport; set => _emailserverport = value; }
        /// <summary>
        /// EmailAccount
        /// </summary>
        public string EmailAccount { get => _emailaccount; set => _emailaccount = value; }
        /// <summary>
        /// EmailAuthorizeCode
        /// </summary>
        public string EmailAuthorizeCode { get => _emailauthorizecode; set => _emailauthorizecode = value; }
        /// <summary>
        /// EmailDisplayName
        /// </summary>
        public string EmailDisplayName { get => _emaildisplayname; set => _emaildisplayname = value; }
        /// <summary>
        /// EmailAccountAddress
        /// </summary>
        public string EmailAccountAddress { get => _emailaccountaddress; set => _emailaccountaddress = value; }
        /// <summary>
        /// 人脸控制器照片保存路径 0-只保存路径，1-保存路径和数据库
        /// </summary>
        public string FaceCtrlPhotoPath { get => _facectrlphotopath; set => _facectrlphotopath = value; }
        /// <summary>
        /// 发卡模式，带身份证类型（默认0;1身份证;2港澳通行证;3台湾通行证)
        /// </summary>
        public string UsePreparedIdentityType { get => _usepreparedidentitytype; set => _usepreparedidentitytype = value; }
        /// <summary>
        /// 个人信息是否脱敏显示
        /// </summary>
        public string IsDesensitized { get => _isdesensitized; set => _isdesensitized = value; }
        /// <summary>
        /// 访客退卡时删除访客图片
        /// </summary>
        public string DelFacePhotoOnGuestLogout { get => _delfacephotoonguestlogout; set => _delfacephotoonguestlogout = value; }
        /// <summary>
        /// 停车场收费单独展示
        /// </summary>
        public string ParkChargeSeparateDisplay { get => _parkchargeseparatedisplay; set => _parkchargeseparatedisplay = value; }
        /// <summary>
        /// 多组授权 支持多组授权 则不需要控制器（系统参数)
        /// </summary>
        public string MultiGrant { get => _multigrant; set => _multigrant = value; }
        /// <summary>
        /// 门禁 自动清离线访客
        /// </summary>
        public string FCtrlClearVister { get => _fctrlclearvister; set => _fctrlclearvister = value; }
        /// <summary>
        /// 门禁 自动清离线访客时间
        /// </summary>
        public string FCtrlClearVisterTime { get => _fctrlclearvistertime; set => _fctrlclearvistertime = value; }
        /// <summary>
        /// 视频控制器没有人脸信息时 是否允许一卡通可用
        /// </summary>
        public string VCtrlNoFace { get => _vctrlnoface; set => _vctrlnoface = value; }
        /// <summary>
        /// 视频认证通过默认视为注册成功 不需要用闸机注册
        /// </summary>
        public string VFaceValid { get => _vfacevalid; set => _vfacevalid = value; }
        /// <summary>
        /// 自动清数据 系统参数设置
        /// </summary>
        public string AutoClearData { get => _autocleardata; set => _autocleardata = value; }
        /// <summary>
        /// 保存数据天数 系统参数
        /// </summary>
        public string AutoClearDataDay { get => _autocleardataday; set => _autocleardataday = value; }
        /// <summary>
        /// 没有人脸是否提示 系统参数 启用人脸库 提示消息
        /// </summary>
        public string EnableAddFaceTip { get => _enableaddfacetip; set => _enableaddfacetip = value; }
        /// <summary>
        /// 发卡机出卡面
        /// </summary>
        public string FaceCardReverse { get => _facecardreverse; set => _facecardreverse = value; }
        /// <summary>
        /// 挂失时是否下载门禁权限
        /// </summary>
        public string LossDownloadAcss { get => _lossdownloadacss; set => _lossdownloadacss = value; }
        /// <summary>
        /// 是否开启强密码
        /// </summary>
        public string EnableStrongPsw { get => _enablestrongpsw; set => _enablestrongpsw = value; }
        /// <summary>
        /// 强密码选项 要求必须包含大写字母
        /// </summary>
        public string IncludeUpperCaseInPsw { get => _includeuppercaseinpsw; set => _includeuppercaseinpsw = value; }
        /// <summary>
        /// 强密码选项 要求必须包含小写字母
        /// </summary>
        public string IncludeLowerCaseInPsw { get => _includelowercaseinpsw; set => _includelowercaseinpsw = value; }
        /// <summary>
        /// 强密码选项 要求必须包含数字
        /// </summary>
        public string IncludeNumberInPsw { get => _includenumberinpsw; set => _includenumberinpsw = value; }
        /// <summary>
        /// 强密码选项 要求必须包含特殊字符
        /// </summary>
        public string IncludeSpecCharInPsw { get => _includespeccharinpsw; set => _includespeccharinpsw = value; }
        /// <summary>
        /// 强密码选项 禁止连续数字
        /// </summary>
        public string DisableSerialNumberInPsw { get => _disableserialnumberinpsw; set => _disableserialnumberinpsw = value; }
        /// <summary>
        /// 强密码选项 禁止弱密码
        /// </summary>
        public string DisabledNormalPswInPsw { get => _disablednormalpswinpsw; set => _disablednormalpswinpsw = value; }
        /// <summary>
        /// 强密码选项 最小密码长度
        /// </summary>
        public string MinPswLength { get => _minpswlength; set => _minpswlength = value; }
        /// <summary>
        /// 是否开启加密数据传输
        /// </summary>
        public string EnableCipherText { get => _enableciphertext; set => _enableciphertext = value; }
        /// <summary>
        /// 签名密钥
        /// </summary>
        public string SignKey { get => _signkey; set => _signkey = value; }

        #region Sso系统设置参数
        /// <summary>
        /// 第三方平台配置
        /// </summary>
        public string SsoPlatformType { get => _ssoplatformtype; set => _ssoplatformtype = value; }
        /// <summary>
        /// sso认证地址
        /// </summary>
        public string SsoAddress { get => _ssoaddress; set => _ssoaddress = value; }
        /// <summary>
        /// sso     appid
        /// </summary>
        public string SsoAppID { get => _ssoappid; set => _ssoappid = value; }
        /// <summary>
        /// sso AppSecret
        /// </summary>
        public string SsoAppSecret { get => _ssoappsecret; set => _ssoappsecret = value; }
        /// <summary>
        /// 是否开启Sso
        /// </summary>
        public string SsoEnabled { get => _ssoenabled; set => _ssoenabled = value; }
        #endregion

        #endregion Model
        /// <summary>
        /// Leaves every instance field at its type default: strings are null, ints and floats are
        /// 0, and the nullable bool is null. The static shared instance is not touched here.
        /// </summary>
        public SysInfoSetBySysType()
        { }
    }
}
