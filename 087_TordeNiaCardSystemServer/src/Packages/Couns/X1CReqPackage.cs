/*
 * Request for command 28 (0x1C) that carries a 13-byte time in the Bytes13 format. Its key is
 * "29", the same key the X1D packets use.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 东方校时请求
    /// </summary>
    public class X1CReqPackage : CounsReqPackage
    {
        public X1CReqPackage()
        {
            this.Command = 28;
            this.ReqRes = (byte)PkgTypes.Request;//0请求
            this.Data = new byte[13];
            this.PackageKeyValue = 29.ToString();
        }

        #region AttributesAndEvents

        /// <summary>
        /// 系统时间
        /// </summary>
        public DateTime Time
        {
            get { return this.Bytes13ToDateTime(this.Data); }
            // Setting Time replaces Data with a new 13-byte array.
            set { this.Data = this.DateTimeToBytes13(value); }
        }
        #endregion
    }
}
