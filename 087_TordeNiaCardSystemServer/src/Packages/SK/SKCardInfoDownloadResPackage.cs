/*
 * Reply to the single-card whitelist download, matched by command 6; it adds no fields beyond
 * those of SKSingleResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机白名单下发
    /// </summary>
    public class SKCardInfoDownloadResPackage : SKSingleResPackage
    {
        public SKCardInfoDownloadResPackage()
        {
            this.Command = 6;
        }

        public override string GetPackageName()
        {
            return "下发白名单";
        }
    }
}
