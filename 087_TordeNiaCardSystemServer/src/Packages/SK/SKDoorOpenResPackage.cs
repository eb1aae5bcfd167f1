
/*
 * Device answer to the remote door-open command; UnPack maps incoming cmd 1 to this type, and
 * status 0 means success.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科开门确认消息
    /// </summary>
    public class SKDoorOpenResPackage : SKSingleResPackage
    {
        public SKDoorOpenResPackage()
            : base()
        {
            this.Command = 0x01;
        }

        public override string GetPackageName()
        {
            return "远程开门";
        }
    }
}
