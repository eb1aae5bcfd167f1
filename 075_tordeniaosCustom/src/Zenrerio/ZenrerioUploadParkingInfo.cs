/*
 * Defines the request that reports a parking lot's static description together with its live space
 * counts. ZenrerioUploadParkingInfo wraps an UploadParkingInfoModel under the JSON key "data". The
 * model's From method fills it mostly from configuration and takes only three live numbers from an
 * AreaRealtimeStallInfo. The caller then places the result into the request's Data property.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 停车场上报
    /// </summary>
    [DataContract]
    public class ZenrerioUploadParkingInfo : ZenrerioRequest
    {
        /// <summary>
        /// Serialized as "data", so the payload sits under that key next to whatever
        /// ZenrerioRequest contributes.
        /// </summary>
        [DataMember( Name = "data" )]
        public UploadParkingInfoModel Data { get; set; }

        /// <summary>
        /// Leaves Data null. Callers assign it, usually from UploadParkingInfoModel.From.
        /// </summary>
        public ZenrerioUploadParkingInfo()
        {
            
        }
    }

    /// <summary>
    /// 停车场实时车位上报模型
    /// </summary>
    [DataContract]
    public class UploadParkingInfoModel
    {
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember( Name = "parkingCode" )]
        public string ParkingCode { get; set; }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember( Name = "parkingName" )]
        public string ParkingName { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        [DataMember( Name = "address" )]
        public string Address { get; set; }

        /// <summary>
        /// 所属区县编码
        /// </summary>
        [DataMember( Name = "regionCode" )]
        public string RegionCode { get; set; }

        /// <summary>
        /// 所属街道编码
        /// </summary>
        [DataMember( Name = "areaCode" )]
        public string AreaCode { get; set; }

        /// <summary>
        /// 付费类型
        /// （0：未知；1：全免费；2：路内免费；3：路内收费；4：路外免费；5：路外收费）
        /// </summary>
        [DataMember( Name = "priceType" )]
        public int PriceType { get; set; }

        /// <summary>
        /// 进道路收费类型
        /// （0：未知；1：工作时间收费，非工作日一律免费；2：工作时间收费，非工作日时间收费；3：工作时间收费，非工作日时间一律免费）
        /// </summary>
        [DataMember( Name = "inroadFeesType" )]
        public string InroadFeesType { get; set; }

        /// <summary>
        /// 停车场费率
        /// （超过半小时计30分钟，不足半小时计30分钟，日均包时489/（12*24])
        /// </summary>
        [DataMember( Name = "feeScale" )]
        public string FeeScale { get; set; }

        /// <summary>
        /// 开放时间
        /// </summary>
        [DataMember( Name = "openTime" )]
        public string OpenTime { get; set; }

        /// <summary>
        /// 停车模式 (1：占道泊车；2；建筑物内部泊车；3：建筑物外部车场泊车)
        /// </summary>
        [DataMember( Name = "parkingPattern" )]
        public int ParkingPattern { get; set; }

        /// <summary>
        /// 停车场位置
        /// （0：路内；1：路外）
        /// </summary>
        [DataMember( Name = "parkingLocate" )]
        public int ParkingLocate { get; set; }

        /// <summary>
        /// 停车场类型
        /// </summary>
        [DataMember( Name = "parkingType" )]
        public int ParkingType { get; set; }

        /// <summary>
        /// 与建筑关系
        /// （1：商场；2：写字楼；3：学校；4：医院；5：酒店；6：政府机关；7：园区；8：小区；9：展馆；10：住宅）
        /// </summary>
        [DataMember( Name = "attachedType" )]
        public string AttachedType { get; set; }

        /// <summary>
        /// 配建类型
        /// （1：独立车场；2：商住配建；3：停车楼；4：停车大厦；5：地下停车库；6：地面停车场；7：路内停车）
        /// </summary>
        [DataMember( Name = "buildType" )]
        public int BuildType { get; set; }

        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember( Name = "totalBerthNum" )]
        public int TotalBerthNum { get; set; }

        /// <summary>
        /// 开放车位数
        /// </summary>
        [DataMember( Name = "openBerthNum" )]
        public int OpenBerthNum { get; set; }

        /// <summary>
        /// WGS-84坐标x 经度 113.558197
        /// </summary>
        [DataMember( Name = "x" )]
        public string X { get; set; }

        /// <summary>
        /// WGS-84坐标y 纬度 34.786717
        /// </summary>
        [DataMember( Name = "y" )]
        public string Y { get; set; }

        /// <summary>
        /// 百度地图坐标系 经度 113.564751
        /// </summary>
        [DataMember( Name = "bmapX" )]
        public string BmapX { get; set; }

        /// <summary>
        /// 百度地图纬度 纬度 34.795234
        /// </summary>
        [DataMember( Name = "bmapY" )]
        public string BmapY { get; set; }

        /// <summary>
        /// 国测局坐标系 经度 113.564751
        /// </summary>
        [DataMember( Name = "gmapX" )]
        public string GmapX { get; set; }

        /// <summary>
        /// 国测局纬度 纬度 34.795234
        /// </summary>
        [DataMember( Name = "gmapY" )]
        public string GmapY { get; set; }

        /// <summary>
        /// 临时车总数
        /// </summary>
        [DataMember( Name = "tempTotalNum" )]
        public int TempTotalNum { get; set; }

        /// <summary>
        /// 月租车总数
        /// </summary>
        [DataMember( Name = "intrinsicTotalNum" )]
        public int IntrinsicTotalNum { get; set; }

        /// <summary>
        /// 固定来访车总数
        /// </summary>
        [DataMember( Name = "visitorTotalNum" )]
        public int IntvisitorTotalNum { get; set; }

        /// <summary>
        /// 固定充电车车总数
        /// </summary>
        [DataMember( Name = "chargeTotalNum" )]
        public int ChargeTotalNum { get; set; }

        /// <summary>
        /// 数据上传时间
        /// 格式：2016-01-01 00:00:00
        /// </summary>
        [DataMember( Name = "uploadTime" )]
        public string UploadTime { get; set; }

        /// <summary>
        /// Builds a report from one realtime snapshot and returns null if the snapshot is null. It
        /// reads configuration on every call, so changes to the config keys show up in the next
        /// report. PriceType, ParkingLocate and ParkingType go through int.Parse. A missing key
        /// makes int.Parse throw ArgumentNullException, and a non-numeric value makes it throw
        /// FormatException, so no model is produced in either case. ParkingPattern, AttachedType
        /// and BuildType come from ZenrerioConfig instead of Config.Get.
        /// </summary>
        public static UploadParkingInfoModel From( AreaRealtimeStallInfo model )
        {
            if ( model == null )
            {
                return null;
            }

            // Both TotalBerthNum and OpenBerthNum are set to model.Total. IntrinsicTotalNum uses
            // Reserve when it is positive and otherwise falls back to Total: Reserve 50 with Total
            // 200 gives 50, and Reserve 0 gives 200. TempTotalNum is TempUsed. The visitor and
            // charging counts are fixed at 0, and the WGS-84 X and Y are empty strings; only the
            // Baidu and national-survey coordinates come from configuration. UploadTime is the
            // local clock, formatted as "yyyy-MM-dd HH:mm:ss".
            return new UploadParkingInfoModel()
            {
                ParkingCode = Config.Get( "system.parkID" ),
                ParkingName = Config.Get( "system.parkName" ),
                Address = Config.Get( "zenrerio.Address" ),
                RegionCode = Config.Get( "zenrerio.RegionCode" ),
                AreaCode = Config.Get( "zenrerio.AreaCode" ),
                PriceType = int.Parse( Config.Get("zenrerio.PriceType") ),
                InroadFeesType = Config.Get( "zenrerio.InroadFeesType" ),
                FeeScale = Config.Get( "zenrerio.FeeScale" ),
                OpenTime = Config.Get( "zenrerio.OpenTime" ),
                ParkingPattern = ZenrerioConfig.ParkingPattern,
                ParkingLocate = int.Parse( Config.Get("zenrerio.ParkingLocate") ),
                ParkingType = int.Parse( Config.Get("zenrerio.ParkingType") ),
                AttachedType = ZenrerioConfig.AttachedType,
                BuildType = ZenrerioConfig.BuildType,
                TotalBerthNum = model.Total,
                OpenBerthNum = model.Total,
                X = "",
                Y = "",
                BmapX = Config.Get( "zenrerio.BmapX" ),
                BmapY = Config.Get( "zenrerio.BmapY" ),
                GmapX = Config.Get( "zenrerio.GmapX" ),
                GmapY = Config.Get( "zenrerio.GmapY" ),
                TempTotalNum = model.TempUsed,
                IntrinsicTotalNum = model.Reserve > 0 ? model.Reserve : model.Total,
                IntvisitorTotalNum = 0,
                ChargeTotalNum = 0,
                UploadTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" ),
            };
        }
    }
}
