/*
 * Device answer to the set-time command, produced by UnPack for cmd 5; status 0 means success.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    public class SKSetTimeResPackage : SKSingleResPackage
    {
        public SKSetTimeResPackage()
            : base()
        {
            this.Command = 0x05;
        }

        public override string GetPackageName()
        {
            return "配置设备时间";
        }
    }
}
