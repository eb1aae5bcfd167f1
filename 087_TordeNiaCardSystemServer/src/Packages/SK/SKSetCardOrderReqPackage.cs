using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 设置正反序
    /// </summary>
    public class SKSetCardOrderReqPackage : SKReqPackage
    {
        /// <summary>
        /// Group 2001 of command 32. MfBig defaults to 1, forward order.
        /// </summary>
        public SKSetCardOrderReqPackage()
            : base()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;

            this.Group = 2001;
            // MfBig is always written to the JSON, including 0 (reverse order).
            this.MfBig = 1;
        }

        public override string GetPackageName()
        {
            return "设置正反序";
        }

        /// <summary>
        /// group
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 刷卡号为 MF 卡序号，1 正序、 0 反序
        /// </summary>
        [DataMember(Name = "mfBig")]
        public int MfBig { get; set; }
    }
}
