/*
 * Builds request 0x1343 with ReqRes 0x00 and an empty payload, so it carries only the command.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X1343ReqPackage : ReqPackage
    {
        public X1343ReqPackage()
            : base()
        {
            this.Command = 0x1343;
            this.ReqRes = 0x00;
            this.Data = new byte[0];
        }
    }
}
