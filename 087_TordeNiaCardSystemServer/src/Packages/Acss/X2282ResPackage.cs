/*
 * Adds card fields to the door-state response by reading fixed offsets of Data. The channel is at
 * 3, the door at 4 and the material at 5, followed by an 8-byte card ID at 6 to 13 and a 4-byte
 * read time at 14 to 17.
 */
using System;
using System.Linq;

namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 卡片信息返回 版本2
    /// </summary>
    public class X2282ResPackage : X2282LiteResPackage
    {  
        
        /// <summary>
        /// 读卡器门号
        /// </summary>
        public Byte DoorType
        {
            get 
            { 
                return this.Data[4];
            }
        }

        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public Byte CardMaterial
        {
            get 
            { 
                return this.Data[5];
            }
        }

        /// <summary>
        /// 卡片物理编号
        /// </summary>
        public String CardID
        {
            get
            {
                var b = new Byte[8];
                Array.Copy(this.Data, 6, b, 0, b.Length);

                // An all-zero ID is returned as an empty string instead of sixteen hex digits.
                if (b.All(i => i == 0))
                {
                    return string.Empty;
                }
                return BytesToHexString(b);
            }
        }

       

        /// <summary>
        /// 读到卡的时间
        /// </summary>
        public DateTime UpdateTime
        {
            get
            { 
                var b = new Byte[4];
                // Data must be at least 18 bytes long, or Array.Copy throws ArgumentException.
                Array.Copy(this.Data, 14, b, 0, b.Length);
                return FourByteToDateTime(b);
            }
        }

        /// <summary>
        /// 通道号
        /// </summary>
        public Byte ChannelNo
        {
            get 
            {
                return this.Data[3];
            }
        }
    }
}
