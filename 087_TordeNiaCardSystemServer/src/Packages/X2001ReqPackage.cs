/*
 * Request for command 0x2001 with a one-byte payload carrying the register type; the byte stays 0
 * until Type is set.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2001ReqPackage : ReqPackage
    {
        public X2001ReqPackage()
        {
            Command = 0x2001;
            ReqRes = 0;
            Data = new byte[1];
        }

        /// <summary>
        /// Register type:1 tcp,2 tcpc,3 udp
        /// </summary>
        public byte Type
        {
            set { Data[0] = value; }
        }
    }
}
