/*
 * Request with command 34 and no fields of its own that asks a gate for its status; CommandReply
 * is 1.
 */
namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机状态查询
    /// </summary>
    public class SKDoorStatusQueryReqPackage : SKReqPackage
    {
        public SKDoorStatusQueryReqPackage()
        {
            this.Command = 34;
            this.ReqRes = 0;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "查询门状态";
        }
    }
}
