/*
 * Holds the park's static registration profile for the Obsadex platform, filled from configuration
 * when constructed. The constructor reads each value under an Obsadex.-prefixed key through
 * Config.Get. It keeps text as is, parses the coordinates as float and parses the counts as int,
 * so a bad configuration value fails construction. ParkUnitPrice, OutParkingNum, ParkType,
 * DevInCount and DevOutCount are not read from configuration and stay at 0 or null unless the
 * caller assigns them, yet they are still serialized.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// No DataMember here sets EmitDefaultValue = false, so null and 0 values are written out
    /// rather than omitted.
    /// </summary>
    [DataContract]
    public class ObsadexDocking
    {
        /// <summary>
        /// DataContractSerializer does not run constructors when it deserializes, so an instance
        /// read back from data keeps the received values and never consults configuration.
        /// </summary>
        public ObsadexDocking()
        {
            ParkFullName = Config.Get("Obsadex.ParkFullName");
            ParkRecordNumber = Config.Get("Obsadex.ParkRecordNumber");
            ParkForShort = Config.Get("Obsadex.ParkForShort");
            // float.Parse uses the current culture, so a value such as 30.5 can be misread or
            // rejected where the decimal separator is a comma; null text throws
            // ArgumentNullException.
            ParkLatitude = float.Parse(Config.Get("Obsadex.ParkLatitude"));
            ParkLongitude = float.Parse(Config.Get("Obsadex.ParkLongitude"));
            ParkLocationName = Config.Get("Obsadex.ParkLocationName");
            ParkBusiness = Config.Get("Obsadex.ParkBusiness");
            ParkContact = Config.Get("Obsadex.ParkContact");
            ParkContactPhone = Config.Get("Obsadex.ParkContactPhone");
            // Convert.ToInt32 returns 0 for null text but throws FormatException for non-numeric
            // text such as "12a" or an empty string, and that stops construction.
            ParkNumber = System.Convert.ToInt32(Config.Get("Obsadex.ParkNumber"));
            SlowPile = System.Convert.ToInt32(Config.Get("Obsadex.SlowPile"));
            FastPile = System.Convert.ToInt32(Config.Get("Obsadex.FastPile"));
            NeSpace = System.Convert.ToInt32(Config.Get("Obsadex.NeSpace"));
            BizSpace = System.Convert.ToInt32(Config.Get("Obsadex.BizSpace"));
            DsSpace = System.Convert.ToInt32(Config.Get("Obsadex.DsSpace"));
            Space = System.Convert.ToInt32(Config.Get("Obsadex.Space"));
            InfoServerSn = Config.Get("Obsadex.InfoServerSn");
            InfoServerName = Config.Get("Obsadex.InfoServerName");
        }

        /// <summary>
        /// 停业场全称
        /// </summary>
        [DataMember(Name = "parkFullName")]
        public string ParkFullName { get; set; }

        /// <summary>
        /// ICP备案号
        /// </summary>
        [DataMember(Name = "parkRecordNumber")]
        public string ParkRecordNumber { get; set; }

        /// <summary>
        /// 停业场简称
        /// </summary>
        [DataMember(Name = "parkForShort")]
        public string ParkForShort { get; set; }

        /// <summary>
        /// 停放服务费单价
        /// </summary>
        [DataMember(Name = "parkUnitPrice")]
        public double ParkUnitPrice { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember(Name = "parkLatitude")]
        public float ParkLatitude { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        [DataMember(Name = "parkLongitude")]
        public float ParkLongitude { get; set; }
        /// <summary>
        /// 停业场位置名
        /// </summary>
        [DataMember(Name = "parkLocationName")]
        public string ParkLocationName { get; set; }

        /// <summary>
        /// 停业场业务信息
        /// </summary>
        [DataMember(Name = "parkBusiness")]
        public string ParkBusiness { get; set; }

        /// <summary>
        /// 停业场联系人
        /// </summary>
        [DataMember(Name = "parkContact")]
        public string ParkContact { get; set; }

        /// <summary>
        /// 停业场联系人电话
        /// </summary>
        [DataMember(Name = "parkContactPhone")]
        public string ParkContactPhone { get; set; }

        /// <summary>
        /// 停车场车位数
        /// </summary>
        [DataMember(Name = "parkNumber")]
        public int ParkNumber { get; set; }

        /// <summary>
        /// 户外泊车位数
        /// </summary>
        [DataMember(Name = "outParkingNum")]
        public int OutParkingNum { get; set; }

        /// <summary>
        /// 停车场实体类型
        /// </summary>
        [DataMember(Name = "parkType")]
        public string ParkType { get; set; }

        /// <summary>
        /// 汽车充电桩慢充数
        /// </summary>
        [DataMember(Name = "slowPile")]
        public int SlowPile { get; set; }

        /// <summary>
        /// 汽车充电桩快充数
        /// </summary>
        [DataMember(Name = "fastPile")]
        public int FastPile { get; set; }

        /// <summary>
        /// 新能源汽车车位
        /// </summary>
        [DataMember(Name = "neSpace")]
        public int NeSpace { get; set; }

        /// <summary>
        /// 商用车车位
        /// </summary>
        [DataMember(Name = "bizSpace")]
        public int BizSpace { get; set; }

        /// <summary>
        /// 大巴车位
        /// </summary>
        [DataMember(Name = "dsSpace")]
        public int DsSpace { get; set; }

        /// <summary>
        /// 普通车车位
        /// </summary>
        [DataMember(Name = "space")]
        public int Space { get; set; }

        /// <summary>
        /// 信息系统服务器编号
        /// </summary>
        [DataMember(Name = "infoServerSn")]
        public string InfoServerSn { get; set; }

        /// <summary>
        /// 信息系统服务器名称
        /// </summary>
        [DataMember(Name = "infoServerName")]
        public string InfoServerName { get; set; }

        /// <summary>
        /// 停车场入口车道数量
        /// </summary>
        [DataMember(Name = "devInCount")]
        public int DevInCount { get; set; }

        /// <summary>
        /// 停车场出口车道数量
        /// </summary>
        [DataMember(Name = "devOutCount")]
        public int DevOutCount { get; set; }

    }
}
