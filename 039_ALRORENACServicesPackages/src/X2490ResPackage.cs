using System;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// Reads back the 18-byte settings block written by X2410ReqPackage, at the same offsets.
    /// </summary>
    public class X2490ResPackage : ResPackage
    {
        #region 方法
        /// <summary>
        /// 设置类
        /// </summary>
        #region 属性

        /// <summary>
        /// 控制器端口(2332)
        /// </summary>
        public int CANPort
        {
            get
            {
                return Data[0];
            }
        }

        /// <summary>
        /// 控制器波特率
        /// </summary>
        public int CANBandRate
        {
            get
            {
                return Data[1];
            }
        }

        /// <summary>
        /// 个数(15)
        /// </summary>
        public byte SectorNum
        {
            get
            {
                return Data[2];
            }
        }

        /// <summary>
        /// 是否带声音提示 0关闭 1开启
        /// </summary>
        public byte HasSound
        {
            get
            {
                return Data[3];
            }
        }

        /// <summary>
        /// 出门按钮有效 0不开启 1开启
        /// </summary>
        public byte KeyOption
        {
            get
            {
                return Data[4];
            }
        }

        /// <summary>
        /// 停电方式 0不开启 1开启
        /// </summary>
        public byte PowerOption
        {
            get
            {
                return Data[5];
            }
        }

        /// <summary>
        /// 胁迫号码
        /// </summary>
        public string Intimidate
        {
            get
            {
                // Only the first byte's hex text is not padded, so bytes 0x01 0x23 0x45 come back as "12345" and
                // lose the leading zero digit.
                string Intimidate1 = Convert.ToString(Data[6], 16);
                string Intimidate2 = Convert.ToString(Data[7], 16).PadLeft(2, '0');
                string Intimidate3 = Convert.ToString(Data[8], 16).PadLeft(2, '0');

                return Intimidate1 + Intimidate2 + Intimidate3;
            }
        }


        /// <summary>
        /// 卡、按钮每天只能发送一次 1开启 0关闭
        /// </summary>
        public byte SendFlag
        {
            get
            {
                return Data[9];
            }
        }


        /// <summary>
        /// 0:继电器触发， 1：闹钟触发
        /// </summary>
        public byte Mode
        {
            get
            {
                return Data[10];
            }
        }

        /// <summary>
        /// 继电器触发时间 单位s
        /// </summary>
        public int TriggerTime()
        {
            byte[] time = new byte[2];
            time[0] = Data[11];
            time[1] = Data[12];
            // Byte 11 and byte 12 together form one 16-bit value, 0-65535 seconds.
            return TwoByteToUShort(time);
        }

        /// <summary>
        /// 故障延时 单位s
        /// </summary>
        public byte DelayTime
        {
            get
            {
                return Data[13];
            }
        }


        /// <summary>
        /// 每张卡每次只能使用一次
        /// </summary>
        public byte CardMaxCount
        {
            get
            {
                return Data[14];
            }
        }


        /// <summary>
        /// 人数限制 0关闭 1开启
        /// </summary>
        public byte UseCardLimit
        {
            get
            {
                return Data[15];
            }
        }

        /// <summary>
        /// 报警持续时间 单位s
        /// </summary>
        public int WarningTime()
        {
            byte[] time = new byte[2];
            time[0] = Data[16];
            time[1] = Data[17];
            return TwoByteToUShort(time);
        }
        #endregion
        #endregion
    }
}
