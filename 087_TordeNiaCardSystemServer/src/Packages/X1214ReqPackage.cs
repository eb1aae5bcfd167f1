/*
 * Request for command 0x1214 whose 4-byte payload holds Com1 to Com4 in bytes 0 to 3; unset bytes
 * stay zero.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X1214ReqPackage : ReqPackage
    {
        public X1214ReqPackage()
            : base()
        {
            this.Data = new byte[4];
            this.Command = 0x1214;
            this.ReqRes = 0;
        }

        public byte Com1 { set { Data[0] = value; } }
        public byte Com2 { set { Data[1] = value; } }
        public byte Com3 { set { Data[2] = value; } }
        public byte Com4 { set { Data[3] = value; } }
    }
}
