/*
 * Builds the 17-byte command 0x3110 discount setup. The number goes at byte 0, a two-bit type and
 * a 14-bit value are packed into bytes 1–2, and a 14-byte description fills 3–16.
 * SetSpecialDiscount writes a fixed code instead and blocks later calls to DiscountType and
 * Discount.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    //【3110】优惠控制
    //包体：优惠编号-优惠类型+优惠值-优惠描述
    public class X3110ReqPackage : ReqPackage
    {
        bool isSpecialSet = false;
        public X3110ReqPackage()
        {
            Command = 0x3110;
            ReqRes = 0;
            Data = new byte[17];
            for (var i = 3; i < 17; i++)
            {
                // The description area starts as spaces, so text shorter than 14 bytes is
                // space-padded.
                Data[i] = (byte)' ';
            }
        }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public byte DiscountNo
        {
            set { Data[0] = value; }
        }
        /// <summary>
        /// 优惠类型 0:赠时间 1：打折 2：抵金额 3：特殊操作
        /// </summary>
        public byte DiscountType
        {
            set {
                if(isSpecialSet)
                    throw new Exception("已设置费用全免或不优惠");
                if (value > 3 || value < 0)
                    throw new Exception("消费类型超出范围(0-3)");
                // The type is shifted into the top two bits and ORed into byte 1, keeping the
                // value bits that Discount put there; type 1 with value 500 gives bytes 0x41 and
                // 0xF4.
                Data[1] = (byte)(Data[1] | ((byte)(value << 6)));
            }
        }
        /// <summary>
        /// 优惠值
        /// </summary>
        public ushort Discount
        {
            set {
                if (isSpecialSet)
                    throw new Exception("已设置费用全免或不优惠");
                if (value > 16383 || value < 0)
                    throw new Exception("优惠值超出范围,最大(16383)");
                byte b1 = (byte)((value >> 8) & 0x3F);
                byte b2 = (byte)(value & 0xFF);
                Data[1] = (byte)(Data[1] | b1);
                Data[2] = b2;
            }
        }
        /// <summary>
        /// 优惠描述
        /// </summary>
        public string Description
        {
            set {
                var bytes = Encoding.GetEncoding(936).GetBytes(value);
                // Text is encoded with code page 936 and cut at 14 bytes, so a character whose
                // bytes cross that limit is split.
                for (var i = 3; i < 17 && i < bytes.Length + 3; i++)
                    Data[i] = bytes[i - 3];
            }
        }

        public void SetSpecialDiscount(bool isFree)
        {
            // Free writes 0x0000 and no-discount writes 0xFFFF, the two codes that
            // X3111ResPackage.Discount checks first.
            isSpecialSet = true;
            if (isFree)
            {
                Data[1] = (Byte)0x00;
                Data[2] = (Byte)0x00;
            }
            else
            {
                Data[1] = (Byte)0xFF;
                Data[2] = (Byte)0xFF;
            }
        }
    }
}
