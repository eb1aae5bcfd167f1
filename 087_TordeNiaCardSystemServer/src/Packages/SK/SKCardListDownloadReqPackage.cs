/*
 * Batch form of the whitelist download under command 7. The request carries a list of SKCardInfo
 * entries and the reply a list of SKCardListDownloadResult entries, one per card. Both list
 * properties start null, and neither constructor creates them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机白名单批量下发
    /// </summary>
    public class SKCardListDownloadReqPackage : SKReqPackage
    {
        public SKCardListDownloadReqPackage()
        {
            this.Command = 7;
            this.ReqRes = 0;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "批量下发白名单";
        }

        /// <summary>
        /// 卡信息数组
        /// </summary>
        [DataMember(Name = "list")]
        public List<SKCardInfo> List { get; set; }
    }

    /// <summary>
    /// Unlike the single-card reply, this derives from SKResPackage rather than SKSingleResPackage
    /// and adds the list of per-card results.
    /// </summary>
    public class SKCardListDownloadResPackage : SKResPackage
    {
        public SKCardListDownloadResPackage()
        {
            this.Command = 7;
        }

        public override string GetPackageName()
        {
            return "批量下发白名单";
        }

        /// <summary>
        /// 卡信息数组
        /// </summary>
        [DataMember(Name = "list")]
        public List<SKCardListDownloadResult> List { get; set; }
    }

    /// <summary>
    /// Status is held as a string, not a number, so code reading it compares text such as "1" or
    /// "0" rather than integers.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SKCardListDownloadResult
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
        /// 2：二维码
        /// 3：身份证
        /// </summary>
        [DataMember(Name = "type")]
        public int Type { get; set; }

        /// <summary>
        /// 卡权限类型
        /// 1、可开2、可巡逻3、监测
        /// </summary>
        [DataMember(Name = "flag")]
        public int Flag { get; set; }

        /// <summary>
        /// 1在白名单中 0不在白名单中
        /// </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
    }
}
