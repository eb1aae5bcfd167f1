/*
 * Time-sync packets for command 29, which is 0x1D in hex. The response carries a 13-byte time in
 * CounsPackage's Bytes13 format. The request sets no payload, so its Data stays the empty array
 * from the base constructor. Both packets use "29" as their key.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 东方校时应答
    /// </summary>
    public class X1DResPackage : CounsResPackage
    {
        public X1DResPackage()
        {
            this.Command = 29;
            this.ReqRes = (byte)PkgTypes.Response;
            this.Data = new byte[13];
            this.PackageKeyValue = this.Command.ToString();
        }

        #region AttributesAndEvents

        /// <summary>
        /// 系统时间
        /// </summary>
        public DateTime Time
        {
            get { return this.Bytes13ToDateTime(this.Data); }
            set { this.Data = this.DateTimeToBytes13(value); }
        }
        #endregion
    }

    /// <summary>
    /// 东方校时请求（用于请求服务端校时）
    /// </summary>
    public class X1DReqPackage : CounsReqPackage
    {
        public X1DReqPackage()
        {
            this.Command = 29;
            this.ReqRes = (byte)PkgTypes.Request;//0请求
            this.PackageKeyValue = 29.ToString();
        }
    }
}
