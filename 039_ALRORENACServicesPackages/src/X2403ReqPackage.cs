// Written for the build: request 0x2403 (elevator terminal: light one floor or open floor rights), with the fields
// ALROREN.AC.Monitor sets. The byte layout is assumed (no source names it): control type, open time, front/back
// door limits, the floor (relay) number, then two 8-byte floor bitmaps for the two parts of FloorNo ("floors&layers").
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    public class X2403ReqPackage : ReqPackage
    {
        public X2403ReqPackage()
        {
            Command = (ushort)0x2403;
            ReqRes = 0x00;
            Data = new byte[20];
        }

        /// <summary>
        /// 控制类型
        /// </summary>
        public byte CtrlType
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }

        /// <summary>
        /// 开放时间（秒）
        /// </summary>
        public int OpenTime
        {
            get { return Data[1]; }
            set { Data[1] = (byte)value; }
        }

        /// <summary>
        /// 前后门限制
        /// </summary>
        public int FrontAndBackLimits
        {
            get { return Data[2]; }
            set { Data[2] = (byte)value; }
        }

        /// <summary>
        /// 点亮的楼层（继电器编号，从 0 开始）
        /// </summary>
        public int FloorNumber
        {
            get { return Data[3]; }
            set { Data[3] = (byte)value; }
        }

        /// <summary>
        /// "楼层&amp;楼层"：开放权限的楼层与其前后门楼层，各写成 8 字节楼层位图
        /// </summary>
        public string FloorNo
        {
            set
            {
                var parts = (value ?? string.Empty).Split('&');
                for (int i = 0; i < parts.Length && i < 2; i++)
                {
                    if (!string.IsNullOrEmpty(parts[i]))
                        X2400ReqPackage.GetFloorNoHex(parts[i], "1", "00000000").CopyTo(Data, 4 + i * 8);
                }
            }
        }
    }
}
