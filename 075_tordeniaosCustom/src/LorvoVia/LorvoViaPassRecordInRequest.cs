using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    /// <summary>
    /// 数据请求的类
    /// </summary>
    [DataContract]
    public class LorvoViaPassRecordInRequest
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parklotCode")]
        public string ParklotCode { get; set; }

        /// <summary>
        /// 记录唯一编号
        /// </summary>
        [DataMember(Name = "uniqueNo")]
        public string UniqueNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plate")]
        public string Plate { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "plateColor")]
        public string PlateColor { get; set; }

        /// <summary>
        /// 通行时间
        /// </summary>
        [DataMember(Name = "passTime")]
        public string PassTime { get; set; }

        /// <summary>
        /// 车道编号
        /// </summary>
        [DataMember(Name = "laneCode")]
        public string LaneCode { get; set; }


        /// <summary>
        /// 通行类型
        /// </summary>
        [DataMember(Name = "passTypeCode")]
        public string PassTypeCode { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        [DataMember(Name = "picPath")]
        public string PicPath { get; set; }

        /// <summary>
        /// 车 牌图片
        /// </summary>
        [DataMember(Name = "platePicPath")]
        public string PlatePicPath { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember(Name = "opUser")]
        public string OpUser { get; set; }
    }
}
