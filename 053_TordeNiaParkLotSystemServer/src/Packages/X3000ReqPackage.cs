/*
 * Builds request 0x3000 carrying LED text: a 6-byte display-settings header, then the first row
 * and, when given, a separator byte and the second row. The constructor fills the header with
 * default values; the write-only properties ShowType to Color overwrite header bytes 0 to 5
 * afterwards.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Text;

namespace TordeNia.ParkLotSystem.Server.Packages
{
    /// <summary>
    /// 设置LED显示文字
    /// </summary>    
    public class X3000ReqPackage : ReqPackage
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="firstRowText">第一行</param>
        /// <param name="secondRowText">第二行</param>
        public X3000ReqPackage(string firstRowText, string secondRowText)
        {
            // Length is 6 header bytes plus the encoded first row, plus 1 separator and the second
            // row only when that row is non-empty: "AB" and "CD" in a single-byte encoding give 6
            // + 2 + 1 + 2 = 11.
            var length = 0x06;

            FirstRowText = firstRowText;
            SecondRowText = secondRowText;

            byte[] firstBytes = null;
            byte[] secondBytes = null;

            // A null or empty first row becomes one space, so text always follows the header and
            // FirstRowText reports the space.
            if (string.IsNullOrEmpty(FirstRowText))
            {
                FirstRowText = " ";
            }

            // Encoding.Default sets the byte counts, so the length depends on the machine's
            // default encoding and characters outside ASCII may take more than one byte.
            firstBytes = Encoding.Default.GetBytes(FirstRowText);
            length += firstBytes.Length;
            if (!string.IsNullOrEmpty(SecondRowText))
            {
                length += 1;
                secondBytes = Encoding.Default.GetBytes(SecondRowText);
                length += secondBytes.Length;
            }

            Data = new byte[length];

            Data[0x00] = 0x3B;
            Data[0x01] = 0x3D;
            Data[0x02] = 0x30;
            Data[0x03] = 0x39;
            Data[0x04] = 0x01;
            Data[0x05] = 0x02;

            Command = 0x3000;
            ReqRes = 0x00;

            if (firstBytes != null)
            {
                Array.Copy(firstBytes, 0, Data, 0x06, firstBytes.Length);
            }

            if (secondBytes != null)
            {
                // The 0x7C byte sits right after the first row, e.g. at index 8 for a 2-byte first
                // row, and the second row starts one byte later.
                Data[0x06 + firstBytes.Length] = 0x7C;
                Array.Copy(secondBytes, 0, Data, 0x07 + firstBytes.Length, secondBytes.Length);
            }
        }

        /// <summary>
        /// 显示方式;0、立即显示；1∼：滚动显示传能；进入速度:1 为最慢，10 为最快
        /// </summary>
        public byte ShowType
        {
            set { Data[0] = value; }
        }

        /// <summary>
        /// 退出方式;滚动显示；：进入后停滞时间：1 秒至 255 秒:0/1/2/3/4/5/6/7
        /// </summary>
        public byte ExitType
        {
            set { Data[1] = value; }
        }

        /// <summary>
        /// 立即显示:停滞时间：再显示后停顿一段时间 0~255；滚动出去分别为：向左、向右、向上、向下
        /// </summary>
        public byte PlayTime
        {
            set { Data[2] = value; }
        }

        /// <summary>
        /// 立即显示:退出速度：由现在状态切换到其他内容显示时使用的速度 0~255；滚动显示:停滞时间：滚动到显示区域后停滞的时间1~255
        /// </summary>
        public byte Speed
        {
            set { Data[3] = value; }
        }

        /// <summary>
        /// 起始显示行号:0;滚动显示:滚动同时加速：0 为不加速，10 为加速
        /// </summary>
        public byte StartRowNo
        {
            set { Data[4] = value; }
        }

        /// <summary>
        /// 字符颜色：1 为禁用不可用，2为模拟禁用不可用，3 为红色，4 为绿色，5 为蓝色，6 为红绿混合，7 为红蓝混合，8 为蓝绿混合，9为红绿蓝三色混合
        /// </summary>
        public byte Color
        {
            set { Data[5] = value; }
        }

        /// <summary>
        /// 第一行文本
        /// </summary>
        private string _firstRowText;

        /// <summary>
        /// 第一行文本
        /// </summary>
        public string FirstRowText
        {
            get { return _firstRowText; }
            private set { _firstRowText = value; }
        }

        /// <summary>
        /// 第二行文本
        /// </summary>
        private string _secondRowText;

        /// <summary>
        /// 第二行文本
        /// </summary>
        public string SecondRowText
        {
            get { return _secondRowText; }
            private set { _secondRowText = value; }
        }
    }
}
