/*
 * Splits a byte stream into frames and turns each one into a Package. Bytes are read into a fixed
 * buffer. ReadPackage scans from the current position and skips everything before a 0xF5 start
 * byte. It then undoes the 0xFA escaping, takes the frame length from the third and fourth decoded
 * bytes, and passes the decoded bytes to BytePack.UnPack once that many are collected. The buffer
 * position and fill level persist between calls, so calls must run one after another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TordeNia.CardSystem.Server.Communicate;

using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AM.Monitor.Network
{

    public class PackageStreamReader : IDisposable
    {
        private byte[] buffer;
        private Stream stream;
        private int pos;
        private int len;
        private BytePack pack;

        public PackageStreamReader(Stream stream) :
            this(stream, 1024)
        {
        }

        public PackageStreamReader(Stream stream, int bufferSize)
        {
            this.stream = stream;
            // Buffers smaller than 128 bytes are raised to 128.
            if (bufferSize < 0x80)
            {
                bufferSize = 0x80;
            }
            this.buffer = new byte[bufferSize];

            pack = new BytePack(null, true);//解析
        }

        private int ReadBuffer()
        {
            // Refilling from offset 0 loses nothing, because this is called only once pos has
            // reached len. It returns 0 at end of stream.
            this.pos = 0;
            this.len = 0;
            //单线程阻塞读取数据
            this.len += this.stream.Read(this.buffer, this.pos, this.buffer.Length - this.pos);
            return this.len;
        }

        public virtual Package ReadPackage()
        {
            if (this.stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }
            if ((this.pos == this.len) && (this.ReadBuffer() == 0))
            {
                return null;
            }

            List<byte> list = null;
            bool h = false;
            //长度确定
            int length = -1;
            bool nromalP = false;

            // 0xFA 0x05 decodes to 0xF5 and 0xFA 0x0A decodes to 0xFA. A raw 0xF5 always restarts
            // the frame and drops what was collected. Example: F5 01 02 00 06 FA 05 33 decodes to
            // 01 02 00 06 F5 33, six bytes, which matches the length 0x0006.
            do
            {
                byte c = buffer[pos];

                if (c == 0xF5)
                {
                    h = true;
                    pos++;
                    list=new List<byte>();
                    continue;
                }
                else if (!h)
                {
                    pos++;
                    continue;
                }

                switch (c)
                {
                    case 0xFA://可能是转义头 可能是需要添加的数据 
                        if (nromalP)
                            list.Add(c);
                        nromalP = true;
                        break;
                    case 0x05://正常包 可能是转义的数据
                    case 0x0A:
                        if (nromalP)
                        {
                            //说明期间有0xFA 转义
                            if (c == 0x05)
                                list.Add(0xF5);
                            else
                                list.Add(0xFA);
                        }
                        else
                        {
                            list.Add(c);
                        }
                        nromalP = false;
                        break;
                    default:
                        //这一定是正常数据或者是错误数据
                        if (nromalP)
                            list.Add(0xFA);
                        list.Add(c);
                        nromalP = false;
                        break;
                }

                if (list.Count==4)
                {
                    // The length is big-endian, counts from the byte after 0xF5, and includes
                    // these four bytes. A declared length below 4 can never match, so such a frame
                    // runs on until the next 0xF5 or end of stream.
                    length = list[2]*0x100 + list[3];
                }

                if (length>0 && list.Count==length)
                {
                    // Returns without advancing pos, so the frame's last byte is read again on the
                    // next call and skipped as data before a start byte.
                    return pack.UnPack(list.ToArray());
                }

                pos++;
            } while (this.pos < this.len || this.ReadBuffer() > 0);

            return null;

        }

        public virtual Stream BaseStream
        {
            get
            {
                return this.stream;
            }
        }

        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.stream != null))
                {
                    this.stream.Close();
                }
            }
            finally
            {
                // Nulling stream makes later ReadPackage calls throw ObjectDisposedException.
                if (this.stream != null)
                {
                    this.stream = null;
                    this.buffer = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
