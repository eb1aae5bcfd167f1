/*
 * Process-wide configuration kept in static members, holding values of the ReadDbSet table fields
 * named in each summary and readable from anywhere in the program without an instance. Nothing
 * here synchronizes access, and every reader sees the same shared values. Unset members keep
 * language defaults: strings null, ints 0, bools false. ParkWebService is the only member with
 * logic, falling back to ParkWebServer when no callback address was set.
 */
namespace ALROREN.Center.Comm
{
    public class ReadDbSet
    {
        /// <summary>
        /// Center-Server的租户代码(表ReadDbSet,字段CustomerCode)
        /// </summary>
        public static string CustomerCode;
        /// <summary>
        /// Center-Server的合作方代码(表ReadDbSet,字段PartnerCode)
        /// </summary>
        public static string PartnerCode
        {
            // Unlike CustomerCode, which is a plain field, this and most following members are
            // auto-properties with no initializer.
            get;
            set;
        }

        /// <summary>
        /// Center-Server的合作方停车场代码(表ReadDbSet,字段PartnerParkCode)
        /// </summary>
        public static string PartnerParkCode
        {
            get;
            set;
        }

        /// <summary>
        /// Center-Server的服务端地址(表ReadDbSet,字段ParkWebServer)
        /// </summary>
        public static string ParkWebServer
        {
            get;
            set;
        }

        /// <summary>
        /// Center-Server的服务端备用地址(表ReadDbSet,字段ParkWebServer2)
        /// </summary>
        public static string ParkWebServer2
        {
            get;
            set;
        }

        /// <summary>
        /// Backing store for ParkWebService; null until a value is assigned.
        /// </summary>
        static string _parkWebService = null;
        /// <summary>
        /// Center-Server的服务端回调地址(表ReadDbSet,字段ParkWebService)
        /// </summary>
        public static string ParkWebService
        {
            // Returns ParkWebServer whenever the stored callback address is null or empty, e.g.
            // setting it to an empty string reverts to the server address, while any non-empty
            // value, even whitespace, is returned as set.
            get { if (string.IsNullOrEmpty(_parkWebService)) { return ParkWebServer; } else { return _parkWebService; } }
            // Stores the value as given; an empty string is kept but the getter treats it like
            // null.
            set { _parkWebService = value; }
        }

        /// <summary>
        /// Center-Server的公司名称(表ReadDbSet,字段CompanyName)
        /// </summary>
        public static string CompanyName
        {
            get;
            set;
        }

        /// <summary>
        /// Center-Server的Plaza Id(表ReadDbSet,字段PlazaId)
        /// </summary>
        public static string PlazaId
        {
            get;
            set;
        }

        /// <summary>
        /// 开放后付费功能是否启用(表ReadDbSet,字段EnabledAfterPay)
        /// </summary>
        public static bool EnabledAfterPay
        {
            // Defaults to false, so the after-pay feature is off until the setting is assigned.
            get;
            set;
        }

        /// <summary>
        /// 闸机控制指令类型
        /// 0：脉冲指令
        /// 1：电平指令
        /// 仅闸机控制有效,道闸控制无效
        /// </summary>
        public static string AcssDoorCtrlCmd
        {
            // Held as a string although the summary lists numeric codes 0 and 1; no parsing or
            // range check happens here.
            get;
            set;
        }

        /// <summary>
        /// 入场成功语音 
        ///  赞'1' 
        ///  谢谢'2' 
        ///  一路顺风 '3'
        /// </summary>
        public static string AcssDoorOpenCmd
        {
            get;
            set;
        }

        /// <summary>
        /// 是否允许下载人脸图片
        /// 0:禁止下载
        /// 1:允许下载
        /// </summary>
        public static int AllowDownFace
        {
            // An int defaulting to 0, which the summary defines as downloads forbidden.
            get;
            set;
        }

        /// <summary>
        /// 访客预约留存时间
        /// </summary>
        public static int VisitorRetentionTime
        {
            get;
            set;
        }

        /// <summary>
        /// 启用IBMS功能
        /// </summary>
        public static string EnableIBMS
        {
            get;
            set;
        }

        
        /// <summary>
        /// 车位满时指示灯的颜色
        /// </summary>
        public static int ParkingLightColorOnFullParking
        {
            get;
            set;
        }

        /// <summary>
        /// 车位未满时指示灯的颜色
        /// </summary>
        public static int ParkingLightColorOnUnfullParking
        {
            get;
            set;
        }

        /// <summary>
        /// 远程开闸是否抓拍人脸
        /// </summary>
        public static bool SnapFaceOnRemoteOpen
        {
            get;
            set;
        }

        /// <summary>
        /// 远程控制抓拍图片路径
        /// </summary>
        public static string FaceCtrlPhotoPath
        {
            get;
            set;
        }

        /// <summary>
        /// 系统的缺省免费时间，单位分钟
        /// </summary>
        public static int DefaultChargeFreeTime
        {
            // Defaults to 0 minutes until assigned.
            get;
            set;
        }

        /// <summary>
        /// 授权密钥
        /// </summary>
        public static string Token
        {
            get;
            set;
        }

        /// <summary>
        /// 是否启用占位费。
        /// </summary>
        public static bool PlaceholderFee
        {
            get;
            set;
        }

        /// <summary>
        /// 自动退费启用
        /// </summary>
        public static bool AutoRefund
        {
            // Like the other flags, false until assigned.
            get;
            set;
        }

        /// <summary>
        /// 计算费用时是否只搜索本停车场的缴费记录，做为参数使得后台可修改
        /// </summary>
        public static bool CalcChargeNoSearchTab = false;

    }
}
