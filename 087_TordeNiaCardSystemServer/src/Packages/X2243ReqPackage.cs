/*
 * Builds the 59-byte basic-parameter request, whose layout matches what X22C3ResPackage reads
 * back. Single-byte settings fill bytes 0 to 11 and a password takes bytes 12 to 14. Two 14-byte
 * strings follow in bytes 15 to 42, then two 4-byte time blocks in 43 to 50. Four single bytes and
 * a 4-byte remark end the buffer at byte 58. Each setter writes only its own range, so they can be
 * called in any order.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送基本参数
    /// </summary>
    public class X2243ReqPackage : ReqPackage
    {
        public X2243ReqPackage()
        {
            Data = new byte[59];
            Command = 0x2243;
            ReqRes = 0;
        }

        /// <summary>
        /// CAN端口
        /// </summary>
        public byte CANPort
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// CAN波特率
        /// </summary>
        public byte CANBandRate
        {
            set
            {
                Data[1] = value;
            }
        }

        /// <summary>
        /// 扇区号
        /// </summary>
        public byte SectorNum
        {
            set
            {
                Data[2] = value;
            }
        }

        /// <summary>
        /// 扇区号
        /// </summary>
        public byte SectorNum1
        {
            set
            {
                Data[3] = value;
            }
        }

        /// <summary>
        /// 语言
        /// </summary>
        public byte Language
        {
            set
            {
                Data[4] = value;
            }
        }

        /// <summary>
        /// 发送标志
        /// </summary>
        public byte SendFlag
        {
            set
            {
                Data[5] = value;
            }
        }

        /// <summary>
        /// 模式
        /// </summary>
        public byte Mode
        {
            set
            {
                Data[6] = value;
            }
        }

        /// <summary>
        /// 通道开启时间
        /// </summary>
        public byte OpenDoorTime
        {
            set
            {
                Data[7] = value;
            }
        }

        /// <summary>
        /// 最大车位数
        /// </summary>
        public byte CardMaxCount
        {
            set
            {
                Data[8] = value;
            }
        }

        /// <summary>
        /// 出入口使用限制
        /// </summary>
        public byte UseCardLimit
        {
            set
            {
                Data[9] = value;
            }
        }

        /// <summary>
        /// 放追车
        /// </summary>
        public byte AvertFollow
        {
            set
            {
                Data[10] = value;
            }
        }

        /// <summary>
        /// 所属区域
        /// </summary>
        public byte Area
        {
            set
            {
                Data[11] = value;
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Intimidate
        {
            set
            {
                // Exactly three bytes are copied: extra converted bytes are dropped, and a result
                // shorter than three makes Array.Copy throw ArgumentException.
                var pwdArr = StringToBCD(value);
                Array.Copy(pwdArr, 0, Data, 12, 3);
            }
        }

        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName
        {
            set
            {
                // Offset 15 and length 14 place the name in bytes 15 to 28, just before Welcome at
                // 29.
                SetString(value, 15, 14);
            }
        }

        /// <summary>
        /// 欢迎语
        /// </summary>
        public string Welcome
        {
            set
            {
                // Fills bytes 29 to 42, ending just before MasterCardTime at 43.
                SetString(value, 29, 14);
            }
        }

        /// <summary>
        /// 主卡时间
        /// </summary>
        public string MasterCardTime
        {
            set
            {
                // The hex text must convert to at least four bytes. Only the first four go to
                // bytes 43 to 46, and X22C3ResPackage returns them as hex again.
                byte[] data = ByteConvert.HexStringToBuffer(value);

                Array.Copy(data, 0, Data, 43, 4);
            }
        }

        /// <summary>
        /// 磁子时间
        /// </summary>
        public byte[] MagnetTime
        {
            set
            {
                // The array must hold at least four bytes; only the first four are copied into
                // bytes 47 to 50, so later changes to the caller's array do not reach the packet.
                Array.Copy(value, 0, Data, 47, 4);
            }
        }

        /// <summary>
        /// 卡用完提示
        /// </summary>
        public byte UseCardWaringTime
        {
            set
            {
                // Bytes 51 to 54 are four single-byte settings, written as given.
                Data[51] = value;
            }
        }

        /// <summary>
        /// 通道属性
        /// </summary>
        public byte DoorAttr
        {
            set
            {
                Data[52] = value;
            }
        }

        /// <summary>
        /// 对应通道号1 2
        /// </summary>
        public byte DoorNo1And2
        {
            set
            {
                Data[53] = value;
            }
        }

        /// <summary>
        /// 对应通道号3 4
        /// </summary>
        public byte DoorNo3And4
        {
            set
            {
                Data[54] = value;
            }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public string Remark
        {
            set
            {
                // Bytes 55 to 58 close the 59-byte buffer; X22C3ResPackage reads them back and
                // skips zero bytes.
                SetString(value, 55, 4);
            }
        }
    }
}
