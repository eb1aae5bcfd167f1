/*
 * Builds a request with a 64-byte payload of eight 8-byte text rows, filled one row at a time
 * through a write-only indexer that encodes each string with code page 936.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置显示信息包
    /// </summary>
    public class X2122ReqPackage : ReqPackage
    {
        public X2122ReqPackage()
        {
            Command = 0x2122;
            ReqRes = 0;
            Data = new byte[64];
        }

        /// <summary>
        /// 设置显示行值
        /// </summary>
        /// <param name="index">第几行 从0开始</param>
        /// <returns></returns>
        public string this[int index]
        {
            set
            {
                if (index < 0 || index > 7)
                {
                    throw new Exception("索引超出范围");
                }
                var ret = System.Text.Encoding.GetEncoding(936).GetBytes(value);
                // The row starts at byte index*8; a shorter string leaves the rest of that row as
                // it was, and a longer one runs into the next row.
                Array.Copy(ret, 0, Data, index * 8, ret.Length);
            }
        }
    }
}
