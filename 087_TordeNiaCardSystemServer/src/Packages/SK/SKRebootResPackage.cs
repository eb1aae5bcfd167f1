/*
 * Device answer to the reboot command, produced by UnPack for cmd 2; status 0 means success.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    public class SKRebootResPackage : SKSingleResPackage
    {
        public SKRebootResPackage()
            : base()
        {
            this.Command = 0x02;
        }

        public override string GetPackageName()
        {
            return "重启设备";
        }
    }
}
