using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// Item of the batch upload list. Its fields and codes match SKCardInfoDownloadReqPackage.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SKCardInfo
    {
        /// <summary>
        /// 卡ID
        /// </summary>
        [DataMember(Name = "value")]
        public string Value { get; set; }

        /// <summary>
        /// 卡物理类型
        /// 0：M1卡
        /// 1：CPU卡
        /// 2：手机二维码
        /// 3：虚拟（设备端自动识别）
        /// 4: IDCard（二代证）
        /// </summary>
        [DataMember(Name = "type")]
        public int Type { get; set; }

        /// <summary>
        /// 有效期起始时间（时间戳格式：2015-01-01 00:00:00）
        /// </summary>
        [DataMember(Name = "start")]
        public string Start { get; set; }

        /// <summary>
        /// 有效期结束时间（时间戳格式：2016-01-01 00:00:00）
        /// </summary>
        [DataMember(Name = "end")]
        public string End { get; set; }

        /// <summary>
        /// 卡功能类型
        /// 1、可开
        /// 2、可巡逻
        /// 3、可监察
        /// 4、可开门禁，
        /// </summary>
        [DataMember(Name = "flag")]
        public int Flag { get; set; }
    }
}
