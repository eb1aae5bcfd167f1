/*
 * Holds the access-control system settings as one mutable object: alarm and record-push switches,
 * fingerprint, face, camera and QR-code options, and health-code release and alarm values. It also
 * has public fields for a warning signal, the remote port, the system type, a camera path and the
 * CAN baud rate. Every property reads and writes its own backing field directly, with no
 * validation, conversion or change notification, so a caller reads back exactly what was last set.
 * Nothing here links one setting to another, so any dependency between values has to be kept by
 * the code that fills or reads the object.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class Acss_SysParam
    {
        //告警参数
        //是否允许控制悬挂起事件允许报警控制
        private bool allowCardReapeatInData = false;
        //是否允许报警记录写入数据库
        private bool pushIODataRecord = false;

        //是否允许控制悬挂起事件允许报警控制
        private bool allowCardReapeatOutData = false;
        //是否允许报警记录写入数据库
        private bool pushOutDataRecord = false;
        //启用指纹机相关功能
        private bool enableFingerCtrl;
        /// <summary>
        /// 允许远端下载人脸照片 0 不允许 ，1 通门类控制器使用 2 读头类
        /// </summary>
        private int allowDownFace;
        /// <summary>
        /// 二维码允许从右往左读
        /// </summary>
        private bool reverseReadCard;
        /// <summary>
        /// 扫二维码读取卡号后请求控制器开门
        /// </summary>
        private bool setQrCodeOpenDoor;
        /// <summary>
        /// 远程开门抓拍人脸 
        /// </summary>
        private bool snapFaceOnRemoteOpen;
        /// <summary>
        /// 传输密钥
        /// </summary>
        private string blueSecret = null;
        /// <summary>
        /// 添加卡人脸时发送下载命令
        /// </summary>
        private bool faceAddDownloadCtrl;
        /// <summary>
        /// 启用IBMS系统对接
        /// </summary>
        private bool enableIBMS;

        /// <summary>
        /// 启用只告警非正常图片
        /// </summary>
        private bool noNormal;
        /// <summary>
        /// 启用远程人脸相机
        /// </summary>
        private bool enableFaceCamera;
        //是否检查健康
        private bool enableCheckHealth = false;

        //来源
        private int healthType = 0;
        //绿色放行值
        private int greenReleaseSet = 0;

        //黄色放行值
        private int yellowReleaseSet = 0;

        //红色放行值
        private int redReleaseSet = 0;

        //绿色报警值
        private int greenHealthCodeAlarmSet = 0;

        //黄色报警值
        private int yellowHealthCodeAlarmSet = 0;

        //红色报警值
        private int redHealthCodeAlarmSet = 0;
        /// <summary>
        /// 授权码刷新时间
        /// </summary>
        private int refreshQRCodeInterval;
        /// <summary>
        /// 授权码来源
        /// 0：随机数生成
        /// 1：文本文件读取
        /// </summary>
        private int qrCodeSource;
        /// <summary>
        /// 文本文件路径
        /// </summary>
        private string qrCodePath;

        //人员刷卡时开启闪灯
        private bool enableShowLightByUserFaceRecognition;
        //访客刷卡时开启闪灯
        private bool enableShowLightByGuestFaceRecognition;
        /// <summary>
        /// 持卡人按访客规则通行
        /// </summary>
        private bool enableCardholderAsVisitor;


        /// <summary>
        /// 警示信号
        /// </summary>
        public string MenaceSignal = string.Empty;


        /// <summary>
        /// 远程协议通信端口
        /// </summary>
        public int RemotePort = 4567;


        /// <summary>
        /// 系统类型，AccessPlatform或者是平台主控AccessEight数`
        /// </summary>
        public string SysType = "Access";

        /// <summary>
        /// 摄像机厂商型号，海信Hikvision,大华Dahua
        /// </summary>
        public string CameraPath = "";

        /// <summary>
        /// CAN波特率设置
        /// </summary>
        public int CANBaudRate = 0;

        /// <summary>
        /// The body is empty, so a new instance carries only the field initializers and type
        /// defaults: every bool is false and every int is 0 except RemotePort at 4567. SysType is
        /// "Access", MenaceSignal and CameraPath are empty, and BlueSecret and QRCodePath are null.
        /// </summary>
        public Acss_SysParam()
        {

        }

        /// <summary>
        /// 是否允许卡悬挂事件不报警
        /// </summary>
        public bool AllowCardReapeatInData
        {
            // The in and out repeat flags and the two push flags are four separate fields, so
            // setting one never changes another.
            get { return allowCardReapeatInData; }
            set { allowCardReapeatInData = value; }
        }
        /// <summary>
        /// 是否允许报警记录写入数据库
        /// </summary>
        public bool PushIODataRecord
        {
            get { return pushIODataRecord; }
            set { pushIODataRecord = value; }
        }

        /// <summary>
        /// 是否允许控制悬挂起事件允许报警控制
        /// </summary>
        public bool AllowCardReapeatOutData
        {
            get { return allowCardReapeatOutData; }
            set { allowCardReapeatOutData = value; }
        }
        /// <summary>
        /// 是否允许报警记录写入数据库
        /// </summary>
        public bool PushOutDataRecord
        {
            get { return pushOutDataRecord; }
            set { pushOutDataRecord = value; }
        }
        /// <summary>
        /// 启用指纹机相关功能
        /// </summary>
        public bool EnableFingerCtrl
        {
            // Defaults to false because the constructor never sets it.
            get { return enableFingerCtrl; }
            set { enableFingerCtrl = value; }
        }
        /// <summary>
        /// 允许远端下载人脸照片 0 不允许 ，1 通门类控制器使用 2 读头类
        /// </summary>
        public int AllowDownFace
        {
            // Any int is stored as given; nothing here rejects values outside 0, 1 and 2, so range
            // checks rest with the caller.
            get { return allowDownFace; }
            set { allowDownFace = value; }
        }
        /// <summary>
        /// 二维码允许从右往左读
        /// </summary>
        public bool ReverseReadCard
        {
            get { return reverseReadCard; }
            set { reverseReadCard = value; }
        }
        /// <summary>
        /// 扫二维码读取卡号后请求控制器开门
        /// </summary>
        public bool SetQrCodeOpenDoor
        {
            // Independent of ReverseReadCard, because each QR option is its own field.
            get { return setQrCodeOpenDoor; }
            set { setQrCodeOpenDoor = value; }
        }
        /// <summary>
        /// 远程开门抓拍人脸 
        /// </summary>
        public bool SnapFaceOnRemoteOpen
        {
            get { return snapFaceOnRemoteOpen; }
            set { snapFaceOnRemoteOpen = value; }
        }
        /// <summary>
        /// 传输密钥
        /// </summary>
        public string BlueSecret
        {
            // Starts as null rather than empty, so readers must handle null until a value is
            // assigned.
            get { return blueSecret; }
            set { blueSecret = value; }
        }
        /// <summary>
        /// 添加卡人脸时发送下载命令
        /// </summary>
        public bool FaceAddDownloadCtrl
        {
            // Stored as a plain flag; assigning it sends no command by itself.
            get { return faceAddDownloadCtrl; }
            set { faceAddDownloadCtrl = value; }
        }
        /// <summary>
        /// 启用IBMS系统对接
        /// </summary>
        public bool EnableIBMS
        {
            get { return enableIBMS; }
            set { enableIBMS = value; }
        }
        /// <summary>
        /// 启用只告警非正常图片
        /// </summary>
        public bool NoNormal
        {
            get { return noNormal; }
            set { noNormal = value; }
        }
        /// <summary>
        /// 启用远程人脸相机
        /// </summary>
        public bool EnableFaceCamera
        {
            get { return enableFaceCamera; }
            set { enableFaceCamera = value; }
        }
        /// <summary>
        /// 启用检查健康
        /// </summary>
        public bool EnableCheckHealth
        {
            // The release and alarm values below keep their stored numbers when this flag is
            // switched off, because nothing resets them.
            get { return enableCheckHealth; }
            set { enableCheckHealth = value; }
        }
        /// <summary>
        /// 健康码类型
        /// </summary>
        public int HealthType
        {
            // Stored as a raw int with a default of 0; no set of valid sources is enforced here.
            get { return healthType; }
            set { healthType = value; }
        }
        /// <summary>
        /// 绿色放行值
        /// </summary>
        public int GreenReleaseSet
        {
            // The three release values default to 0 and are not ordered or bounded against each
            // other, so green 5, yellow 3 and red 9 is accepted as set.
            get { return greenReleaseSet; }
            set { greenReleaseSet = value; }
        }
        /// <summary>
        /// 黄色放行值
        /// </summary>
        public int YellowReleaseSet
        {
            get { return yellowReleaseSet; }
            set { yellowReleaseSet = value; }
        }
        /// <summary>
        /// 红色放行值
        /// </summary>
        public int RedReleaseSet
        {
            get { return redReleaseSet; }
            set { redReleaseSet = value; }
        }
        /// <summary>
        /// 绿色报警值
        /// </summary>
        public int GreenHealthCodeAlarmSet
        {
            // The alarm values are independent of the release values of the same colour, so
            // setting GreenReleaseSet leaves GreenHealthCodeAlarmSet unchanged.
            get { return greenHealthCodeAlarmSet; }
            set { greenHealthCodeAlarmSet = value; }
        }
        /// <summary>
        /// 黄色报警值
        /// </summary>
        public int YellowHealthCodeAlarmSet
        {
            // The yellow and red alarm values default to 0 like green, so a value of 0 cannot be
            // told apart from one never set.
            get { return yellowHealthCodeAlarmSet; }
            set { yellowHealthCodeAlarmSet = value; }
        }
        /// <summary>
        /// 红色报警值
        /// </summary>
        public int RedHealthCodeAlarmSet
        {
            get { return redHealthCodeAlarmSet; }
            set { redHealthCodeAlarmSet = value; }
        }
        /// <summary>
        /// 授权码刷新时间
        /// </summary>
        public int RefreshQRCodeInterval
        {
            // No unit, lower bound or zero check is applied, so an unset interval reads back as 0.
            get { return refreshQRCodeInterval; }
            set { refreshQRCodeInterval = value; }
        }
        /// <summary>
        /// 授权码来源
        /// 0：随机数生成
        /// 1：文本文件读取
        /// </summary>
        public int QRCodeSource
        {
            // Values other than 0 and 1 are stored as given, and changing the source neither
            // checks nor clears QRCodePath.
            get { return qrCodeSource; }
            set { qrCodeSource = value; }
        }
        /// <summary>
        /// 文本文件路径
        /// </summary>
        public string QRCodePath
        {
            // Defaults to null, not an empty string, until assigned.
            get { return qrCodePath; }
            set { qrCodePath = value; }
        }

        /// <summary>
        /// 人员刷卡时开启闪灯
        /// </summary>
        public bool EnableShowLightByUserFaceRecognition
        {
            // The user and guest light switches are separate fields, so enabling one leaves the
            // other off.
            get { return enableShowLightByUserFaceRecognition; }
            set { enableShowLightByUserFaceRecognition = value; }
        }


        /// <summary>
        /// 访客刷卡时开启闪灯
        /// </summary>
        public bool EnableShowLightByGuestFaceRecognition
        {
            get { return enableShowLightByGuestFaceRecognition; }
            set { enableShowLightByGuestFaceRecognition = value; }
        }
        /// <summary>
        /// 持卡人按访客规则通行
        /// </summary>
        public bool EnableCardholderAsVisitor
        {
            // Defaults to false through the type default.
            get { return enableCardholderAsVisitor; }
            set { enableCardholderAsVisitor = value; }
        }
    }
}
