/*
 * Serialises a Package into a framed byte array and parses one back. A frame is the 14-byte
 * HeaderPackage layout followed by the payload. It carries a 16-bit checksum over everything after
 * the checksum field and starts with a 0xF5 byte, and 0xF5 and 0xFA are escaped inside the body so
 * the start byte cannot appear there. Pack builds the header, computes the checksum and then
 * frames the result. UnPack removes the start byte, undoes the escapes and compares the length
 * field with the real size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TordeNia.CardSystem.Server.Packages
{
    public class BytePack : PackBase
    {
        /// <summary>
        /// Pack and UnPack both replace this header, so calls on one instance must not overlap.
        /// </summary>
        private HeaderPackage _header;
        private IByteConvert convert;
        /// <summary>
        /// When true, UnPack expects input that already has its start byte removed and its escapes
        /// undone.
        /// </summary>
        private bool _hasPrepare;

        public BytePack()
            : this(null, false)
        {
        }

        public BytePack(IByteConvert convert)
            : this(convert, false)
        {
        }

        public BytePack(IByteConvert convert, bool hasPrepare)
        {
            // A null converter falls back to ByteConvert, which reads and writes big-endian.
            if (convert == null)
            {
                this.convert = new ByteConvert();
            }
            else
            {
                this.convert = convert;
            }
            this._hasPrepare = hasPrepare;
        }

        /// <summary>
        /// Sums the data as big-endian 16-bit words, wrapping modulo 65536; an odd-length array is
        /// first copied with a trailing zero. {0x01, 0x02, 0x03} becomes {01 02 03 00} and yields
        /// 0x0102 + 0x0300 = 0x0402.
        /// </summary>
        private ushort GenVerify(byte[] bytes)
        {
            int len = bytes.Length;
            //if len is odd number, add 1 to len
            //append byte data[all zeros] to the end of list
            len = len % 2 != 0 ? len + 1 : len;
            byte[] data = bytes;
            if (len != bytes.Length)
            {
                data = new byte[len];
                Array.Copy(bytes, 0, data, 0, bytes.Length);
            }

            ushort verify = 0;
            for (int i = 0; i < len; i += 2)
            {
                //get unsigned int
                ushort first = convert.TwoByteToUshort(new byte[] { data[i], data[i + 1] });
                //add two bytes 
                verify += first;
            }

            return verify;

        }

        private byte[] Pack(byte[] body, bool keepOriginalData)
        {
            byte[] buf = null;
            if (keepOriginalData)
            {
                // Raw mode only prefixes the start byte and leaves 0xF5 and 0xFA bytes unescaped.
                buf = new byte[body.Length + 1];
                //start
                buf[0] = 0xF5;
                Array.Copy(body, 0, buf, 1, body.Length);
                return buf;
            }

            using (MemoryStream m = new MemoryStream(body))
            {
                using (MemoryStream result = new MemoryStream())
                {
                    result.WriteByte(0xF5);
                    for (int i = 0; i < m.Length; i++)
                    {
                        Byte b = Convert.ToByte(m.ReadByte());
                        // 0xF5 is written as FA 05 and 0xFA as FA 0A, so a body byte never looks
                        // like a frame start; UnPackage reverses this.
                        if (b == (byte)0xF5)
                        {
                            result.WriteByte((byte)0xFA);
                            result.WriteByte(0x5);
                        }
                        else if (b == (byte)0xFA)
                        {
                            result.WriteByte((byte)0xFA);
                            result.WriteByte(0x0A);
                        }
                        else
                        {
                            result.WriteByte(b);
                        }
                    }
                    buf = result.ToArray();
                }
            }
            return buf;
        }


        public override byte[] Pack(Package data)
        {
            return Pack(data, false);
        }

        public virtual byte[] Pack(Package data, bool keepOriginalData)
        {
            if (data == null) throw new ArgumentNullException();
            _header = new HeaderPackage(convert);
            _header.Command = data.Command;
            _header.Status = data.Status;
            _header.ReqRes = data.ReqRes;
            _header.SrcAddr = data.SrcAddr;
            _header.DestAddr = data.DestAddr;
            _header.FlowNo = data.FlowNo;
            int dlength = data.Data == null ? 0 : data.Data.Length;
            // Length counts the header plus the payload, for example 14 + 2 = 16 for a two-byte
            // payload. The check below uses the int sum, so an oversized payload throws even
            // though this cast has already wrapped.
            _header.Length = (ushort)(_header.Buffer.Length + dlength);

            if (_header.Buffer.Length + dlength > ushort.MaxValue)
            {
                throw new Exception("长度超出限制");
            }
            // The checksum input is the header without its first two bytes, which are the checksum
            // slot itself, followed by the payload.
            var buffer1 = new byte[_header.Length - 2];
            Array.Copy(_header.Buffer, 2, buffer1, 0, _header.Buffer.Length - 2);
            if (data.Data != null) data.Data.CopyTo(buffer1, _header.Buffer.Length - 2);

            // The checksum must be stored before the header is copied into body, or the frame
            // would carry zero in that slot.
            _header.Verify = GenVerify(buffer1);
            var body = new byte[(int)_header.Length];
            _header.Buffer.CopyTo(body, 0);
            if (data.Data != null) data.Data.CopyTo(body, _header.Buffer.Length);
            return Pack(body, keepOriginalData);
        }
        public override Package UnPack(byte[] package)
        {
            bool hasPrepare = _hasPrepare;
            // A framed packet needs the start byte plus 14 header bytes, while prepared input
            // needs only the header. Shorter or null input returns null instead of throwing.
            if (package == null || (hasPrepare ? package.Length < 14 : package.Length < 15))
            {
                return null;
            }
            Package p = new Package();

            byte[] newBytes = hasPrepare ? package : UnPackage(package);

            _header = new HeaderPackage(convert);
            Array.Copy(newBytes, 0, _header.Buffer, 0, _header.Buffer.Length);

            // A declared length that differs from the unescaped size, as with a truncated or
            // concatenated frame, returns null.
            if (_header.Length != newBytes.Length)
            {
                return null;
            }

            // Whatever follows the 14 header bytes is the payload; a frame with only a header gets
            // an empty array.
            int dataInnerSize = _header.Length - _header.Buffer.Length;
            byte[] data = new byte[0];
            if (dataInnerSize > 0)
            {
                data = new byte[dataInnerSize];
                Array.Copy(newBytes, _header.Buffer.Length, data, 0, dataInnerSize);
            }
            p.Data = data;
            p.Command = _header.Command;
            p.DestAddr = _header.DestAddr;
            p.Length = _header.Length;
            p.ReqRes = _header.ReqRes;
            p.SrcAddr = _header.SrcAddr;
            p.Status = _header.Status;

            return p;
        }

        /// <summary>
        /// Always throws; only the whole-array UnPack is available on this class.
        /// </summary>
        public override Package UnPack(byte[] package, ref int pos)
        {
            throw new NotImplementedException("Not implemented BytePack.UnPack(byte[] package, ref int pos).");
        }


        private byte[] UnPackage(byte[] package)
        {
            byte[] buf = null;
            using (MemoryStream result = new MemoryStream())
            {
                // Starting at index 1 skips the start byte without checking its value.
                for (int i = 1; i < package.Length; i++)
                {
                    Byte b = package[i];
                    // An 0xFA followed by anything other than 05 or 0A, or an 0xFA in the last
                    // position, is copied unchanged, and the byte after it is then processed on
                    // its own.
                    if (i + 1 < package.Length && b == (byte)0xFA)
                    {
                        if (package[i + 1] == 0x5)
                        {
                            result.WriteByte((byte)0xF5);
                            i++;
                        }
                        else if (package[i + 1] == 0x0A)
                        {
                            result.WriteByte((byte)0xFA);
                            i++;
                        }
                        else
                        {
                            result.WriteByte(b);
                        }
                    }
                    else
                    {
                        result.WriteByte(b);
                    }
                }
                buf = result.ToArray();
            }
            return buf;
        }
    }
}
