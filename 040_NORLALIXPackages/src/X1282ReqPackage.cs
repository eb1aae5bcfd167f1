/*
 * Builds request 0x1282 with ReqRes 0x00 and an empty payload, so it carries only the command.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X1282ReqPackage : ReqPackage
    {
        public X1282ReqPackage()
            : base()
        {
            this.Command = 0x1282;
            this.ReqRes = 0x00;
            this.Data = new byte[0];
        }
    }
}
