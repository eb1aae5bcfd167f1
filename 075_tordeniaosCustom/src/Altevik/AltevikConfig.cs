/*
 * Exposes the Altevik parking-feed settings as static read-only properties, and each one calls
 * Config.Get with a fixed key on every access. Nothing is cached, so a changed setting is picked
 * up on the next read. String properties return the raw setting. Integer and date properties pass
 * it through Convert, which gives 0 or DateTime.MinValue for a null setting but throws
 * FormatException on empty or unparsable text. The properties ending in Addr hold the endpoint
 * setting for each kind of upload, and the rest describe the car park itself.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// 停车数据对接配置
    /// </summary>
    public class AltevikConfig
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public static string ComId
        {
            get
            {
                return Config.Get("altevik.parking.comid");
            }
        }

        /// <summary>
        /// 应用Id
        /// </summary>
        public static string AppId
        {
            get
            {
                return Config.Get("altevik.parking.appid");
            }
        }


        /// <summary>
        /// 停车场id
        /// </summary>
        public static string ParkingId
        {
            get
            {
                // Unlike the other keys here, this one is read from the shared system key rather
                // than an altevik.parking key, so it follows the park ID the main system is
                // configured with.
                return Config.Get("system.parkID");
            }
        }

        /// <summary>
        /// 停车场分区Id
        /// </summary>
        public static string SectionId
        {
            get
            {
                return Config.Get("altevik.parking.sectionid");
            }
        }

        /// <summary>
        /// 总车位数
        /// </summary>
        public static int TotalLot
        {
            get
            {
                // If Config.Get yields null, Convert.ToInt32 returns 0, so an unset total reads as
                // zero spaces. Text such as "12a", or a number beyond Int32 range, throws from the
                // getter.
                return Convert.ToInt32(Config.Get("altevik.parking.totallot"));
            }
        }

        /// <summary>
        /// 密钥
        /// </summary>
        public static string RequestKey
        {
            get
            {
                return Config.Get("altevik.parking.requestkey");
            }
        }
        /// <summary>
        /// 区域id
        /// </summary>
        public static string AreaId
        {
            get
            {
                return Config.Get("altevik.parking.areaid");
            }
        }

        /// <summary>
        /// 区域名称
        /// </summary>
        public static string AreaName
        {
            get
            {
                return Config.Get("altevik.parking.areaname");
            }
        }

        /// <summary>
        /// 停车场属性
        /// </summary>
        public static int ParkingProperty
        {
            get
            {
                // This uses the same conversion rule as TotalLot: null gives 0 and non-numeric
                // text throws. No check is made that the number is one of the codes the platform
                // expects.
                return Convert.ToInt32(Config.Get("altevik.parking.property"));
            }
        }

        /// <summary>
        /// 停车场类型
        /// </summary>
        public static int ParkingType
        {
            get
            {
                return Convert.ToInt32(Config.Get("altevik.parking.type"));
            }
        }

        /// <summary>
        /// 停车场地理位置名称
        /// </summary>
        public static string ParkingAddress
        {
            get
            {
                return Config.Get("altevik.parking.address");
            }
        }
        /// <summary>
        /// 停车场经度
        /// </summary>
        public static string ParkingLongitude
        {
            get
            {
                // Longitude and latitude stay strings, so the configured text is passed on with no
                // numeric parsing or range check.
                return Config.Get("altevik.parking.longitude");
            }
        }
        /// <summary>
        /// 停车场纬度
        /// </summary>
        public static string ParkingLatitude
        {
            get
            {
                return Config.Get("altevik.parking.latitude");
            }
        }

        /// <summary>
        /// 是否支持预约停车 0：否 1:可以预约2:可以预约可以分时
        /// </summary>
        public static int ParkingStallReserve
        {
            get
            {
                // The value is passed through unchecked, so a configured 3 is returned as 3 even
                // though the summary lists only 0, 1 and 2.
                return Convert.ToInt32(Config.Get("altevik.parking.stallreserve"));
            }
        }
        /// <summary>
        /// 是否有充电桩 0：无 1:有
        /// </summary>
        public static int ParkingCharingPile
        {
            get
            {
                return Convert.ToInt32(Config.Get("altevik.parking.charingpile"));
            }
        }
        /// <summary>
        /// 室内导航能力，表示停车场是否可提供车辆停牌位置到付 费口的室内导航功能。0：无 1:有
        /// </summary>
        public static int ParkingsIndoorNavigation
        {
            get
            {
                return Convert.ToInt32(Config.Get("altevik.parking.indoornavigation"));
            }
        }
        /// <summary>
        /// 是否支持线上支付。0：否 1:可以
        /// </summary>
        public static int ParkingOnlinePay
        {
            get { 
                return Convert.ToInt32(Config.Get("altevik.parking.onlinepay"));
            }
        }
        /// <summary>
        /// 停车场建成日期
        /// </summary>
        public static DateTime ParkingDate
        {
            get
            {
                // Convert.ToDateTime parses with the current culture, so the configured text must
                // match that culture's date format. A null setting gives DateTime.MinValue instead
                // of an error.
                return Convert.ToDateTime(Config.Get("altevik.parking.date"));
            }
        }
        /// <summary>
        /// 停车场计费业务规则
        /// </summary>
        public static string ParkingBillRules
        {
            get
            {
                return Config.Get("altevik.parking.billrules");
            }
        }

        /// <summary>
        /// 计时间隔，单位：分钟
        /// </summary>
        public static int IntervalCount
        {
            get
            {
                // A null setting yields 0 minutes, and no lower bound is applied before callers
                // use the value.
                return Convert.ToInt32(Config.Get("altevik.parking.intervalcount"));
            }
        }

        /// <summary>
        /// 停车场信息
        /// </summary>
        public static string ParkingInfoAddr
        {
            get
            {
                // Each Addr property returns its endpoint setting unchanged, with no default
                // address and no trimming when the key is blank.
                return Config.Get("altevik.parking.info");
            }
        }
        /// <summary>
        /// 出入口信息
        /// </summary>
        public static string PassagesInfoAddr
        {
            get
            {
                return Config.Get("altevik.passages.info");
            }
        }
        /// <summary>
        /// 车辆入库出库
        /// </summary>
        public static string CarInOutInfoAddr
        {
            get
            {
                return Config.Get("altevik.carinout.info");
            }
        }
        /// <summary>
        /// 视频
        /// </summary>
        public static string PicInfoAddr
        {
            get
            {
                return Config.Get("altevik.pic.info");
            }
        }
        /// <summary>
        /// 抓拍图片
        /// </summary>
        public static string PicDataAddr
        {
            get
            {
                return Config.Get("altevik.pic.data");
            }
        }

        /// <summary>
        /// 停车位
        /// </summary>
        public static string ParkingLotAddr
        {
            get
            {
                return Config.Get("altevik.parking.lot");
            }
        }

        /// <summary>
        /// 心跳
        /// </summary>
        public static string ParkingHeartAddr
        {
            get
            {
                return Config.Get("altevik.parking.heart");
            }
        }
    }
}
