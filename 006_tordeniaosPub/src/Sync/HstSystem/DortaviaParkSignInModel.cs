/*
 * Request package used by a parking lot or collection device to sign in. It carries the spot and
 * platform ids, a password, coordinates, a batch code and descriptive details of the spot. The
 * constructor fixes the business code and header, and the properties map to lower-case or
 * camel-case JSON names through [DataMember]. PackJson serializes the object, and ToXml builds a
 * labelled text dump. Every field here is a string, so coordinates, opening hours and price travel
 * as text with no parsing or validation in this class.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;

namespace tordenia.os.Pub.Sync.HstSystem
{
    /// <summary>
    ///  停车场/采集设备签到请求
    /// </summary>
    [DataContract]
    public partial class DortaviaParkSignInModel : DortaviaClientReqPackage
    {
        #region 构造方法
        /// <summary>
        /// Package type 11, which the constructor turns into the three-character code "011".
        /// </summary>
        public const int PACKAGE_TYPE = 11;

        /// <summary>
        /// 构造方法
        /// </summary>
        public DortaviaParkSignInModel()
        {
            // PadLeft(3,'0') widens the code to three digits: 11 becomes "011", while a value that
            // already has three digits, such as 131, stays unchanged.
            Code = PACKAGE_TYPE.ToString().PadLeft(3,'0');
            CommRequest = new PackageHeadCommRequest();
        }
        #endregion

        /// <summary>
        /// Serialized as "parkingSpotId". The other properties likewise use the names given in
        /// their DataMember attributes, so OpenTime, for example, becomes "opentime".
        /// </summary>
        private string _ParkingSpotId;
        /// <summary>
        /// 停车点编号
        ///  </summary>
        [DataMember(Name = "parkingSpotId")]
        public virtual string ParkingSpotId
        {
            get { return _ParkingSpotId; }
            set { _ParkingSpotId = value; }
        }

        private string _PlatformId;
        /// <summary>
        /// 平台编号
        ///  </summary>
        [DataMember(Name = "platformId")]
        public string PlatformId
        {
            get { return _PlatformId; }
            set { _PlatformId = value; }
        }

        private string _Pwd;
        /// <summary>
        /// 密码
        ///  </summary>
        [DataMember(Name = "pwd")]
        public virtual string Pwd
        {
            get { return _Pwd; }
            set { _Pwd = value; }
        }
        
        /// <summary>
        /// Longitude and latitude are kept as strings, so their format and precision are whatever
        /// the caller supplies.
        /// </summary>
        private string _Longi;
        /// <summary>
        /// 经度
        ///  </summary>
        [DataMember(Name = "longi")]
        public string Longi
        {
            get { return _Longi; }
            set { _Longi = value; }
        }
        
        private string _Lati;
        /// <summary>
        /// 纬度
        ///  </summary>
        [DataMember(Name = "lati")]
        public virtual string Lati
        {
            get { return _Lati; }
            set { _Lati = value; }
        }

        private string _BatchCode;
        /// <summary>
        /// 批次号
        ///  </summary>
        [DataMember(Name = "batchCode")]
        public string BatchCode
        {
            get { return _BatchCode; }
            set { _BatchCode = value; }
        }
        
        /// <summary>
        /// Name and Address describe the spot itself, separately from ParkingSpotId, which
        /// identifies it.
        /// </summary>
        private string _Name;
        /// <summary>
        /// 停车点名称
        ///  </summary>
        [DataMember(Name = "name")]
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
        private string _Address;
        /// <summary>
        /// 停车点地址
        ///  </summary>
        [DataMember(Name = "address")]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _OpenTime;
        /// <summary>
        /// 服务时段
        ///  </summary>
        [DataMember(Name = "opentime")]
        public virtual string OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }
        
        private string _Price;
        /// <summary>
        /// 收费标准
        ///  </summary>
        [DataMember(Name = "price")]
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        #region 方法

        /// <summary>
        /// 获取包名称
        /// </summary>
        /// <returns>包名称</returns>
        public override string GetPackageName()
        {
            return "停车场/采集设备签到请求";
        }

        /// <summary>
        /// 转换成XML字符串
        /// </summary>
        /// <returns>XML字符串</returns>
        public override string ToXml()
        {
            // Builds a text block of "label = value" lines ending in CRLF, under a Head heading
            // and a Body heading. For example, a ParkingSpotId of "P01" produces the line 停车点编号 =
            // P01.
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Length", Length);
            xml += string.Format("{0} = {1}\r\n", "Status", Status);
            xml += string.Format("{0}: \r\n", "Body");
            xml += string.Format("{0} = {1}\r\n", "流水号", SeqNo);
            xml += string.Format("{0} = {1}\r\n", "业务编号", Code);
            // No CRLF is appended after the header text, so the next line follows directly after
            // whatever CommRequest.ToXml returns. CommRequest must be non-null here; the
            // constructor sets it, but it could be replaced later.
            xml += string.Format("{0} = {1}", "通用请求字段", CommRequest.ToXml());
            xml += string.Format("{0} = {1}\r\n", "停车点编号", ParkingSpotId);
            xml += string.Format("{0} = {1}\r\n", "平台编号", PlatformId);
            xml += string.Format("{0} = {1}\r\n", "工号", Uid);
            xml += string.Format("{0} = {1}\r\n", "密码", Pwd);
            xml += string.Format("{0} = {1}\r\n", "经度", Longi);
            xml += string.Format("{0} = {1}\r\n", "纬度", Lati);
            xml += string.Format("{0} = {1}\r\n", "批次号", BatchCode);
            xml += string.Format("{0} = {1}\r\n", "停车点名称", Name);
            xml += string.Format("{0} = {1}\r\n", "停车点地址", Address);
            xml += string.Format("{0} = {1}\r\n", "服务时段", OpenTime);
            xml += string.Format("{0} = {1}\r\n", "收费标准", Price);
            return xml;
        }
        /// <summary>
        /// 将消息体转成JSON串
        /// </summary>
        /// <returns>json串</returns>
        protected override string PackJson()
        {
            // Serializes this sign-in object through ObjectFactory.JsonSerialize, typed as
            // DortaviaParkSignInModel.
            return ObjectFactory.JsonSerialize<DortaviaParkSignInModel>(this);
        }
        #endregion
    }
}
