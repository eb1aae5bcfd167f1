/*
 * Request for command 0x1207, addressed from 0xFEFE to 0x0001, with a 5-byte payload of sector
 * settings, one byte per setter.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X1207ReqPackage : ReqPackage
    {
        public X1207ReqPackage()
        {
            int flagLength = 5;
            this.Data = new byte[flagLength];

            // Every byte starts as 0xFF, so any setting left unassigned is sent as 0xFF, not 0.
            for (int i = 0; i < flagLength; i++)
            {
                this.Data[i] = 0xFF;
            }

            this.Command = 0x1207;
            this.ReqRes = 0;
            this.SrcAddr = 0xFEFE;
            this.DestAddr = 0x0001;
        }

        public byte SectorNum { set { this.Data[0] = value; } }
        public byte PUseSector1 { set { this.Data[1] = value; } }
        public byte AUseSector1 { set { this.Data[2] = value; } }
        public byte AUseSector2 { set { this.Data[3] = value; } }
        public byte LSector { set { this.Data[4] = value; } }
    }
}
