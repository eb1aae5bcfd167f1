/*
 * Decodes a 23-byte card record response into text. Byte 0 is the card material and bytes 1 to 8
 * are the physical number as hex. Byte 9 packs the card status in its upper two-bit field and the
 * function type in its lower six-bit field. Each getter maps known codes to labels and falls back
 * to a label plus the number.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 读取指定序号的卡片信息返回
    /// (对应设备命令)CARD_WHOLEINFO_READ
    /// </summary>
    /// <remarks>
    /// 74 45 00 20 0C 00 00 D2 00 00 00 01 08 DF 00 1F 43 5D
    /// 卡物理类型 卡物理编号 卡状态  FUNCTYPE 指定区域
    /// 08 DF 00 1F 43 5D  08 01 0A
    /// </remarks>
    public class X6604ResPackage : ResPackage
    {
        public X6604ResPackage()
        { 
            Data= new byte[23];
        }


        /// <summary>
        /// 卡物理类型
        /// </summary>
        public String CardMaterial
        {
            get
            {
                var v = "";
                switch (Data[0])
                {
                    case 0x01:
                        v = "写卡模式"; break;
                    case 0x02:
                        v = "只读ID号模式"; break;
                    case 0x03:
                        v = "EM"; break;
                    case 0x0A:
                        v = "未知ID卡"; break;

                }

                if (string.IsNullOrWhiteSpace(v))
                { 
                    // Unknown material codes become the label plus the decimal byte; for example,
                    // 0x07 gives the label followed by 7.
                    v = "卡物理类型:" + Data[0];
                }

                return v;
            }
        }

        /// <summary>
        /// 卡物理编号
        /// </summary>
        public String CardPhysicsNo
        {
            get
            {
                Byte[] idb = new Byte[8];
                Array.Copy(Data, 1, idb, 0, 8);
                return BytesToHexString(idb);
            }
        }

        /// <summary>
        /// 卡状态
        /// </summary>
        public String CardStatus
        {
            get
            {
                String v = "";
                // Reads the two-bit field starting at bit 6 of Data[9].
                var sta = Data[9].GetBitValue(6,2);
                switch (sta)
                {
                    case 0x00:
                        v = "数据无效"; break;
                    case 0x01:
                        v = "停用"; break;
                    case 0x02:
                        v = "黑名单"; break;
                    case 0x03:
                        v = "正常"; break;
                }

                if (string.IsNullOrWhiteSpace(v))
                {
                    // This fallback prints the whole Data[9] byte, not the extracted two-bit
                    // field.
                    v = "卡状态:" + Data[9];
                }

                return v;
            }
        }

        /// <summary>
        /// 卡功能类型
        /// </summary>
        public String CardFuncType
        {
            get
            {
                String v = "";

                // The function type is the six-bit field starting at bit 0, so it shares Data[9]
                // with the status bits.
                var fun = Data[9].GetBitValue(0, 6);

                switch (fun)
                { 
                    case 0x06:
                    v="普通卡"; break;
                    case 0x08:
                        v = "高级卡"; break;
                    case 0x0A:
                        v = "超级用户卡"; break;
                }

                if (string.IsNullOrWhiteSpace(v))
                {
                    // Unlike CardStatus, this fallback prints the extracted field value.
                    v = "卡功能类型:" + fun;
                }
                return v;
            }
        }
    }
}
