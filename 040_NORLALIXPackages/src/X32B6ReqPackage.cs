/*
 * Builds request 0x32B6 with a 2-byte payload: the reader board number at byte 0 and a start or
 * end code at byte 1.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32B6ReqPackage : ReqPackage
    {
        public X32B6ReqPackage()
            : base()
        {
            this.Command = 0x32B6;
            this.ReqRes = 0x00;
            this.Data = new byte[2];
        }

        public int ReaderBoardNo
        {
            get { return this.Data[0]; }
            set
            {
                // The int is cast to byte, so 300 is stored as 44.
                this.Data[0] = (byte)value;
            }
        }

        public bool RequestStarting
        {
            get { return this.Data[1] == 0x01; }
            set
            {
                // Starting and ending share byte 1, so the last setter called wins. Setting either
                // one to false writes 0, which also clears the other.
                this.Data[1] = (byte)(value ? 0x01 : 0x00);
            }
        }

        public bool RequestEnding
        {
            get { return this.Data[1] == 0x02; }
            set
            {
                this.Data[1] = (byte)(value ? 0x02 : 0x00);
            }
        }
    }
}
