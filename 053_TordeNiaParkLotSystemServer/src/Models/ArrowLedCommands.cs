/*
 * Builds the download command frame for an arrow LED sign. Its properties hold the device address,
 * arrow settings, the two texts and a transparent-method byte, and GetCommand_DownloadTempInfo
 * turns them into bytes. The private builder writes a fixed 22-byte header, appends both texts in
 * GB2312 with each padded to 30 bytes, and fits the result into 82 bytes. PackData then writes the
 * length and a 16-bit checksum, and the transparent-method byte is put in front. The two
 * converters are big-endian helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class ArrowLedCommands
    {
        public byte transparentMethod { get; set; } // 透传方式
        public ushort addr { get; set; }  //设备ID
        public byte arrowDirection { get; set; }  //箭头方向
        public string leftInfo { get; set; }        //左边显示文字
        public string rightInfo { get; set; }        //右边显示文字
        public byte arrowToLeft { get; set; }        //箭头方向，0为指向右边， 1指向左边


        private static byte[] GetCommand_DownloadTempInfo(ushort addr, byte arrowDirection, byte arrowToLeft, string leftInfo, string rightInfo, byte transparentMethod)
        {
            // Big-endian: address 0x0102 puts 0x01 at byte 7 and 0x02 at byte 8.
            byte[] addrBytes = UshortToTwoByte(addr);
            List<byte> listResult = new List<byte>();
            listResult.Add(0xF5); //帧头
            listResult.Add(0x00); //帧长
            listResult.Add(0x00); //帧长
            listResult.Add(0x00);
            listResult.Add(0x00); //校验
            listResult.Add(0x00); //校验
            listResult.Add(0x00);
            listResult.Add(addrBytes[0]);  // 设备ID高位
            listResult.Add(addrBytes[1]);  // 设备ID低位
            listResult.Add(0x00);
            listResult.Add(0x00);
            listResult.Add(0x33);  // 命令码
            listResult.Add(0x01);
            listResult.Add(0x00);
            listResult.Add(0x00);
            listResult.Add(arrowDirection);  //箭头方向
            listResult.Add(0x14);
            listResult.Add(0x00);
            listResult.Add(0x00);
            listResult.Add(0x00);
            listResult.Add(0x00);
            listResult.Add(arrowToLeft);

            byte endByte;
            // Text is added only when both sides are non-empty; otherwise the header is followed
            // by zeros. 22 + 30 + 30 gives exactly 82 bytes, and a text longer than 30 bytes gets
            // no padding, which pushes the right text later and lets the 82-byte cut drop the end.
            if (!string.IsNullOrEmpty(leftInfo) && !string.IsNullOrEmpty(rightInfo))
            {
                endByte = 0x00;
                Encoding encoding = Encoding.GetEncoding("gb2312");
                byte[] leftInfoBytes = encoding.GetBytes(leftInfo);

                listResult.AddRange(leftInfoBytes);   //将字节值添加到集合中

                for (int i = 0; i < 30 - leftInfoBytes.Length; i++) //为不够的位数补零
                {
                    listResult.Add(endByte);
                }

                byte[] rightInfoBytes = encoding.GetBytes(rightInfo);
                listResult.AddRange(rightInfoBytes);
                for (int i = 0; i < 30 - rightInfoBytes.Length; i++)
                {
                    listResult.Add(endByte);
                }
            }

            byte[] source = new byte[82];  //截取为82个字节的数组
            Array.Copy(listResult.ToArray(), 0, source, 0, Math.Min(listResult.Count, source.Length));

            // PackData also writes byte 4 of source in place.
            byte[] tempResult = PackData(source);

            byte[] finalResult = new byte[tempResult.Length + 1];
            // The result is 83 bytes: the transparent-method byte, then the 82-byte packed frame.
            finalResult[0] = transparentMethod;
            Array.Copy(tempResult, 0, finalResult, 1, tempResult.Length);

            return finalResult;
        }

        public byte[] GetCommand_DownloadTempInfo()
        {
            return GetCommand_DownloadTempInfo(addr, arrowDirection, arrowToLeft, leftInfo, rightInfo, transparentMethod);
        }

        /// <summary>
        /// 校验和
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static ushort GenVerify(byte[] bytes)
        {
            int count = bytes.Length;
            // Odd lengths get one zero byte appended, then big-endian 16-bit words are summed with
            // wraparound: {01,02,03} gives 0x0102 + 0x0300 = 0x0402.
            count = count % 2 != 0 ? count + 1 : count;
            byte[] source = bytes;
            if (count != bytes.Length)
            {
                source = new byte[count];
                Array.Copy(bytes, 0, source, 0, bytes.Length);
            }
            ushort verify = 0;
            for (int i = 0; i < count; i += 2)
            {
                ushort temp = TwoByteToUshort(new byte[] { source[i], source[i + 1] });//两字节连在一起计算16bit校验位

                verify = (ushort)(verify + temp);
            }

            return verify;
        }


        private static byte[] PackData(byte[] data)
        {
            if (data == null) throw new ArgumentNullException();

            // For the 82-byte frame this is 81 (0x51), and only its low byte is stored at byte 4.
            ushort length = (ushort)(data.Length - 1);//包长从命令字到校验

            if (length > 0xFFFF)
            {
                throw new Exception("长度超出限制");
            }
            byte[] lengthVal = UshortToTwoByte(length);

            data[4] = lengthVal[1]; //设置为数据长度

            // s1 is bytes 1–14 and s2 is bytes 15–81; s3 joins bytes 3–14 with s2, so the checksum
            // covers bytes 3–81 (79 bytes).
            byte[] s1 = new byte[14]; //从数据长度到命令字
            Array.Copy(data, 1, s1, 0, s1.Length);

            byte[] s2 = new byte[67];
            Array.Copy(data, 15, s2, 0, s2.Length);
            byte[] s3 = new byte[length - 2];   //去掉头及校验的 长度
            Array.Copy(s1, 2, s3, 0, s1.Length - 2); //去除长度字节
            s2.CopyTo(s3, s1.Length - 2);//命令字及以后

            ushort verify = GenVerify(s3);//得出校验值
            byte[] verifyBytes = UshortToTwoByte(verify);
            // The checksum goes high then low into bytes 1 and 2 of the output; every other byte
            // is copied unchanged, so the length matches the input.
            s1[0] = verifyBytes[0];
            s1[1] = verifyBytes[1];
            byte[] result = new byte[data.Length];
            result[0] = 0xF5;//帧头
            s1.CopyTo(result, 1);
            s2.CopyTo(result, 1 + s1.Length);
            return result;

        }

        public static ushort TwoByteToUshort(byte[] input)
        {
            // Reads the first two bytes big-endian: {0x12,0x34} gives 0x1234.
            return (ushort)((input[0] << 8) + input[1]);
        }

        public static byte[] UshortToTwoByte(ushort input)
        {
            return new byte[2]
            {
                (byte) (input >> 8),
                (byte) (input & 0xFF)
            };
        }
    }
}
