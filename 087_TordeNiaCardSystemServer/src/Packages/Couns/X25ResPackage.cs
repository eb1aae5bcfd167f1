/*
 * Response for command 37 (0x25) with a 6-byte card number.
 */
namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 读卡用户数据回应
    /// </summary>
    public class X25ResPackage : CounsResPackage
    {
        public X25ResPackage()
        {
            this.Command = 37;
            this.ReqRes = (byte)PkgTypes.Response;
            this.Data = new byte[6];
            this.PackageKeyValue = this.Command.ToString();
        }

        #region 属性
        /// <summary>
        /// 卡编号
        /// </summary>
        public int CardNumber
        {
            // The getter parses the six bytes as ASCII digits through BytesToNumber. The setter
            // replaces Data with the two-digits-per-byte form from NumberToBytes.
            get { return this.BytesToNumber(this.Data); }
            set { this.Data = this.NumberToBytes(value, 6); }
        }
        #endregion
    }
}
