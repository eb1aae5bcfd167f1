/*
 * Request with command 32771 that sets four lamp options in bytes 0 to 3 and fixes byte 4 at 1.
 * The first three flags are stored inverted, true as 0 and false as 1, while KeepShort stores true
 * as 1. Since a new array is all zero, an unset flag is read like true for the first three and
 * like false for KeepShort.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置光控红外灯参数协议
    /// </summary>
    public class X8003ReqPackage : ReqPackage
    {
        public X8003ReqPackage()
        {
            this.Command = 32771;
            this.ReqRes = 0;
            this.Data = new byte[5];
            this.Data[4] = 1;
        }

        /// <summary>
        /// 红外测试
        /// </summary>
        public bool Infrared
        {
            set { Data[0] = (byte)(value ? 0 : 1); }
        }

        /// <summary>
        /// 感应停车
        /// </summary>
        public bool InductionStop
        {
            set { Data[1] = (byte)(value ? 0 : 1); }
        }

        /// <summary>
        /// 记忆
        /// </summary>
        public bool Remembrance
        {
            set { Data[2] = (byte)(value ? 0 : 1); }
        }

        /// <summary>
        /// 下道長亮
        /// </summary>
        public bool KeepShort
        {
            set { Data[3] = (byte)(value ? 1 : 0); }
        }
    }
}
