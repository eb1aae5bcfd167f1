/*
 * Request with command 40 that asks a gate to empty its whitelist; CommandReply is 1, and its
 * reply is SKCardClearResPackage with the same command.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机白名单清空
    /// </summary>
    public class SKCardClearReqPackage : SKReqPackage
    {
        public SKCardClearReqPackage()
        {
            this.Command = 40;
            this.ReqRes = 0;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "清空白名单";
        }
    }
}
