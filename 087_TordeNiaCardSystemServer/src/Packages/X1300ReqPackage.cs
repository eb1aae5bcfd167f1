/*
 * Request for command 0x1300 whose single payload byte holds the language code. The payload starts
 * zeroed, so an unset language is sent as 0.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置语言
    /// </summary>
    public class X1300ReqPackage : ReqPackage
    {
        public X1300ReqPackage()
        {
            this.Data = new byte[1];
            this.Command = 0x1300;
            this.ReqRes = 0;
        }

        /// <summary>
        /// 设置语言:0中文,1英文
        /// </summary>
        public byte Language
        {
            set { Data[0] = value; }
        }
    }
}
