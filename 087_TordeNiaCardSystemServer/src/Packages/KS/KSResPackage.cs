/*
 * Base for KS response packages, with IsRequest fixed at false; KSExceptionPackage derives from
 * it.
 */
namespace TordeNia.CardSystem.Server.Packages.KS
{
    /// <summary>
    /// 跨门响应包
    /// </summary>
    public class KSResPackage : KSPackage
    {
        public override bool IsRequest
        {
            get{return false;}
        }


        public KSResPackage() { }
    }
}
