/*
 * Splits bytes received from a socket into complete packages. Any trailing partial package is kept
 * in MsgBuffer and joined with the next receive. Each call appends the new bytes to that leftover,
 * lets Packer.UnPack consume packages one at a time, and trims the buffer to whatever follows the
 * last complete package. Because MsgBuffer is per-instance state, one reader serves one byte
 * stream.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;


namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 把socket接受的报文拆分成逻辑上的数据报文。 
    /// </summary>
    public class PackageStreamReader : IPackageStreamReader
    {
        public byte[] MsgBuffer { get; set; }

        public IPack Packer { get; private set; }


        public PackageStreamReader(IPack pack)
        {
            Packer = pack;
        }

        public virtual List<Package> ReadPackage(byte[] msgBuffer, int receiveEnd)
        {
            // 报文集合
            var packages = new List<Package>();
            // 正在处理的部分
            int start = 0;
            // 已处理完成的部分
            int end = 0;

            // 新收到的报文部分
            var singleBuffer = new byte[receiveEnd];
            // Only the first receiveEnd bytes are valid. They are copied out so that MsgBuffer
            // never refers to the caller's array.
            Array.Copy(msgBuffer, 0, singleBuffer, 0, singleBuffer.Length);
            receiveEnd = singleBuffer.Length;
            if (MsgBuffer == null || MsgBuffer.Length == 0)
            {
                MsgBuffer = singleBuffer;
            }
            else
            {
                // 拼接已存储的和最新收到的部分，成为完整报文，准备处理
                var buffer = new byte[MsgBuffer.Length + singleBuffer.Length];
                Array.Copy(MsgBuffer, 0, buffer, 0, MsgBuffer.Length);
                Array.Copy(singleBuffer, 0, buffer, MsgBuffer.Length, singleBuffer.Length); 
                MsgBuffer = buffer;
                receiveEnd = MsgBuffer.Length;
            }

            while (start < receiveEnd)
            {
                // UnPack moves start past each package it returns. end records the position after
                // the last successful package, so bytes examined by a failed attempt are still
                // kept.
                Package package = Packer.UnPack(MsgBuffer, ref start);
                if (package == null)
                {
                    // 不能组装完整的一条报文，需要读取更多数据
                    break;
                }
                // 记录已经处理的完整报文
                end = start;
                Logger.Debug("获取报文：" + package.ToString());
                packages.Add(package);
            }

            // 处理报文，根据已处理报文的情况，抛弃或保留存储
            if (end == receiveEnd)
            {
                // 无未完成报文，清空存储
                MsgBuffer = null;
            }
            else if (end > 0)
            {
                // 存储未完成的报文
                var buffer = new byte[MsgBuffer.Length - end];
                // Example: 5 leftover bytes plus 20 new bytes make 25. If packages end at byte 18
                // and the next UnPack returns null, the 7 bytes from 18 onward are kept. If
                // nothing unpacks, end stays 0 and all 25 bytes remain in MsgBuffer.
                Array.Copy(MsgBuffer, end, buffer, 0, buffer.Length);
                MsgBuffer = buffer;
            }
            
            // 返回完整的报文队列
            return packages;
        }

        /// <summary>
        /// Treats the whole string as exactly one package, with no buffering, and returns whatever
        /// UnPack gives.
        /// </summary>
        public virtual List<Package> ReadPackage(string message)
        {
            // 报文集合
            var packages = new List<Package>();
            Package package = Packer.UnPack(message);
            packages.Add(package);
            return packages;
        }
    }
}
