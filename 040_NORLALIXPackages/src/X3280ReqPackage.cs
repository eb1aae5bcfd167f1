/*
 * Builds request 0x3280 with ReqRes 0x00 and an empty payload, so it carries only the command.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X3280ReqPackage : ReqPackage
    {
        public X3280ReqPackage() : base()
        {
            this.Command = 0x3280;
            this.ReqRes = 0x00;
            this.Data = new byte[0];
        }
    }
}
