/*
 * Builds a three-byte command 0x2980 read request with sector, read mode and card type in bytes
 * 0–2. All three start as 0xFF, so any field left unset is sent as 0xFF instead of zero.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2980ReqPackage : ReqPackage
    {
        /// <summary>
        /// 读取扇区 1
        /// </summary>
        public X2980ReqPackage()
        {
            Data = new byte[3];

            for (int i = 0; i < 3; i++)
            {
                Data[i] = 0xFF;
            }
            Command = 0x2980;
            ReqRes = 0;//请求
            SrcAddr = 0xFEFE;
            DestAddr = 1;
        }

        public byte SectorNum
        {
            set { Data[0] = value; }
        }

        public byte ReadPurview
        {
            set { Data[1] = value; }
        }

        public byte CardType
        {
            set
            {
                Data[2] = value;
            }
        }
    }
}
