/*
 * Builds health-check response packages with normal status and command 0x1103.
 */
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.HealthCheck
{
    public class HealthCheckResPackage : ServerResPackage
    {        
        public const int PACKAGE_TYPE = 0x1103;
        
        public static Package Create()
        {
            // A new sequence number from PackageUtility becomes the version stored in
            // PackageKeyValue.
            return Create((int)PackageUtility.NewSeqNo());
        }

        public static Package Create(int version)
        {
            var p = new HealthCheckResPackage();
            // The version is stored as text in PackageKeyValue.
            p.PackageKeyValue = version.ToString();
            p.Status = (int)ResStatus.Normal;
            p.Command = HealthCheckResPackage.PACKAGE_TYPE;
            return p;
        }        
    }
}
