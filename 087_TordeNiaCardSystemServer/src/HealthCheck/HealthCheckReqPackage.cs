/*
 * Request package type for health checks, with its command code in PACKAGE_TYPE.
 */
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.HealthCheck
{    
    public class HealthCheckReqPackage : ClientReqPackage
    {
        public const int PACKAGE_TYPE = 0xF50001;

        public HealthCheckReqPackage()
        {
            
        }
    }
}
