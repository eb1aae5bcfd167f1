/*
 * Reads framed packages from a byte stream through a refillable buffer and hands each complete
 * frame to BytePack for unpacking. A frame starts at byte 0xF5, and the bytes after it are
 * unescaped. Bytes 2 and 3 of the unescaped body give its total length, and once that many bytes
 * are collected the body is unpacked. The buffer position and length persist between calls, so
 * bytes left after one frame are scanned by the next ReadPackage.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;
using System.IO;

namespace TordeNia.CardSystem.Server.Network
{
    /// <summary>
    /// 从流中读取并解析数据包
    /// </summary>
    public class PackageStreamReader : IDisposable
    {
        private Byte[] buffer;
        private Stream stream;
        private int pos, len;

        /// <summary>
        /// 封包器
        /// </summary>
        private BytePack pack = null;

        public PackageStreamReader(Stream stream)
            : this(stream, 1024)
        { }

        public PackageStreamReader(Stream stream, int bufferSize)
        {
            this.stream = stream;

            // Sizes below 128 are raised to 128, and the single-argument constructor uses 1024.
            if (bufferSize < 128)
            {
                bufferSize = 128;
            }
            buffer = new byte[bufferSize];

            pack = new BytePack(null, true);
        }

        /// <summary>
        /// 从流中读取下一段数据
        /// </summary>
        private int ReadBuffer()
        {
            // Refills from the start of the buffer, and a return of 0 means the stream has ended.
            pos = 0;
            len = 0;
            len += stream.Read(buffer, pos, buffer.Length - pos);
            return len;
        }


        /// <summary>
        /// 读取一个封好的数据包
        /// </summary>
        /// <returns></returns>
        public virtual Package ReadPackage()
        {
            if (stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }

            // Reads only when everything buffered has been scanned; the null returned at end of
            // stream is how NetworkConnection learns the peer closed.
            if (pos == len)
            {
                if (ReadBuffer() == 0)
                {
                    return null;
                }
            }

            // These variables are local, so a frame split across several stream reads is assembled
            // by the loop refilling the buffer within one call.
            List<Byte> b = null;
            var hasHead = false;
            int pkgLen = -1;
            var escaped = false;
            do
            {
                var curr = buffer[pos];
                // A head byte always starts a fresh body and discards any partial one, and bytes
                // seen before the first head are skipped.
                if (curr == 0xF5)
                {
                    hasHead = true;
                    pos++;
                    b = new List<Byte>();
                }
                else if (!hasHead)
                {
                    pos++;
                }
                else
                {
                    switch (curr)
                    {
                        case 0xFA:
                            // 0xFA marks an escape: FA 05 becomes F5 and FA 0A becomes FA. FA FA
                            // stores one FA and keeps the escape pending, and FA followed by any
                            // other byte keeps both bytes.
                            if (escaped)
                            {
                                b.Add(curr);
                            }
                            escaped = true;
                            break;
                        case 0x05:
                        case 0x0A:
                            if (escaped)
                            {
                                b.Add((Byte)(curr == 0x05 ? 0xF5 : 0xFA));
                            }
                            else
                            {
                                b.Add(curr);
                            }

                            escaped = false;
                            break;
                        default:
                            if (escaped)
                            {
                                b.Add(0xFA);
                            }
                            b.Add(curr);
                            escaped = false;
                            break;
                    }

                    // 获取包长度 00 E8
                    if (b.Count == 4)
                    {
                        // Big-endian length of the whole unescaped body, counted from the byte
                        // after the head. Example: F5 00 00 00 06 FA 05 33 collects 00 00 00 06
                        // and sets pkgLen to 6. It then turns FA 05 into F5 and returns after 33,
                        // the sixth byte.
                        pkgLen = b[2] * 256 + b[3];
                    }
                    // 解析包
                    if (pkgLen > 0 && b.Count == pkgLen)
                    {
                        return pack.UnPack(b.ToArray());
                    }
                    pos++;
                }
            }
            while (pos < len || ReadBuffer() > 0);

            return null;
        }

        /// <summary>
        /// 获取由 TcpClient.GetStream 或其他方法建立的内存或网络流
        /// </summary>
        public virtual Stream BaseStream
        {
            get { return stream; }
        }

        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing && stream != null)
                {
                    stream.Close();
                }

            }
            finally
            {
                // Dropping the stream reference makes any later ReadPackage throw
                // ObjectDisposedException.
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
