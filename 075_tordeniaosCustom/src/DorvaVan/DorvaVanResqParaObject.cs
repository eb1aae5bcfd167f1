/*
 * Data contracts that describe a roadside car park in a DorvaVan request and map to JSON through
 * their DataMember keys. DorvaVanParkInfoReq is the root, holding scalar counts and status flags
 * plus three lists of nested contracts. These are off-peak spaces (MecParkingReq), entrances and
 * exits (PortalInfoReq) and charging periods (ChargingPeriodsReq), and each period holds its own
 * list of duration-based price rules (ChargeRulesReq). Every member names its key explicitly, so
 * renaming a C# property leaves the wire format alone. PortalInfoTemp stands apart from this tree:
 * nothing in the root graph points to it, and it carries an entrance position as decimal latitude
 * and longitude.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.DorvaVan
{
    /// <summary>
    /// Root of the request graph. No field has an initializer, so on a new instance the strings and
    /// lists are null, the counts are 0 and the two status flags are false until the caller sets
    /// them.
    /// </summary>
    [DataContractAttribute]
    public class DorvaVanParkInfoReq : DorvaVanRequest
    {
        /// <summary>
        /// 路内停车场唯一编码
        /// </summary>
        private string parkId;
        [DataMember(Name = "parkId")]
        public string ParkId
        {
            get { return parkId; }
            set { parkId = value; }
        }
        /// <summary>
        /// 停车场命名,例如：***停车场
        /// </summary>
        private string name;
        [DataMember(Name = "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        private string addr;
        [DataMember(Name = "addr")]
        public string Addr
        {
            get { return addr; }
            set { addr = value; }
        }

        /// <summary>
        /// 行政区划
        /// </summary>
        private string region;
        [DataMember(Name = "region")]
        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        /// <summary>
        /// 行政区编码
        /// </summary>
        private string regionCode;
        [DataMember(Name = "regionCode")]
        public string RegionCode
        {
            get { return regionCode; }
            set { regionCode = value; }
        }

        /// <summary>
        /// 街道(乡镇)
        /// </summary>
        private string street;
        [DataMember(Name = "street")]
        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        /// <summary>
        /// 街道(乡镇)编码
        /// </summary>
        private string streetCode;
        [DataMember(Name = "streetCode")]
        public string StreetCode
        {
            get { return streetCode; }
            set { streetCode = value; }
        }

        /// <summary>
        /// 所属性质：  East（东），West（西），South（南），North（北），East_West（东西通向），North_South（南北通向）
        /// </summary>
        private string property;
        [DataMember(Name = "property")]
        public string Property
        {
            get { return property; }
            set { property = value; }
        }

        /// <summary>
        /// 管理单位
        /// </summary>
        private string munit;
        [DataMember(Name = "munit")]
        public string Munit
        {
            get { return munit; }
            set { munit = value; }
        }

        /// <summary>
        /// 平面|立体
        /// </summary>
        private int type;
        /// <summary>
        /// An int code rather than text; the same JSON key type holds a string in MecParkingReq,
        /// PortalInfoReq and PortalInfoTemp, so each class must be read with its own contract.
        /// </summary>
        [DataMember(Name = "type")]
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 入口数量
        /// </summary>
        private int noen;
        /// <summary>
        /// Entrance and exit counts are set independently of the Portals list, and nothing here
        /// ties Noen plus Noex to its length; for example, Noen 2 and Noex 1 with an empty list
        /// still serializes.
        /// </summary>
        [DataMember(Name = "noen")]
        public int Noen
        {
            get { return noen; }
            set { noen = value; }
        }

        /// <summary>
        /// 出口数量
        /// </summary>
        private int noex;
        [DataMember(Name = "noex")]
        public int Noex
        {
            get { return noex; }
            set { noex = value; }
        }

        ///<summary>
        /// 总停车位数
        ///</summary>
        private int space;
        /// <summary>
        /// Space, CSpace, DSpace and RSpace are separate totals with no check between them, so a
        /// caller can send a public or off-peak count larger than the total.
        /// </summary>
        [DataMember(Name = "space")]
        public int Space
        {
            get { return space; }
            set { space = value; }
        }

        /// <summary>
        /// 总充电桩数
        /// </summary>
        private int nosps;
        [DataMember(Name = "nosps")]
        public int Nosps
        {
            get { return nosps; }
            set { nosps = value; }
        }

        /// <summary>
        /// 车位机(泊位机)数量
        /// </summary>
        private int noaps;
        [DataMember(Name = "noaps")]
        public int Noaps
        {
            get { return noaps; }
            set { noaps = value; }
        }

        /// <summary>
        /// 公共车位总数
        /// </summary>
        private int cSpace;
        [DataMember(Name = "cSpace")]
        public int CSpace
        {
            get { return cSpace; }
            set { cSpace = value; }
        }

        /// <summary>
        /// 快充充电桩
        /// </summary>
        private int fcPile;
        [DataMember(Name = "fcPile")]
        public int FcPile
        {
            get { return fcPile; }
            set { fcPile = value; }
        }

        /// <summary>
        /// 慢充充电桩
        /// </summary>
        private int scPile;
        [DataMember(Name = "scPile")]
        public int ScPile
        {
            get { return scPile; }
            set { scPile = value; }
        }

        /// <summary>
        /// 市民车位运营状态，true：正常运营，false：故障或下线
        /// </summary>
        private bool cstat;
        /// <summary>
        /// A bool defaults to false, which the existing comment defines as fault or offline, so an
        /// instance whose Cstat is never set reports the public spaces as not operating.
        /// </summary>
        [DataMember(Name = "cstat")]
        public bool Cstat
        {
            get { return cstat; }
            set { cstat = value; }
        }

        /// <summary>
        /// 错峰车位已设置总数
        /// </summary>
        private int dSpace;
        [DataMember(Name = "dSpace")]
        public int DSpace
        {
            get { return dSpace; }
            set { dSpace = value; }
        }

        /// <summary>
        /// 夜间错峰停车车位信息
        /// </summary>
        private List<MecParkingReq> mecPi;
        /// <summary>
        /// Null unless assigned, and the getter returns the field as is, so a caller adding entries
        /// must create the list first.
        /// </summary>
        [DataMember(Name = "mecPi")]
        public List<MecParkingReq> MecPi
        {
            get { return mecPi; }
            set { mecPi = value; }
        }

        /// <summary>
        /// 车道空间坐标系统，暂为“WGS84”
        /// </summary>
        private string coordsys;
        /// <summary>
        /// Free text with no default, so the coordinate system stays null until the caller sets it.
        /// </summary>
        [DataMember(Name = "coordsys")]
        public string Coordsys
        {
            get { return coordsys; }
            set { coordsys = value; }
        }

        /// <summary>
        /// 出入口信息
        /// </summary>
        private List<PortalInfoReq> portals;
        [DataMember(Name = "portals")]
        public List<PortalInfoReq> Portals
        {
            get { return portals; }
            set { portals = value; }
        }

        /// <summary>
        /// 居民车位运营状态，true：正常运营，false：故障或下线
        /// </summary>
        private bool rstat;
        /// <summary>
        /// Same default as Cstat: an unset Rstat reads false, the fault or offline state for
        /// resident spaces.
        /// </summary>
        [DataMember(Name = "rstat")]
        public bool Rstat
        {
            get { return rstat; }
            set { rstat = value; }
        }

        /// <summary>
        /// 居民错峰车位已设置总数
        /// </summary>
        private int rSpace;
        [DataMember(Name = "rSpace")]
        public int RSpace
        {
            get { return rSpace; }
            set { rSpace = value; }
        }

        /// <summary>
        /// 市民车位开放时间，遵循七个bit位代表周一至周日的开放情况，1表示开放。默认均第一时段9：00-12：00，第二时段开放14：00-18：00
        /// </summary>
        private string openingHours;
        /// <summary>
        /// A plain string with no length or character check. Under the seven-position rule in the
        /// comment, "1111100" would open public spaces Monday to Friday and close them at weekends.
        /// </summary>
        [DataMember(Name = "openingHours")]
        public string OpeningHours
        {
            get { return openingHours; }
            set { openingHours = value; }
        }

        /// <summary>
        /// 居民车位开放时间，遵循七个bit位代表周一至周日的开放情况，1表示开放。默认均第一时段9：00-12：00，第二时段开放14：00-18：00
        /// </summary>
        private string rOpeningHours;
        [DataMember(Name = "rOpeningHours")]
        public string ROpeningHours
        {
            get { return rOpeningHours; }
            set { rOpeningHours = value; }
        }

        /// <summary>
        /// 收费时段及费率信息
        /// </summary>
        private List<ChargingPeriodsReq> chargingPeriods;
        /// <summary>
        /// Each entry pairs an hour range with its own rule list, so different daytime and
        /// night-time tariffs are separate entries.
        /// </summary>
        [DataMember(Name = "chargingPeriods")]
        public List<ChargingPeriodsReq> ChargingPeriods
        {
            get { return chargingPeriods; }
            set { chargingPeriods = value; }
        }

        /// <summary>
        /// 唯一标识(占位)
        /// </summary>
        private string id;
        /// <summary>
        /// Serialized under the key id; nothing in this file sets it.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }


    }

    /// <summary>
    /// One entry in the night-time off-peak list on DorvaVanParkInfoReq.
    /// </summary>
    [DataContractAttribute]
    public class MecParkingReq
    {
        /// <summary>
        /// 机位编码     
        /// </summary>
        private string mplnum;
        /// <summary>
        /// Per-machine entry: Mplnum and Mplname identify the unit, and Space counts the cars it
        /// holds.
        /// </summary>
        [DataMember(Name = "mplnum")]
        public string Mplnum
        {
            get { return mplnum; }
            set { mplnum = value; }
        }

        /// <summary>
        /// 机位名称
        /// </summary>
        private string mplname;
        [DataMember(Name = "mplname")]
        public string Mplname
        {
            get { return mplname; }
            set { mplname = value; }
        }

        /// <summary>
        /// 设备制造商
        /// </summary>
        private string manufacturer;
        [DataMember(Name = "manufacturer")]
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        /// <summary>
        /// 停车数量
        /// </summary>
        private int space;
        [DataMember(Name = "space")]
        public int Space
        {
            get { return space; }
            set { space = value; }
        }

        /// <summary>
        /// 车位类型编码
        /// </summary>
        private string type;
        /// <summary>
        /// Held as text, so any code value is passed through without checking.
        /// </summary>
        [DataMember(Name = "type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    /// <summary>
    /// One entrance or exit of the park, listed under DorvaVanParkInfoReq.Portals.
    /// </summary>
    [DataContractAttribute]
    public class PortalInfoReq
    {
        /// <summary>
        /// 街道
        /// </summary>
        private string street;
        [DataMember(Name = "street")]
        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        private string addr;
        [DataMember(Name = "addr")]
        public string Addr
        {
            get { return addr; }
            set { addr = value; }
        }

        /// <summary>
        /// 出入口中心点经纬度坐标
        /// </summary>
        private List<double> coordinates;
        /// <summary>
        /// The list length is not checked, so the caller must supply exactly the values the
        /// receiver expects; the root's Coordsys field names the system they are in.
        /// </summary>
        [DataMember(Name = "coordinates")]
        public List<double> Coordinates
        {
            get { return coordinates; }
            set { coordinates = value; }
        }

        ///<summary>
        ///类型
        ///</summary>
        private string type;
        [DataMember(Name = "type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

    }

    /// <summary>
    /// A separate entrance shape whose JSON keys mix cases: CtrlRoadName and Address are
    /// capitalised while ctrlLat and ctrlLng are not, and the C# properties copy those spellings
    /// exactly.
    /// </summary>
    [DataContractAttribute]
    public class PortalInfoTemp
    {
        /// <summary>
        /// 停车场出入口编码
        /// </summary>
        private string ctrlRoadName;
        [DataMember(Name = "CtrlRoadName")]
        public string CtrlRoadName
        {
            get { return ctrlRoadName; }
            set { ctrlRoadName = value; }
        }

        /// <summary>
        /// 设备地址
        /// </summary>
        private int address;
        /// <summary>
        /// An int device address, not a street address like PortalInfoReq.Addr.
        /// </summary>
        [DataMember(Name = "Address")]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// 停车场出入口纬度
        /// </summary>
        private decimal lat;
        /// <summary>
        /// Latitude and longitude are decimal here but double in PortalInfoReq.Coordinates, so
        /// filling one from the other needs an explicit cast, e.g. (double)temp.ctrlLng.
        /// </summary>
        [DataMember(Name = "ctrlLat")]
        public decimal ctrlLat
        {
            get { return lat; }
            set { lat = value; }
        }

        /// <summary>
        /// 停车场出入口经度
        /// </summary>
        private decimal lng;
        [DataMember(Name = "ctrlLng")]
        public decimal ctrlLng
        {
            get { return lng; }
            set { lng = value; }
        }

        /// <summary>
        /// 出入口类型
        /// </summary>
        private string type;
        [DataMember(Name = "type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    /// <summary>
    /// One billing window of the day. Start and End are plain ints, and nothing enforces the 0 to
    /// 23 range in the comments or that Start comes before End.
    /// </summary>
    [DataContractAttribute]
    public class ChargingPeriodsReq
    {

        /// <summary>
        /// 计费时段开始小时[0-23]
        /// </summary>
        private int start;
        [DataMember(Name = "start")]
        public int Start
        {
            get { return start; }
            set { start = value; }
        }

        /// <summary>
        /// 计费时段结束小时[0-23]
        /// </summary>
        private int end;
        [DataMember(Name = "end")]
        public int End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// 计费规则
        /// </summary>
        private List<ChargeRulesReq> rules;
        /// <summary>
        /// Rules inside a period are separate ChargeRulesReq entries keyed by parking duration,
        /// e.g. durStart 0 to durEnd 60 at one price and 60 to 120 at another.
        /// </summary>
        [DataMember(Name = "rules")]
        public List<ChargeRulesReq> Rules
        {
            get { return rules; }
            set { rules = value; }
        }




    }

    /// <summary>
    /// One price step within a charging period, bounded by parking durations given in minutes.
    /// </summary>
    [DataContractAttribute]
    public class ChargeRulesReq
    {
        /// <summary>
        /// 停车开始时长[分钟]
        /// </summary>
        private int durStart;
        [DataMember(Name = "durStart")]
        public int DurStart
        {
            get { return durStart; }
            set { durStart = value; }
        }

        /// <summary>
        /// 停车结束时长[分钟]
        /// </summary>
        private int durEnd;
        [DataMember(Name = "durEnd")]
        public int DurEnd
        {
            get { return durEnd; }
            set { durEnd = value; }
        }

        /// <summary>
        /// 价格(元)   该时段计费方式： 0-区间后续加价；1-区间跳增加价；2-区间饱和加价，此时定价1小时内被收的费用；3-固定费用加价，此时定价1小时内被收的费用
        /// </summary>
        private decimal price;
        /// <summary>
        /// decimal keeps yuan amounts such as 0.1 exact, whereas double would carry binary rounding
        /// into sums of fees.
        /// </summary>
        [DataMember(Name = "price")]
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// 每价格增加或者跳增的时长，单位分钟，区间跳增加价必填，其余均不用填
        /// </summary>
        private int span;
        /// <summary>
        /// An unset int serializes as 0, which the comment allows for every billing mode except the
        /// interval jump mode, where the caller must set it.
        /// </summary>
        [DataMember(Name = "span")]
        public int Span
        {
            get { return span; }
            set { span = value; }
        }


    }
}
