/*
 * Defines the parking-lot static-information upload, in which SyvonexParkingInfo wraps a single
 * SyvonexParkingInfoData under the key "data". The data constructor copies lot identity, location,
 * pricing, opening hours and map coordinates from SyvonexConfig and stamps UploadTime. Berth
 * counts, pole and charger totals, ParkingPattern, BuildType, InroadFeesType, AttachedType, X and
 * Y are left for the caller. Several members use EmitDefaultValue = false and drop out of the
 * output while they hold their default, whereas the rest are always written, even as 0 or null.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexParkingInfo
    {
        /// <summary>
        /// The wrapper has no constructor, so Data stays null until a caller assigns it, and "data"
        /// is then written as null.
        /// </summary>
        private SyvonexParkingInfoData _data;
        /// <summary>
        /// 上传描述
        /// </summary>
        [DataMember(Name = "data")]
        public SyvonexParkingInfoData Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
    /// <summary>
    /// 静态信息模型
    /// </summary>
    [DataContract]
    public class SyvonexParkingInfoData
    {
        private string _parkingCode;
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode
        {
            get { return _parkingCode; }
            set { _parkingCode = value; }
        }
        private string _parkingName;
        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkingName")]
        public string ParkingName
        {
            get { return _parkingName; }
            set { _parkingName = value; }
        }
        private string _address;
        /// <summary>
        /// 停车场具体地址
        /// </summary>
        [DataMember(Name = "address")]
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        private string _regionCode;
        /// <summary>
        /// 停车场路段编码
        /// </summary>
        [DataMember(Name = "regionCode")]
        public string RegionCode
        {
            get { return _regionCode; }
            set { _regionCode = value; }
        }
        private string _areaCode;
        /// <summary>
        /// 停车场位置编码
        /// </summary>
        [DataMember(Name = "areaCode")]
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }
        /// <summary>
        /// Copied from SyvonexConfig in the constructor, with no check against the three documented
        /// codes.
        /// </summary>
        private int _priceType;
        /// <summary>
        /// 停车场收费方式{0：先缴后离 1：离场缴费 2：放行免费}
        /// </summary>
        [DataMember(Name = "priceType")]
        public int PriceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        /// <summary>
        /// The constructor never sets this, and with EmitDefaultValue = false a null value omits
        /// the "inroadFeesType" key rather than writing null.
        /// </summary>
        private string _inroadFeesType;
        /// <summary>
        /// 沿街收费类型
        /// </summary>
        [DataMember(Name ="inroadFeesType",IsRequired=false, EmitDefaultValue = false)]
        public string InroadFeesType
        {
            get { return _inroadFeesType; }
            set { _inroadFeesType = value; }
        }
        private string _feeScale;
        /// <summary>
        /// 收费标准
        /// </summary>
        [DataMember(Name = "feeScale")]
        public string FeeScale
        {
            get { return _feeScale; }
            set { _feeScale = value; }
        }
        private string _openTime;
        /// <summary>
        /// 开放时间
        /// </summary>
        [DataMember(Name = "openTime")]
        public string OpenTime
        {
            get { return _openTime; }
            set { _openTime = value; }
        }
        /// <summary>
        /// Because EmitDefaultValue is false, a value of 0 is left out of the output, so 0 cannot
        /// be sent as a real pattern; a value of 3, for example, is written as parkingPattern 3.
        /// </summary>
        private int _parkingPattern;
        /// <summary>
        /// 停车场模式
        /// </summary>
        [DataMember(Name = "parkingPattern", IsRequired = false, EmitDefaultValue = false)]
        public int ParkingPattern
        {
            get { return _parkingPattern; }
            set { _parkingPattern = value; }
        }
        private int _parkingLocate;
        /// <summary>
        /// 停车场位置
        /// </summary>
        [DataMember(Name = "parkingLocate")]
        public int ParkingLocate
        {
            get { return _parkingLocate; }
            set { _parkingLocate = value; }
        }
        private int _parkingType;
        /// <summary>
        /// 停车场类别
        /// </summary>
        [DataMember(Name = "parkingType")]
        public int ParkingType
        {
            get { return _parkingType; }
            set { _parkingType = value; }
        }
        /// <summary>
        /// Omitted while null; the constructor does not set it.
        /// </summary>
        private string _attachedType;
        /// <summary>
        /// 附属类型
        /// </summary>
        [DataMember(Name = "attachedType", IsRequired = false, EmitDefaultValue = false)]
        public string AttachedType
        {
            get { return _attachedType; }
            set { _attachedType = value; }
        }
        /// <summary>
        /// Follows the same rule as ParkingPattern: 0 is dropped and any nonzero value is written.
        /// </summary>
        private int _buildType;
        /// <summary>
        /// 停车场建设类型
        /// </summary>
        [DataMember(Name = "buildType", IsRequired = false, EmitDefaultValue = false)]
        public int BuildType
        {
            get { return _buildType; }
            set { _buildType = value; }
        }
        /// <summary>
        /// Always emitted, so an unset count goes out as 0; nothing here requires OpenBerthNum to
        /// be at most this total.
        /// </summary>
        private int _totalBerthNum;
        /// <summary>
        /// 总泊位数
        /// </summary>
        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum
        {
            get { return _totalBerthNum; }
            set { _totalBerthNum = value; }
        }
        /// <summary>
        /// Also always emitted and not set by the constructor.
        /// </summary>
        private int _openBerthNum;
        /// <summary>
        /// 开放泊位数
        /// </summary>
        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum
        {
            get { return _openBerthNum; }
            set { _openBerthNum = value; }
        }
        /// <summary>
        /// X and Y are optional strings that are omitted while null; the constructor fills only the
        /// Baidu and Google coordinate pairs, so these stay absent unless set.
        /// </summary>
        private string _x;
        /// <summary>
        /// 经度
        /// </summary>
        [DataMember(Name = "x", IsRequired = false, EmitDefaultValue = false)]
        public string X
        {
            get { return _x; }
            set { _x = value; }
        }
        private string _y;
        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember(Name = "y", IsRequired = false, EmitDefaultValue = false)]
        public string Y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// Set from SyvonexConfig and always emitted, so an empty config value is still sent under
        /// its key.
        /// </summary>
        private string _bmapX;
        /// <summary>
        ///  百度地图经度 
        /// </summary>
        [DataMember(Name = "bmapX")]
        public string BmapX
        {
            get { return _bmapX; }
            set { _bmapX = value; }
        }
        private string _bmapY;
        /// <summary>
        /// 百度地图纬度
        /// </summary>
        [DataMember(Name = "bmapY")]
        public string BmapY
        {
            get { return _bmapY; }
            set { _bmapY = value; }
        }
        private string _gmapX;
        /// <summary>
        /// 谷歌地图经度
        /// </summary>
        [DataMember(Name = "gmapX")]
        public string GmapX
        {
            get { return _gmapX; }
            set { _gmapX = value; }
        }
        private string _gmapY;
        /// <summary>
        /// 谷歌地图纬度
        /// </summary>
        [DataMember(Name = "gmapY")]
        public string GmapY
        {
            get { return _gmapY; }
            set { _gmapY = value; }
        }
        /// <summary>
        /// This total and the three that follow are not set by the constructor and are always
        /// emitted, so an unset count is sent as 0.
        /// </summary>
        private int _tempTotalNum;
        /// <summary>
        /// 临时车灯杆总数
        /// </summary>
        [DataMember(Name = "tempTotalNum")]
        public int TempTotalNum
        {
            get { return _tempTotalNum; }
            set { _tempTotalNum = value; }
        }
        private int _intrinsicTotalNum;
        /// <summary>
        /// 固定车辆灯杆总数
        /// </summary>
        [DataMember(Name = "intrinsicTotalNum")]
        public int IntrinsicTotalNum
        {
            get { return _intrinsicTotalNum; }
            set { _intrinsicTotalNum = value; }
        }
        private int _visitorTotalNum;
        /// <summary>
        /// 访客灯杆总数
        /// </summary>
        [DataMember(Name = "visitorTotalNum")]
        public int VisitorTotalNum
        {
            get { return _visitorTotalNum; }
            set { _visitorTotalNum = value; }
        }
        private int _chargeTotalNum;
        /// <summary>
        /// 充电桩总数
        /// </summary>
        [DataMember(Name = "chargeTotalNum")]
        public int ChargeTotalNum
        {
            get { return _chargeTotalNum; }
            set { _chargeTotalNum = value; }
        }
        private string _uploadTime;
        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime
        {
            get { return _uploadTime; }
            set { _uploadTime = value; }
        }

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so these defaults
        /// apply only to instances created in code.
        /// </summary>
        public SyvonexParkingInfoData()
        {
            // Each SyvonexConfig value is read once here, so later config changes do not update an
            // existing object.
            ParkingCode = SyvonexConfig.ParkingCode;
            ParkingName = SyvonexConfig.ParkingName;
            Address = SyvonexConfig.Address;
            RegionCode = SyvonexConfig.RegionCode;
            AreaCode = SyvonexConfig.AreaCode;
            PriceType = SyvonexConfig.PriceType;
            FeeScale = SyvonexConfig.FeeScale;
            OpenTime = SyvonexConfig.OpenTime;
            ParkingLocate = SyvonexConfig.ParkingLocate;
            ParkingType = SyvonexConfig.ParkingType;
            BmapX = SyvonexConfig.BmapX;
            BmapY = SyvonexConfig.BmapY;
            GmapX = SyvonexConfig.GmapX;
            GmapY = SyvonexConfig.GmapY;
            // Records the local creation time, so reusing one instance for several uploads repeats
            // the first timestamp.
            UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
