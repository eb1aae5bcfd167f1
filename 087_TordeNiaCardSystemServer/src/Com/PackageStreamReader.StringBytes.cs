/*
 * Reads binary packets whose bytes arrive as pairs of ASCII hex characters and rebuilds each byte.
 * It decodes packets the same way as PackageStreamReader: a 0xF5 marker, 0xFA escapes, and a
 * big-endian length in the third and fourth decoded bytes. Characters other than 0-9, A-F and a-f
 * are skipped, both between and inside pairs. The buffer holds only one rebuilt byte at a time, so
 * each loop step refills it. isEnd records a failed stream read and makes ReadPackage give up on
 * the current packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 通过stream读取以字节形式的字符的报文，组成报文对象，从报头F5开始
    /// </summary>
    [Obsolete("暂时没有用的",false)]
    public class StringPackageStreamReader : IDisposable
    {
        private byte[] buffer;
        private Stream stream;
        private int pos;
        private int len;
        private BytePack pack;

        public StringPackageStreamReader(Stream stream)
            : this(stream, 1024)
        {
        }

        public StringPackageStreamReader(Stream stream, int bufferSize)
        {
            this.stream = stream;
            if (bufferSize < 128)
            {
                bufferSize = 128;
            }
            buffer = new byte[bufferSize];
            pack = new BytePack((IByteConvert)null, true);
        }

        /// <summary>
        /// 两个字节的ASCII表达的一个字节
        /// </summary>
        /// <returns></returns>
        private int ReadBuffer()
        {
            // pos and len are reset so the single byte sits at buffer[0]. A stream failure on
            // either character leaves len at 0.
            pos = 0;
            len = 0;
            var b1 = ReadRawByte();
            if (isEnd) return 0;
            var b2 = ReadRawByte();
            if (isEnd) return 0;
            // The two characters are joined as ASCII text and passed to
            // ByteHelper.HexStringToBytes, whose first byte is the one buffered.
            var s = Encoding.ASCII.GetString(new[] { b1, b2 });
            buffer[0] = ByteHelper.HexStringToBytes(s)[0];
            len = 1;
            return len;
        }
        private byte ReadByte()
        {
            var b1 = ReadRawByte();
            var b2 = ReadRawByte();
            var s = Encoding.ASCII.GetString(new[] { b1, b2 });
            var b = ByteHelper.HexStringToBytes(s)[0];
            return b;
        }
        private bool isEnd = false;
        private byte ReadRawByte()
        {
            // b starts as the character '0', which is what is returned if the very first read
            // throws.
            byte b = 0x30;
            do
            {
                try
                {
                    b = (byte)stream.ReadByte();
                }
                catch
                {
                    isEnd = true;
                    return b;
                }
            }
            while (!ValidByte(b));
            return b;
        }

        /// <summary>
        /// Only ASCII hex digits in either case pass, e.g. 'F' (0x46) and 'f' (0x66). Spaces, CR
        /// and LF are skipped.
        /// </summary>
        private bool ValidByte(byte b)
        {
            if (b >= 0x30 && b <= 0x39)
                return true;
            if (b >= 0x41 && b <= 0x46)
                return true;
            if (b >= 0x61 && b <= 0x66)
                return true;
            return false;
        }


        //读取输入流的报文
        public virtual Package ReadPackage()
        {
            // isEnd is cleared on each call, so a failure ends only the current read.
            isEnd = false;
            if (stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }
            // If no character pair can be read, the call returns null at once.
            if ((pos == len) && (ReadBuffer() == 0))
            {
                return null;
            }

            List<byte> bytes = null;
            var start = false;
            var length = -1;
            var isSharp = false;
            do
            {
                if (isEnd) return null;
                byte b = buffer[pos];
                // A raw 0xF5 always restarts the packet and discards the bytes collected so far.
                if (b == 0xF5)
                {
                    start = true;
                    pos++;
                    bytes = new List<byte>();
                }
                else if (!start)
                {
                    pos++;
                }
                else
                {
                    switch (b)
                    {
                        // Escapes are undone here: 0xFA 0x05 decodes to 0xF5 and 0xFA 0x0A to
                        // 0xFA. 0xFA followed by any other byte keeps both bytes.
                        case 0xFA:
                            if (isSharp)
                                bytes.Add(b);
                            isSharp = true;
                            break;
                        case 0x05:
                        case 0x0A:
                            if (isSharp)
                            {
                                if (b == 0x05)
                                    bytes.Add(0xF5);
                                else bytes.Add(0xFA);
                            }
                            else
                            {
                                bytes.Add(b);
                            }
                            isSharp = false;
                            break;
                        default:
                            if (isSharp) bytes.Add(0xFA);
                            bytes.Add(b);
                            isSharp = false;
                            break;
                    }
                    if (bytes.Count == 4)
                    {
                        // The length counts the decoded bytes after 0xF5, including these four.
                        // For example 0x00,0x0C completes the packet at 12 bytes.
                        length = bytes[2] * 256 + bytes[3];
                    }
                    if (length > 0 && bytes.Count == length)
                    {
                        return pack.UnPack(bytes.ToArray());
                    }
                    pos++;
                }
            } while (pos < len || ReadBuffer() > 0);
            return null;
        }
        /// <summary>
        /// 返回基础数据流
        /// </summary>
        public virtual Stream BaseStream
        {
            get
            {
                return stream;
            }
        }

        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (stream != null))
                {
                    stream.Close();
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream = null;
                    buffer = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
