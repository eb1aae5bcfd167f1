using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Entrance
{
    /// <summary>
    /// 门禁通行事件响应结果
    /// </summary>
    [Serializable]
    [DataContract()]
    public class EntranceGetEventResponse
    {
        /// <summary>
        /// 设备号
        /// </summary>
        [DataMember()]
        public string deviceId { get; set; }

        /// <summary>
        /// 读头号
        /// </summary>
        [DataMember()]
        public long channel { get; set; }

        /// <summary>
        /// 通行时间
        /// </summary>
        [DataMember()]
        public string triggerTime { get; set; }

        /// <summary>
        /// 证件类型
        /// 1-身份证，2-港澳通行证，3-台湾通行证，4-护照，5-武装警察证，0-其他
        /// </summary>
        [DataMember()]
        public int credentialType { get; set; }

        /// <summary>
        /// 证件号码
        /// 身份证18位数
        /// </summary>
        [DataMember()]
        public string credentialNo { get; set; }

        /// <summary>
        /// 通行认证方式类别码
        /// </summary>
        [DataMember()]
        public int certifiedTypeCode { get; set; }

        /// <summary>
        /// 门禁卡ID
        /// 如果类别码不是刷卡，卡ID传unknown
        /// </summary>
        [DataMember()]
        public string cardId { get; set; }

        /// <summary>
        /// 通行方向
        /// in/out/unknown
        /// </summary>
        [DataMember()]
        public string visit { get; set; }

        /// <summary>
        /// 房屋编号
        /// </summary>
        [DataMember()]
        public string houseCode { get; set; }

        /// <summary>
        /// 人脸比对分数
        /// </summary>
        [DataMember()]
        public decimal similarity { get; set; }

        /// <summary>
        /// 事件图片
        /// </summary>
        [DataMember()]
        public string eventPicUrl { get; set; }
    }
}
