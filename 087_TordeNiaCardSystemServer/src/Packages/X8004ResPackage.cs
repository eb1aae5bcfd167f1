/*
 * Returns the five raw bytes of the lamp option reply at the offsets X8003ReqPackage writes. The
 * inversion that class applies is not undone, so the values come back as bytes, not booleans. Test
 * reads byte 4, the byte the set request fixes at 1.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询光控红外灯参数回复协议
    /// </summary>
    public class X8004ResPackage : ResPackage
    {
        /// <summary>
        /// 红外测试
        /// </summary>
        public byte Infrared
        {
            get { return Data[0]; }
        }

        /// <summary>
        /// 感应停车
        /// </summary>
        public byte InductionStop
        {
            get { return Data[1]; }
        }

        /// <summary>
        /// 记忆
        /// </summary>
        public byte Remembrance
        {
            get { return Data[2]; }
        }

        /// <summary>
        /// 下道長亮
        /// </summary>
        public byte KeepShort
        {
            get { return Data[3]; }
        }

        public byte Test
        {
            get { return Data[4]; }
        }
    }
}
