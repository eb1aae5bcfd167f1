/*
 * Builds the request that asks a device for its clock; it carries no body, only the command code
 * that ZSLocalPack.UnPack also uses to route the ZSGetTimeResPackage reply.
 */
using Newtonsoft.Json;


namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 获取时间请求包 by Mqtt
    /// </summary>
    public class ZSGetTimeReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "ss_get_timing";

        public ZSGetTimeReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }


        #region 继承方法
        public override string GetPackageName()
        {
            return "获取时间";
        }
        #endregion
    }
}
