/*
 * Decodes the 59-byte basic-parameter response using the offsets X2243ReqPackage writes. Single
 * bytes fill 0 to 11 and a three-byte password is shown as six hex digits. Two 14-byte texts, two
 * 4-byte time blocks, four single bytes and a 4-byte remark follow. Each getter reads Data when
 * called, and none allocates or checks it, so Data must already hold at least 59 bytes.
 */
using System;
using System.Text;
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 读出基本参数
    /// </summary>
    public class X22C3ResPackage : ResPackage
    {
        /// <summary>
        /// Unlike X21B2ResPackage, this constructor preallocates nothing.
        /// </summary>
        public X22C3ResPackage()
        {
        }

        /// <summary>
        /// CAN端口
        /// </summary>
        public int CANPort
        {
            get
            {
                // Returned as an int, but it is still a single raw byte from 0 to 255.
                return Data[0];
            }
        }

        /// <summary>
        /// CAN波特率
        /// </summary>
        public int CANBandRate
        {
            get
            {
                return Data[1];
            }
        }

        /// <summary>
        /// 扇区号
        /// </summary>
        public byte SectorNum
        {
            get
            {
                // Two separate sector bytes, 2 and 3, each returned exactly as stored.
                return Data[2];
            }
        }

        /// <summary>
        /// 扇区号
        /// </summary>
        public byte SectorNum1
        {
            get
            {
                return Data[3];
            }
        }

        /// <summary>
        /// 语音设置
        /// </summary>
        public byte Language
        {
            get
            {
                return Data[4];
            }
        }

        /// <summary>
        /// 发送标志
        /// </summary>
        public byte SendFlag
        {
            get
            {
                return Data[5];
            }
        }

        /// <summary>
        /// 模式
        /// </summary>
        public byte Mode
        {
            get
            {
                return Data[6];
            }
        }

        /// <summary>
        /// 通道开启时间
        /// </summary>
        public byte OpenDoorTime
        {
            get
            {
                return Data[7];
            }
        }

        /// <summary>
        /// 最大车位
        /// </summary>
        public byte CardMaxCount
        {
            get
            {
                return Data[8];
            }
        }

        /// <summary>
        /// 出入口使用限制
        /// </summary>
        public byte UseCardLimit
        {
            get
            {
                return Data[9];
            }
        }

        /// <summary>
        /// 防止追尾卡判反
        /// </summary>
        public byte AvertFollow
        {
            get
            {
                return Data[10];
            }
        }

        /// <summary>
        /// 其它参数
        /// </summary>
        public byte Area
        {
            get
            {
                return Data[11];
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Intimidate
        {
            get
            {
                // Hex is written with zero padding to two digits per byte, so byte 0x05 gives "05"
                // and the result is always 6 digits, reading back the BCD written by X2243.
                string one = Convert.ToString(Data[12], 16).PadLeft(2, '0');
                string two = Convert.ToString(Data[13], 16).PadLeft(2, '0');
                string three = Convert.ToString(Data[14], 16).PadLeft(2, '0');

                return one + two + three;
            }
        }

        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName
        {
            get
            {
                var data = new byte[14];
                Array.Copy(Data, 15, data, 0, 14);
                // The 14 bytes are decoded with Encoding.Default, whose code page depends on the
                // platform. Trailing zero bytes stay in the string as '\0' characters and are not
                // trimmed.
                return Encoding.Default.GetString(data);
            }
        }

        /// <summary>
        /// 欢迎语
        /// </summary>
        public string Welcome
        {
            get
            {
                var data = new byte[14];
                Array.Copy(Data, 29, data, 0, 14);
                // Same decoding as CompanyName, applied to bytes 29 to 42.
                return Encoding.Default.GetString(data);
            }
        }

        /// <summary>
        /// 主卡时间
        /// </summary>
        public string MasterCardTime
        {
            get
            {
                var data = new byte[4];
                Array.Copy(Data, 43, data, 0, 4);
                // Bytes 43 to 46 are turned back into hex text, the same form MasterCardTime takes
                // when set on X2243ReqPackage.
                return BytesToHexString(data);
            }
        }

        /// <summary>
        /// 磁子时间
        /// </summary>
        public byte[] MagnetTime
        {
            get
            {
                var data = new byte[4];
                Array.Copy(Data, 47, data, 0, 4);
                // Returns a new four-byte copy on each call, so changing it does not alter Data.
                return data;
            }
        }

        /// <summary>
        /// 卡用完提示
        /// </summary>
        public byte UseCardWaringTime
        {
            get
            {
                // Bytes 51 to 54 come back as raw single bytes, matching the four setters on
                // X2243ReqPackage.
                return Data[51];
            }
        }

        /// <summary>
        /// 通道属性
        /// </summary>
        public byte DoorAttr
        {
            get
            {
                return Data[52];
            }
        }

        /// <summary>
        /// 与哪个通道一起动作1 2
        /// </summary>
        public byte DoorNo1And2
        {
            get
            {
                return Data[53];
            }
        }

        /// <summary>
        /// 与哪个通道一起动作3 4
        /// </summary>
        public byte DoorNo3And4
        {
            get
            {
                return Data[54];
            }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public string Remark
        {
            get
            {
                var data = new byte[4];
                Array.Copy(Data, 55, data, 0, 4);

                string temp = "";
                for (int i = 0; i < data.Length; i++)
                {
                    // Zero bytes are skipped wherever they appear, not only at the end, so
                    // 'A',0,'B',0 gives "AB".
                    if (data[i] != 0x00)
                    {
                        // Each byte becomes the char with the same code, so bytes above 0x7F turn
                        // into Latin-1 characters instead of being decoded.
                        temp += Convert.ToChar(data[i]).ToString();
                    }
                }
                return temp;
            }
        }
    }
}
