/*
 * Builds the 6-byte frame for an arrow-style plane guidance LED: byte 0 node position, byte 1
 * direction, byte 2 color, bytes 3 to 5 display text. Every property is write-only and writes
 * straight into Data, so the frame holds whatever was last assigned, with unset bytes left at
 * zero.
 */
using System.Text;


namespace TordeNia.ParkLotSystem.Server.LEDProtocols
{
    /// <summary>
    /// 自定义协议(带箭头的平面车位引导LED协议)
    /// </summary>
    public class HasArrowLED : BaseLED
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HasArrowLED()
        {
            Data = new byte[6];
        }

        /// <summary>
        /// 节点放置点<para>0xFD  </para>
        /// <para>BCD码表示。节点顺时针方向的标数。如第0点，第1点，第20点</para>
        /// </summary>
        public int NodePlace
        {
            // The int is cast to a byte, so only its low 8 bits are kept; 300 becomes 44.
            set { Data[0] = (byte)(value); }
        }

        /// <summary>
        /// 方向:("2",":") +(上(0x5E))+(右(0x3E))+(下(0x76))+(左(0x3C))
        /// </summary>
        public string PosAndDirect
        {
            set
            {
                // Only the first encoded byte is stored; an empty string leaves Data[1] unchanged.
                var array = Encoding.Default.GetBytes(value);
                if (array != null && array.Length > 0)
                    Data[1] = array[0];
            }
        }

        /// <summary>
        /// LED颜色
        /// <para>颜色定义：0x35为绿色，0x34为红色，</para>
        /// <para>0x31 为橙色(绿+红)，0x32 为模拟熄灭</para>
        /// </summary>
        public byte Color
        {
            set { Data[2] = value; }
        }

        /// <summary>
        /// 显示文本(需要显示车位，填0x76，大写)
        /// </summary>
        public string DisplayText
        {
            set
            {
                // Always returns exactly 3 bytes, so the three assignments below stay in range.
                var array = StringToBytes(value, 3);
                Data[3] = array[0];
                Data[4] = array[1];
                Data[5] = array[2];
            }
        }

        /// <summary>
        /// 字符串转字节，不足字符前面补0
        /// </summary>
        /// <param name="value"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        private byte[] StringToBytes(string value, int num)
        {
            var convertBytes = new byte[num];
            var tempByteArr = Encoding.Default.GetBytes(value);
            if (tempByteArr != null && tempByteArr.Length > 0)
            {
                // Copies from the end of both arrays so the text is right-aligned: "12" gives a
                // zero byte followed by the bytes of '1' and '2', and "1234" keeps only "234".
                // Padding is zero bytes, not the character 0.
                for (int i = convertBytes.Length - 1, j = tempByteArr.Length - 1; i >= 0; i--, j--)
                {
                    if (j < 0)
                        break;

                    convertBytes[i] = tempByteArr[j];
                }
            }

            return convertBytes;
        }
    }
}
