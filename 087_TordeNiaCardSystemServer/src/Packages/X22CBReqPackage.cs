/*
 * Request with command 8907 and no payload set here, used to query the card switch values.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询卡开关值请求帧
    /// </summary>
    public class X22CBReqPackage : ReqPackage
    {
        public X22CBReqPackage()
        {
            this.Command = 8907;
            this.ReqRes = 0;
        }
    }  
}
