/*
 * Request that sets how a gate cuts the useful part out of a scanned QR code, sent as command 32
 * with Group 2002 and QRApp 5.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机二维码有效值截取规则设置
    /// </summary>
    public class SKConfigQrcodeCutRuleReqPackage : SKReqPackage
    {
        /// <summary>
        /// Command and Group match the Bluetooth key request, so only QRApp 5 versus 1 separates
        /// the two; CutStart and CutLength stay 0 until set.
        /// </summary>
        public SKConfigQrcodeCutRuleReqPackage()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;
            this.Group = 2002;
            this.QRApp = 5;
        }

        public override string GetPackageName()
        {
            return "设置二维码截取规则";
        }

        /// <summary>
        /// 2002组      
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 固定值5
        /// </summary>
        [DataMember(Name = "qrApp")]
        public int QRApp { get; set; }

        /// <summary>
        /// 二维码UUID截取第几位开始（第一位取值是0）
        /// </summary>
        [DataMember(Name = "cutStart")]
        public int CutStart { get; set; }

        /// <summary>
        /// 取几位
        /// </summary>
        [DataMember(Name = "cutLength")]
        public int CutLength { get; set; }
    }
}
