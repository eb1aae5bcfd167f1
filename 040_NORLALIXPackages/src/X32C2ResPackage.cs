/*
 * Reads a one-byte storage flag from byte 0 of the reply payload.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32C2ResPackage : ResPackage
    {
        public X32C2ResPackage() : base()
        {
        }

        /// <summary>
        /// 存储标志
        /// </summary>
        /// <remarks>
        /// 0x55为保存Flash（存储），其他都不保存Flash（不存储）
        /// </remarks>
        public bool StorageFlag
        {
            // Only exactly 0x55 gives true; 0x00, 0x01 and every other value give false.
            get { return this.Data[0] == 0x55; }
        }
    }
}
