/*
 * Request with command 6 that pushes a single card to a gate's whitelist. Its card id, physical
 * type, validity start and end, and function flag carry the same DataMember names (value, type,
 * start, end, flag) as SKCardInfo, so one card is described with the same keys in both.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机白名单下发
    /// </summary>
    public class SKCardInfoDownloadReqPackage : SKReqPackage
    {
        /// <summary>
        /// The reply for command 6 is SKCardInfoDownloadResPackage; CommandReply is 1 as in the
        /// other SK requests here, and every card field starts at null or 0 until the caller sets
        /// it.
        /// </summary>
        public SKCardInfoDownloadReqPackage()
        {
            this.Command = 6;
            this.ReqRes = 0;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "下发白名单";
        }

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
        /// 1、可开2、可巡逻3、可监察4、可开门禁，
        /// </summary>
        [DataMember(Name = "flag")]
        public int Flag { get; set; }
    }
}
