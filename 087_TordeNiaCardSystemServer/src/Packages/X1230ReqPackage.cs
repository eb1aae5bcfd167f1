/*
 * Request for command 0x1230 carrying a single Type byte, which is zero until Type is set.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X1230ReqPackage : ReqPackage
    {
        public X1230ReqPackage()
            : base()
        {
            this.Command = 0x1230;
            this.Data = new byte[1];
            this.ReqRes = 0;
        }

        /// <summary>
        /// 进出口类型:0入口,1出口
        /// </summary>
        public byte Type { set { Data[0] = value; } }
    }
}
