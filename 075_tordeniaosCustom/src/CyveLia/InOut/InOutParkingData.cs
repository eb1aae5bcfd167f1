using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.CyveLia.InOut
{
    /// <summary>
    /// 停车出入场信息
    /// </summary>
    [DataContract]
    public class InOutParkingData
    {
        /// <summary>
        /// 广场编号
        /// </summary>
        [DataMember(Name = "plazaId")]
        public string PlazaId { get; set; }

        /// <summary>
        /// 商家编号
        /// </summary>
        [DataMember(Name = "merchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carLicense")]
        public string CarLicense { get; set; }

        /// <summary>
        /// 出入场时间，毫秒数LONG
        /// </summary>
        [DataMember(Name = "inOutTime")]
        public long InOutTime { get; set; }

        /// <summary>
        /// 车品牌
        /// </summary>
        [DataMember(Name = "carBrand")]
        public string CarBrand { get; set; }

        /// <summary>
        /// 车颜色
        /// </summary>
        [DataMember(Name = "carColor")]
        public string CarColor { get; set; }

        /// <summary>
        /// 停车缴费
        /// </summary>
        [DataMember(Name = "parkingFee")]
        public string ParkingFee { get; set; }

        /// <summary>
        /// 停车类型：预约入场-3，预约出场-4，入场-1，出场-2
        /// </summary>
        [DataMember(Name = "dataType")]
        public int DataType { get; set; }

        /// <summary>
        /// 哨岗编号
        /// </summary>
        [DataMember(Name = "sentryBox")]
        public string SentryBox { get; set; }

        /// <summary>
        /// 封片型号：小车-1，大车-2，摩托车-4
        /// </summary>
        [DataMember(Name = "carSize")]
        public int CarSize { get; set; }
    }
}
