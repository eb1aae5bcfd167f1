/*
 * Builds outgoing frames from CounsPackage and parses incoming frames back into CounsPackage. An
 * outgoing frame is 0xA4, 0x19, a length byte, the CounsClientHeaderPackage buffer, the data, an
 * XOR byte and a SUM byte. An incoming frame must start 0xA9 0x16. Its header is read through
 * CounsServerHeaderPackage, and its XOR and SUM bytes are checked unless the command is 0x73.
 * Parsing advances pos past the frame, so consecutive frames can be read from one buffer. A frame
 * whose first byte is 0x16 is retried once with 0xA9 inserted in front.
 */
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 解析一体机发过来的包
    /// </summary>
    public class CounsBytePack : PackBase
    {
        /// <summary>
        /// Shared by every client header this instance builds in Pack.
        /// </summary>
        private CounsByteConvert _convert = null;

        public CounsBytePack()
        {
            _convert = new CounsByteConvert();
        }

        /// <summary>
        /// 将数据包转成协议byte数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override byte[] Pack(Package data)
        {
            if (data == null) throw new ArgumentNullException();
            CounsPackage p = (CounsPackage)data;

            var bytePack = new CounsClientHeaderPackage(_convert);                //服务器发到记录仪，序列号与记录时发到服务器的一致
            bytePack.DevType = p.DevType;         //消息头
            bytePack.DID = p.DID;
            bytePack.Code = p.Code;
            bytePack.Command = (byte)p.Command;

            int dlen = p.Data == null ? 0 : p.Data.Length;
            // totalLen counts all bytes after the length byte and must fit in that one byte, so it
            // can be at most 255; a larger value throws before the frame buffer is created.
            int totalLen = bytePack.Buffer.Length + dlen + 1 + 1;  //设备ID长度+数据长度+XOR校验+(SUM)校验长度
            if (totalLen > 0xff)
            {
                throw new Exception("长度超出限制");
            }

            //3个头字节(STX,DevType,SIZE)+设备ID长度+数据长度+XOR校验+(SUM)校验长度
            byte[] OutBytes = new byte[3 + totalLen];
            OutBytes[0] = 0xA4;  //STX = 0xa4
            OutBytes[1] = 0x19; //DevType = 0x19

            OutBytes[2] = (byte)totalLen;
            Array.Copy(bytePack.Buffer, 0, OutBytes, 3, bytePack.Buffer.Length);
            if (dlen > 0)
            {
                p.Data.CopyTo(OutBytes, 03 + bytePack.Buffer.Length);
            }
            // For a 5-byte header and 2 data bytes, totalLen is 9 and the frame is 12 bytes. The
            // XOR byte at index 10 covers bytes 0–9, and the SUM byte at index 11 covers bytes
            // 0–10 including the XOR byte, so the XOR byte must be written first.
            OutBytes[OutBytes.Length - 2] = XOR(OutBytes, 0, OutBytes.Length - 3);  //从头字节开始到XOR校验前一个字节异或得到XOR校验字节
            OutBytes[OutBytes.Length - 1] = SUM(OutBytes, 0, OutBytes.Length - 2);  //从头字节开始到XOR校验字节得到SUM校验字节

            return OutBytes;
        }
        /// <summary>
        /// 解析记录仪那边传过来的消息
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public override Package UnPack(byte[] package)
        {
            int pos = 0;
            return UnPack(package, ref pos);
        }

        /// <summary>
        /// CounsPackage构建
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public override Package UnPack(byte[] package, ref int pos)
        {
            return UnPack(package, true, ref pos);
        }
        /// <summary>
        /// 记录仪-包解析
        /// </summary>
        /// <param name="package">数据</param>
        /// <param name="tryFix">是否尝试修复帧头</param>
        /// <param name="pos">开始解析的位置</param>
        /// <returns></returns>
        private Package UnPack(byte[] package, bool tryFix, ref int pos)
        {
            // Fewer than eight bytes from pos yields null, not an exception.
            if (package == null || package.Length < pos + 6 + 2)
            {
                return null;
            }

            if (package[pos] != 0xA9 || package[pos + 1] != 0x16)  //一体机-帧头（第一个）
            {
                //兼容
                if (tryFix && package[pos] == 0x16)    //尝试修复帧头
                {
                    try
                    {
                        var tempPackage = new byte[package.Length + 1];
                        tempPackage[pos] = 0xA9; //添加缺少的包头。
                        if (pos > 0)
                        {
                            Array.Copy(package, 0, tempPackage, 0, pos);
                        }
                        Array.Copy(package, pos, tempPackage, pos + 1, package.Length - pos);
                        var p = UnPack(tempPackage, false, ref pos);//递归调用时tryFix=false,防止循环调用!
                        if (p != null)
                        {
                            package = tempPackage;//最终修复成功！
                        }
                        return p;
                    }
                    catch { }
                }
                throw new PackageException(PackageStatus.HeadError);//包头错误
            }

            byte size = package[pos + 2];//帧长度
            // size counts the bytes after the length byte, so totalLen adds the three lead bytes:
            // size 9 gives a 12-byte frame.
            int totalLen = size + 3;//打头STX(1) + TYPE(1)+长度(1)
            if (pos + totalLen > package.Length)
            {
                throw new PackageException(PackageStatus.LengthError);//长度错误
            }

            //设备ID及命令头
            CounsServerHeaderPackage serverHeaderPack = new CounsServerHeaderPackage();
            Array.Copy(package, pos + 3, serverHeaderPack.Buffer, 0, serverHeaderPack.Buffer.Length);//截取包头帧

            // If size is too small for the header plus the two check bytes, dataLen is zero or
            // negative and Data stays empty.
            int dataLen = size - serverHeaderPack.Buffer.Length - 2;//-2为去掉XOR校验与SUM校验,数据长度为“总长度-包头长度-XOR校验与SUM校验字节数”
            byte[] dataBytes = new byte[0];
            if (dataLen > 0)
            {
                dataBytes = new byte[dataLen];
                Array.Copy(package, pos + 3 + serverHeaderPack.Buffer.Length, dataBytes, 0, dataLen);//从消息头之后复制值给数据数组
            }
            // endPos is the last byte before the XOR byte, so the XOR check covers pos through
            // endPos. Command 0x73 skips both checksum checks.
            int endPos = pos + totalLen - 3;//校验结束位置
            //XOR校验
            if (serverHeaderPack.Command != 0x73 && !ValidateXOR(package, pos, endPos, package[endPos + 1]))//XOR校验
            {
                throw new PackageException(PackageStatus.InvalidXOR);//XOR校验错误
            }
            // endPos now points at the XOR byte, so the SUM check includes it and is compared with
            // the last frame byte, matching how Pack builds the frame.
            endPos++;  //丢弃XOR校验，直接到SUM校验（最后）
            //SUM校验
            if (serverHeaderPack.Command != 0x73 && !ValidateSUM(package, pos, endPos, package[endPos + 1]))//校验sum
            {
                throw new PackageException(PackageStatus.InvalidSUM);//SUM校验错误
            }
            // pos moves just past the SUM byte, where a following frame in the same buffer would
            // start.
            pos = endPos + 2;


            CounsPackage data = new CounsPackage();
            data.Data = dataBytes;//包头之后到校验字节之前的数据内容
            data.DevType = serverHeaderPack.DevType;
            data.DID = serverHeaderPack.DID;
            data.Command = serverHeaderPack.Command;
            data.Length = (ushort)totalLen;  //从STX到SUM校验的总长度
            data.PackageKeyValue = serverHeaderPack.Command.ToString();

            return data;
        }

        //取出数组，做xor，异或
        public byte XOR(byte[] bytes, int startIndex, int endIndex)
        {
            // Starts from the first byte and folds in each byte through endIndex, stopping early
            // at the array end.
            byte xor = bytes[startIndex];

            for (int i = startIndex + 1; i < bytes.Length && i <= endIndex; i++)
            {
                xor ^= bytes[i];
            }

            return xor;
        }

        //判断是否符合XOR校验
        public bool ValidateXOR(byte[] bytes, int startIndex, int endIndex, byte xor)
        {
            return XOR(bytes, startIndex, endIndex) == xor;
        }

        //累加求和后取补码作为sum校验
        public byte SUM(byte[] bytes, int startIndex, int endIndex)
        {
            byte sum = bytes[startIndex];

            for (int i = startIndex + 1; i < bytes.Length && i <= endIndex; i++)
            {
                sum = (byte)((sum + bytes[i]) & 0xFF);
            }

            // The low byte of the total is replaced by its two's complement, so all covered bytes
            // plus the checksum add up to 0 modulo 256: a total of 0x30 gives 0xD0, and 0 gives 0.
            sum = (byte)((256 - sum) & 0xFF);

            return sum;
        }

        //判断是否符合sum
        public bool ValidateSUM(byte[] bytes, int startIndex, int endIndex, byte sum)
        {
            return SUM(bytes, startIndex, endIndex) == sum;
        }
    }
}
