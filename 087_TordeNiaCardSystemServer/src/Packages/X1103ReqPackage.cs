/*
 * Request for command 0x1103 that is preset to destination 0x1f41 and carries one payload byte,
 * set through Action.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X1103ReqPackage : ReqPackage
    {
        public X1103ReqPackage()
        {
            Command = 0x1103;
            Data = new byte[1];
            DestAddr = 0x1f41;
        }

        public byte Action { set { Data[0] = value; } }

    }
}
