/*
 * Abstract base for PUT requests. It reports HttpType.Put and sends the package's ToString()
 * result as the request body.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public abstract class YFPutReqPackage : YFReqPackage
    {
        public override HttpType HttpType
        {
            get
            {
                return HttpType.Put;
            }
        }

        protected override string GetRequestData()
        {
            return ToString();
        }
    }
}
