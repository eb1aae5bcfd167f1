/*
 * Builds a one-byte command 0x2906 request whose byte is preset to 0xFF, so an unset Sector goes
 * out as 0xFF rather than zero.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2906ReqPackage : ReqPackage
    {

        public X2906ReqPackage()
        {
            Data = new byte[1];

            for (int i = 0; i < 1; i++)
            {
                Data[i] = 0xFF;
            }
            Command = 0x2906;
            ReqRes = 0;//请求
            SrcAddr = 0xFEFE;
            DestAddr = 1;//初始是1
        }
        /// <summary>
        /// 扇区
        /// </summary>
        public byte Sector
        {
            set { Data[0] = value; }
        }
    }
}
