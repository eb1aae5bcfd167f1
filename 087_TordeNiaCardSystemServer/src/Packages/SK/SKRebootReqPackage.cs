/*
 * Builds the reboot command, cmd 2. UnPack parses the device's answer into SKRebootResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 重启设备
    /// </summary>
    public class SKRebootReqPackage : SKReqPackage
    {
        public SKRebootReqPackage()
            : base()
        {
            this.Command = 0x02;
            this.ReqRes = 1;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "重启设备";
        }
    }
}
