/*
 * Request with command 8779 whose eight-byte payload holds two switch values per channel. The
 * first value of channels 1 to 4 goes in bytes 0 to 3 and the second in bytes 4 to 7. Every
 * property is write-only, and the constructor sets all eight to 0 before any caller changes them.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置卡开关值请求帧
    /// </summary>
    public class X224BReqPackage : ReqPackage
    {
        public X224BReqPackage()
        {
            this.Command = 8779;
            this.ReqRes = 0;
            this.Data = new byte[8];
            this.Channel1KxAddress1 = 0;
            this.Channel1KxAddress2 = 0;
            this.Channel2KxAddress1 = 0;
            this.Channel2KxAddress2 = 0;
            this.Channel3KxAddress1 = 0;
            this.Channel3KxAddress2 = 0;
            this.Channel4KxAddress1 = 0;
            this.Channel4KxAddress2 = 0;

        }

        /// <summary>
        /// 道1 发卡机：开关值 2--发卡 0无效
        /// </summary>
        public byte Channel1KxAddress1
        {
            set { Data[0] = value; }
        }

        /// <summary>
        /// 道1 发卡机：开关值 2--发卡 0无效
        /// </summary>
        public byte Channel1KxAddress2
        {
            set { Data[4] = value; }
        }

        /// <summary>
        /// Each channel's two values sit four bytes apart, at the same offsets X22CBResPackage
        /// reads.
        /// </summary>
        public byte Channel2KxAddress1
        {
            set { Data[1] = value; }
        }

        public byte Channel2KxAddress2
        {
            set { Data[5] = value; }

        }

        public byte Channel3KxAddress1
        {
            set { Data[2] = value; }
        }

        public byte Channel3KxAddress2
        {
            set { Data[6] = value; }
        }

        public byte Channel4KxAddress1
        {
            set { Data[3] = value; }

        }

        public byte Channel4KxAddress2
        {
            set { Data[7] = value; }
        }

    }
}
