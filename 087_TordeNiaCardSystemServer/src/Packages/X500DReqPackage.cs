/*
 * Request with command 20493 that drives one LED; its two-byte payload holds the light address in
 * byte 0 and the colour code in byte 1, both readable and writable.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// LED控制单灯请求帧
    /// </summary>
    public class X500DReqPackage : ReqPackage
    {
        public X500DReqPackage()
        {
            this.Command = 20493;
            this.Data = new byte[2];
        }

        /// <summary>
        /// 灯地址
        /// </summary>
        public byte LightAddress
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }

        /// <summary>
        /// 灯颜色
        /// </summary>
        public byte LightColor
        {
            get { return this.Data[1]; }
            set { this.Data[1] = value; }
        }
    }
}
