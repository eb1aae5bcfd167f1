/*
 * Subscription request package fixed to command 0x0028; KSLocalPack deserializes incoming JSON
 * text into this type.
 */
namespace TordeNia.CardSystem.Server.Packages.KS
{
    /// <summary>
    /// 消息订阅请求包
    /// </summary>
    public class KSIORecordReqPackage : KSReqPackage
    {
        /// <summary>
        /// 消息订阅包解析
        /// </summary>
        public KSIORecordReqPackage()
        {
            Command = 0x0028;
        }

        public override string GetPackageName()
        {
            return "消息订阅";
        }
    }
}
