/*
 * Reply to the whitelist-clear request, matched by command 40 and carrying the same display name
 * as the request.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 闸机白名单清空
    /// </summary>
    public class SKCardClearResPackage : SKSingleResPackage
    {
        public SKCardClearResPackage()
        {
            this.Command = 40;
        }

        public override string GetPackageName()
        {
            return "清空白名单";
        }
    }
}
