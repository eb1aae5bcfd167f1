/*
 * Splits a read reply into 16-byte blocks; the obsolete Block0 wraps bytes 0–15, and the indexer
 * copies any block by zero-based index.
 */
using TordeNia.CardSystem.Server.Packages.Card;
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X2980ResPackage : ResPackage
    {
        [Obsolete("废弃的属性,请使用索引访问")]
        public UserParkCardBlock0 Block0
        {
            get
            {
                byte[] data = new byte[16];
                Array.Copy(Data, 0, data, 0, 16);
                return new UserParkCardBlock0(data);
            }
        }

        /// <summary>
        /// 0开始的块索引
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] this[int index]
        {
            get
            {
                var len = Data.Length;
                // Block index maps to bytes index×16 through index×16+15; with 48 bytes, index 2
                // returns bytes 32–47 and index 3 throws, since 64 > 48.
                if ((index + 1) * 16 > len)
                    throw new Exception(string.Format("第{0}块数据不存在", index));
                byte[] data = new byte[16];
                var start = index * 16;
                Array.Copy(Data, start, data, 0, 16);
                return data;
            }
        }
    }
}
