/*
 * Builds request 0x32D0 with ReqRes 0x00 and an empty payload, so it carries only the command.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32D0ReqPackage : ReqPackage
    {
        public X32D0ReqPackage()
            : base()
        {
            this.Command = 0x32D0;
            this.ReqRes = 0x00;
            this.Data = new byte[0];
        }
    }
}
