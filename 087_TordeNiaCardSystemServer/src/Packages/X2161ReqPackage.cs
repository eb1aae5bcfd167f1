using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送设备位置，进门还是出门
    /// </summary>
    public class X2161ReqPackage : ReqPackage
    {
        /// <summary>
        /// 初始化数据包
        /// </summary>
        public X2161ReqPackage()
        {
            // Sends one byte that tells the device whether it is an entrance or an exit.
            Command = 0x2161;
            ReqRes = 0;
            Data = new byte[1];
        }

        /// <summary>
        /// 值 101八进制 in  102八进制out
        /// </summary>
        public byte Type
        {
            // No check is done; the byte is sent exactly as given.
            set
            {
                Data[0] = value;
            }
        }

    }
}
