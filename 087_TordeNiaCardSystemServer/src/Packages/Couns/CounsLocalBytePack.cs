/*
 * Converts between CounsPackage objects and framed byte arrays that use the twelve-byte header.
 * Pack fills a CounsLocalHeaderPackage from the packet fields and lays out the frame: A4 19, a
 * length byte, the header, the payload, an XOR byte and a SUM byte from the base-class helpers.
 * UnPack reverses this and checks the start bytes, the length and both check bytes. It also
 * advances a position the caller holds, so several frames in one buffer can be read in turn. The
 * _isClient flag only affects Pack.
 */
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    public class CounsLocalBytePack : CounsBytePack
    {
        private CounsByteConvert _convert;
        private bool _isClient = false;

        public CounsLocalBytePack(bool isClient)
        {
            _convert = new CounsByteConvert();
            _isClient = isClient;
        }

        /// <summary>
        /// 将信包数据打包
        /// </summary>
        /// <param name="data">待打包的信包</param>
        /// <returns></returns>
        public override byte[] Pack(Package data)
        {
            if (data == null) throw new ArgumentNullException();

            // In client mode a zero FlowNo means no number has been assigned. A fresh one from
            // PackageUtility.NewSeqNo is stored, and its decimal text also becomes
            // PackageKeyValue.
            if (_isClient && data.FlowNo == 0)
            {
                data.FlowNo = PackageUtility.NewSeqNo();
                data.PackageKeyValue = data.FlowNo.ToString();
            }
            // A packet that is not a CounsPackage makes this cast throw InvalidCastException.
            CounsPackage package = (CounsPackage)data;

            //获取东方包头
            CounsLocalHeaderPackage header = new CounsLocalHeaderPackage(_convert);
            header.DevType = package.DevType;
            header.DID = package.DID;
            header.Code = package.Code;
            header.DestAddr2 = package.DestAddr2;
            header.FlowNo = package.FlowNo;
            header.Command = (byte)package.Command;

            //包头+数据内容+XOR+SUM
            int dlength = package.Data == null ? 0 : package.Data.Length;
            // The length byte counts the header, the payload and the two check bytes, but not the
            // three leading bytes. Example: a 28-byte payload gives 12 + 28 + 2 = 42, so the frame
            // is 45 bytes. A payload over 241 bytes pushes the count past 255 and is rejected.
            int bodyLength = header.Buffer.Length + dlength + 1 + 1;
            if (bodyLength > byte.MaxValue)
            {
                throw new Exception("长度超出限制");
            }
            byte[] bytes = new byte[3 + bodyLength];
            bytes[0] = 0xA4;
            bytes[1] = 0x19;
            bytes[2] = (byte)bodyLength;//长度
            Array.Copy(header.Buffer, 0, bytes, 3, header.Buffer.Length);
            if (dlength > 0)
            {
                package.Data.CopyTo(bytes, 3 + header.Buffer.Length);
            }
            // Both check ranges start at the first frame byte, so they include the start bytes and
            // the length byte. The XOR byte is written before SUM is computed over a range one
            // position longer.
            bytes[bytes.Length - 2] = XOR(bytes, 0, bytes.Length - 3);
            bytes[bytes.Length - 1] = SUM(bytes, 0, bytes.Length - 2);

            return bytes;
        }

        /// <summary>
        /// 从当前长度开始解析为数信包
        /// </summary>
        /// <param name="package">字节数据</param>
        /// <returns></returns>
        public override Package UnPack(byte[] package)
        {
            int pos = 0;
            return this.UnPack(package, ref pos);
        }

        /// <summary>
        /// 从指定位置开始解析为数信包，并为引用参数pos设置为解析到的最后一个位置
        /// </summary>
        /// <param name="package">字节数据</param>
        /// <param name="pos">解析的起始位置，解析结束后pos为解析结束的位置</param>
        /// <returns></returns>
        public override Package UnPack(byte[] package, ref int pos)
        {
            // 17 bytes is the smallest possible frame: 3 leading bytes, the 12-byte header and 2
            // check bytes. Shorter or null input returns null instead of throwing.
            if (package == null || package.Length < (pos + 15 + 2)) { return null; }

            if (package[pos] != 0xA4 || package[pos + 1] != 0x19)
            {
                throw new PackageException(PackageStatus.HeadError);
            }


            //长度域
            int length = package[pos + 2];

            //总包长，包含开始2位和长度域
            int tLength = length + 3;
            // tLength is the length byte plus the three leading bytes, which is the whole frame. A
            // frame that runs past the end of the buffer throws LengthError.
            if (pos + tLength > package.Length)
            {
                throw new PackageException(PackageStatus.LengthError);
            }

            CounsLocalHeaderPackage header = new CounsLocalHeaderPackage(_convert);
            Array.Copy(package, pos + 3, header.Buffer, 0, header.Buffer.Length);

            // A length byte of 14 or less gives no payload, and Data stays empty.
            int pkgLen = length - header.Buffer.Length - 2;
            byte[] data = new byte[0];
            if (pkgLen > 0)
            {
                data = new byte[pkgLen];
                Array.Copy(package, pos + 3 + header.Buffer.Length, data, 0, pkgLen);
            }



            // With pos 0, this gives the same XOR arguments that Pack passes, so UnPack checks
            // exactly the range that Pack covered.
            int lastIndex = pos + tLength - 3;

            // Keep-alive frames skip both checks, so their check bytes are never compared.
            if (header.Command != (byte)BusCommands.KeepAlive)
            {
                byte verify = package[lastIndex + 1];
                if (!this.ValidateXOR(package, pos, lastIndex, verify))
                {
                    throw new PackageException(PackageStatus.InvalidXOR);
                }
            }

            // Moving lastIndex on by one widens the SUM range by one byte and makes the compared
            // byte the last byte of the frame.
            lastIndex++;
            if (header.Command != (byte)BusCommands.KeepAlive)
            {

                byte verify = package[lastIndex + 1];
                if (!this.ValidateSUM(package, pos, lastIndex, verify))
                {
                    throw new PackageException(PackageStatus.InvalidSUM);
                }
            }

            // pos now points just past this frame, at pos + tLength, where a following frame would
            // begin.
            pos = lastIndex + 2;

            CounsPackage bpackage = new CounsPackage();
            bpackage.Data = data;
            bpackage.DevType = header.DevType;
            bpackage.DID = header.DID;
            bpackage.Command = header.Command;
            bpackage.DestAddr2 = header.DestAddr2;
            bpackage.FlowNo = header.FlowNo;
            bpackage.Code = header.Code;
            bpackage.Length = (ushort)tLength;
            // With no flow number, the key is the decimal command, for example "29". Otherwise it
            // is the decimal FlowNo, matching what Pack sets in client mode.
            if (header.FlowNo == 0)//服务端
            {
                bpackage.PackageKeyValue = header.Command.ToString();
            }
            else
            {
                bpackage.PackageKeyValue = header.FlowNo.ToString();
            }

            return bpackage;
        }

    }
}
