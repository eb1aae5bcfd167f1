/*
 * Request for command 36 (0x24) whose 10-byte payload is a card number encoded by
 * CounsByteConvert. Its key lists 33 and 37, separated by a comma, which are the command numbers
 * of X21ResPackage and X25ResPackage.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Models;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 读卡运行数据请求
    /// </summary>
    public class X24ReqPackage : CounsReqPackage
    {
        public X24ReqPackage()
        {
            this.Command = 36;
            this.ReqRes = (byte)PkgTypes.Request;//0请求
            this.Data = new byte[10];

            this.PackageKeyValue = string.Format("{0},{1}", 33, 37);
        }
        #region 属性
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get { return CounsByteConvert.BytesToCardNo(this.Data, 0, 10); }
            set
            {
                byte[] bCardNo = CounsByteConvert.CardNoToBytes(value, 10);
                bCardNo.CopyTo(this.Data, 0);
            }
        }
        #endregion
    }
}
