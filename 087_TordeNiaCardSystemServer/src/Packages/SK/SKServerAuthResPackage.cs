
/*
 * Server answer to a verification request, built on the door-open command. It keeps cmd 1, status
 * and the display message, then sets ReqRes 1 and CommandReply 0.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科认证回复
    /// </summary>
    public class SKServerAuthResPackage : SKDoorOpenReqPackage
    {
        public override bool IsRequest
        {
            get
            {
                return false;
            }
        }

        public SKServerAuthResPackage() : base()
        {
            this.ReqRes = 1;
            this.CommandReply = 0;
        }

        public override string GetPackageName()
        {
            return "服务端认证";
        }
    }
}
