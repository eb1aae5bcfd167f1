/*
 * Offline record a device submits. UnPack parses cmd 81 (0x51) into it, and it reuses all of the
 * SKServerAuthReqPackage card fields.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科脱机验证记录请求
    /// </summary>
    public class SKIORecordReqPackage : SKServerAuthReqPackage
    {
        public SKIORecordReqPackage()
            : base()
        {
            this.Command = 0x51;
        }

        public override string GetPackageName()
        {
            return "设备主动提交脱机验证记录";
        }
    }
}
