/*
 * Builds the data part of a screen packet: six setting bytes (display mode, transition, two-byte
 * stay time, two-byte speed) followed by the message text. ComPackage.Pack later wraps it with
 * address, command and checksum, and subclasses only choose the command byte. The settings can be
 * set one at a time through the setters or all at once through AcceptArgs, before or after Text.
 */
using System;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 显示屏数据包,下发给屏幕
    /// </summary>
    public abstract class ComDisplayPackage : ReqComPackage
    {
        public ComDisplayPackage()
        {
            // Defaults are ASCII characters, so stay time and speed are two-digit decimal text:
            // 0x30,0x31 reads "01".
            Data = new byte[] { 0x30, //显示方式 0:立即显示
                                0x3D, //出板方式 =
                                0x30,0x31, //停留时间 1秒
                                0x30,0x31//速度 1
                                };
        }

        /// <summary>
        /// 显示方式 0立即显示 
        /// </summary>
        public virtual byte DisplayMethod
        {
            set { Data[0] = value; }
        }
        /// <summary>
        /// 参数数组，从显示方式到速度
        /// </summary>
        /// <param name="args"></param>
        public void AcceptArgs(string args)
        {
            // Twelve hex characters give six bytes, e.g. "303D30313031" restores the defaults.
            // They overwrite only the settings and keep any text after index 5.
            var bytes = HexStringToBytes(args);
            if (bytes.Length != 6)
                throw new Exception("参数错误,必须是12个16进制的字符");
            Array.Copy(bytes, 0, Data, 0, bytes.Length);
        }

        /// <summary>
        /// 出板方式 取值 （= ~ , @ - {）'='移入 '~'推入 ','向左 '@'向上 ''向下或向右 '{'划入
        /// </summary>
        public byte SwapOutMethod
        {
            set { Data[1] = value; }
        }
        /// <summary>
        /// 停留时间
        /// </summary>
        public byte[] StopTime
        {
            set 
            {
                if (value == null || value.Length != 2) throw new ArgumentException("参数错误,必须为2个字节");
                Data[2] = value[0];
                Data[3] = value[1]; 
            }
        }
        /// <summary>
        /// 速度
        /// </summary>
        public byte[] Speed
        {
            set
            {
                if (value == null || value.Length != 2) throw new ArgumentException("参数错误,必须为2个字节");
                Data[4] = value[0];
                Data[5] = value[1];
            }
        }

        /// <summary>
        /// 发送的消息内容
        /// </summary>
        public string Text
        {
            set
            {
                // The text is encoded with code page 936 (GBK). Take(6) keeps the settings, so
                // setting Text again replaces the old text instead of appending to it.
                var bytes = Encoding.GetEncoding(936).GetBytes(value);
                var l = bytes.Length;
                Data = Data.Take(6).Concat(bytes).ToArray();
            }
        }
    }
}
