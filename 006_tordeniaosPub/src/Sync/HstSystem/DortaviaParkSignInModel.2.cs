using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;

namespace tordenia.os.Pub.Sync.HstSystem
{
    /// <summary>
    /// 停车场签到请求
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DortaviaParkSignInModel : DortaviaClientReqPackage
    {
        /// <summary>
        ///  停车场/采集设备签到请求 包类型
        /// </summary>
        public const int PACKAGE_TYPE = 11;

        private string mParkingSpotId;
        /// <summary>
        /// 停车点编号，系统唯一
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "parkingSpotId")]
        public virtual string ParkingSpotId
        {
            get { return this.mParkingSpotId; }
            set { this.mParkingSpotId = value; }
        }

        private string mPlatformId;
        /// <summary>
        /// 系统编号，系统唯一
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "platformId")]
        public string PlatformId
        {
            get { return this.mPlatformId; }
            set { this.mPlatformId = value; }
        }

        private string mPwd;
        /// <summary>
        /// 密码（后台拿密码）
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "pwd")]
        public virtual string Pwd
        {
            get { return this.mPwd; }
            set { this.mPwd = value; }
        }

        private string mLongi;
        /// <summary>
        /// 经度
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "longi")]
        public string Longi
        {
            get { return this.mLongi; }
            set { this.mLongi = value; }
        }

        private string mLati;
        /// <summary>
        /// 纬度
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "lati")]
        public virtual string Lati
        {
            get { return this.mLati; }
            set { this.mLati = value; }
        }

        private string mBatchCode;
        /// <summary>
        /// 签到批次号 沿用老平台机制，用最近这次开机时间判断是否步骤处理
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "batchCode")]
        public string BatchCode
        {
            get { return this.mBatchCode; }
            set { this.mBatchCode = value; }
        }

        private string mName;
        /// <summary>
        /// 停车点名称
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public virtual string Name
        {
            get { return this.mName; }
            set { this.mName = value; }
        }


        private string mAddress;
        /// <summary>
        /// 停车点地址
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "address")]
        public string Address
        {
            get { return this.mAddress; }
            set { this.mAddress = value; }
        }

        private string mOpenTime;
        /// <summary>
        /// 服务时段采用联系人 周一：09：00~12:00;14:00~18:00 周二: 09：00~12:00;13:00~18:00
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "opentime")]
        public virtual string OpenTime
        {
            get { return this.mOpenTime; }
            set { this.mOpenTime = value; }
        }

        private string mPrice;
        /// <summary>
        /// 收费标准
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "price")]
        public string Price
        {
            get { return this.mPrice; }
            set { this.mPrice = value; }
        }        


        /// <summary>
        /// 构建一个系统签到包
        /// </summary>
        /// <returns></returns>
        public static DortaviaParkSignInModel Create()
        {
            DortaviaParkSignInModel package = new DortaviaParkSignInModel();
            package.Version = PackageUtil.NewSeqNo();
            package.Status = tordenia.os.Communicator.ServerConfig.PackageConfig.SuccessFlag;
            package.CommandID = PACKAGE_TYPE;

            package.SeqNo = package.Version;
            package.Uid = string.Empty;
            package.ParkingSpotId = Config.MerchantID;//设置停车点编号
            package.PlatformId = Config.SystemID;//设置平台编号
            package.Pwd = string.Empty;
            package.Longi = Config.Get("park.longi");
            package.Lati = Config.Get("park.lati");
            package.BatchCode = DateUtil.ToShortText(DateTime.Now);//批次号
            package.Name = Config.ParkName;
            package.Address = Config.Get("park.address");
            package.OpenTime = Config.Get("park.opentime");
            package.Price = Config.Get("park.price");

            return package;
        }

        public DortaviaParkSignInModel()
        {
            // The code is padded to three digits, so 11 becomes "011". The park record package
            // does not pad its code, and its 141 is already three digits.
            this.Code = PACKAGE_TYPE.ToString().PadLeft(3, '0');
            this.CommRequest = new PackageHeadCommRequest();
        }

        /// <summary>
        /// 获取包用途
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "停车场/采集设备签到请求";
        }


        /// <summary>
        /// Builds a readable dump for logging, not XML. It includes the password field as it
        /// stands.
        /// </summary>
        public override string ToXml()
        {
            string returnString = string.Empty;

            returnString += string.Format("{0}: \r\n", "Head");
            returnString += string.Format("{0} = {1}\r\n", "Length", this.Length);
            returnString += string.Format("{0} = {1}\r\n", "Status", this.Status);

            returnString += string.Format("{0}: \r\n", "Body");
            returnString += string.Format("{0} = {1}\r\n", "流水号", SeqNo);
            returnString += string.Format("{0} = {1}\r\n", "业务编号", this.Code);
            returnString += string.Format("{0} = {1}", "通用请求字段", this.CommRequest.ToXml());
            returnString += string.Format("{0} = {1}\r\n", "停车点编号", ParkingSpotId);
            returnString += string.Format("{0} = {1}\r\n", "平台编号", PlatformId);
            returnString += string.Format("{0} = {1}\r\n", "工号", Uid);
            returnString += string.Format("{0} = {1}\r\n", "密码", Pwd);
            returnString += string.Format("{0} = {1}\r\n", "经度", Longi);
            returnString += string.Format("{0} = {1}\r\n", "纬度", Lati);
            returnString += string.Format("{0} = {1}\r\n", "批次号", BatchCode);
            returnString += string.Format("{0} = {1}\r\n", "停车点名称", Name);
            returnString += string.Format("{0} = {1}\r\n", "停车点地址", Address);
            returnString += string.Format("{0} = {1}\r\n", "服务时段", OpenTime);
            returnString += string.Format("{0} = {1}\r\n", "收费标准", Price);
            return returnString;
        }

        protected override string PackJson()
        {
            return ObjectFactory.JsonSerialize<DortaviaParkSignInModel>(this);
        }

    }
    
}
