/*
 * Builds a 9-byte request holding a card's physical type in byte 0 and its physical number in
 * bytes 1 to 8, padded to 16 hex digits as in X2348ReqPackage.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X23C8ReqPackage:ReqPackage
    {
        public X23C8ReqPackage()
        {
            Command = 0x23C8;
            Data = new byte[9];
        }

        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public byte CardPhysicsType
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 卡片物理卡号
        /// </summary>
        public string CardPhysicsNo
        {
            set
            {
                value = value.PadLeft(16, '0');//卡面显示的物理卡号为10位 实际控制器会给车辆发出10位的物理卡号 16位十六进制不足一样

                byte[] bt = HexStringToBytes(value);
                // Only the first 8 converted bytes are copied, so any bytes past the eighth are
                // dropped.
                Array.Copy(bt, 0, Data, 1, 8);
            }
        }
    }
}
