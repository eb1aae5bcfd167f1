/*
 * Base for KS request packages, with IsRequest fixed at true for every subclass.
 */
namespace TordeNia.CardSystem.Server.Packages.KS
{
    /// <summary>
    /// 跨闸请求包
    /// </summary>
    public class KSReqPackage : KSPackage
    {
        public override bool IsRequest
        {
            get { return true; }
        }

        public KSReqPackage() { }
    }
}
