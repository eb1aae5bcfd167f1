/*
 * Reads raw bytes from a stream in chunks and cuts them into packets. Bytes before a 0xF5 marker
 * are skipped and 0xFA escapes are undone. Once the decoded length from bytes 2-3 is reached, the
 * bytes go to BytePack.UnPack. pos and len persist between calls, so bytes left in the buffer
 * after one packet are decoded by the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 通过stream读取报文，组成报文对象，从报头F5开始
    /// </summary>
    public class PackageStreamReader : IDisposable
    {
        private byte[] buffer;
        private Stream stream;
        private int pos;
        private int len;
        private BytePack pack;

        public PackageStreamReader(Stream stream)
            : this(stream, 1024)
        {
        }

        public PackageStreamReader(Stream stream, int bufferSize)
        {
            this.stream = stream;
            if (bufferSize < 128)
            {
                bufferSize = 128;
            }
            buffer = new byte[bufferSize];
            pack = new BytePack((IByteConvert)null, true);
        }

        private int ReadBuffer()
        {
            pos = 0;
            len = 0;
            try
            {
                // A failed read, such as a serial timeout, counts as no data and returns 0, which
                // makes ReadPackage return null.
                len += stream.Read(buffer, pos, buffer.Length - pos);
            }
            catch (Exception)
            {
                return 0;
            }
            return len;
        }

        //读取输入流的报文
        public virtual Package ReadPackage()
        {
            if (stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }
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
                var b = buffer[pos];
                // A raw 0xF5 always starts a new packet; the marker is not kept, and any partial
                // packet is thrown away.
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
                        // 0xFA 0xFA emits one 0xFA and stays escaped, and 0xFA before an ordinary
                        // byte emits both. For example F5 01 02 00 05 FA 05 decodes to 01 02 00 05
                        // F5, which completes at length 5.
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
                        // The length is big-endian and counts every decoded byte after 0xF5. A
                        // length of 0 never completes, so such a packet runs until the next 0xF5.
                        length = bytes[2] * 256 + bytes[3];
                    }
                    if (length > 0 && bytes.Count == length)
                    {
                        // The return happens before pos++, so the last byte stays at pos. That
                        // byte is never 0xF5, so the next call skips it as noise before a marker.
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
