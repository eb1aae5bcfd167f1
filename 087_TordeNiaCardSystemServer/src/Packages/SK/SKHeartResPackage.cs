/*
 * Heartbeat answer with cmd 0; its status comes from SKSingleResPackage, where 0 means success.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    public class SKHeartResPackage : SKSingleResPackage
    {
        public SKHeartResPackage()
            : base()
        {
            this.Command = 0;
        }

        public override string GetPackageName()
        {
            return "心跳";
        }
    }
}
