/*
 * Builds a 50-byte request whose bytes start at 0xFF; callers write single bytes by offset, so any
 * byte not written goes out as 0xFF rather than 0.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 下单命令
    /// </summary>
    public class X2248ReqPackage : ReqPackage
    {
        public X2248ReqPackage()
        {
            ReqRes = 0;
            Command = 0x2248;
            Data = new byte[50];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0xFF;
            }
        }

        public void SetByte(int offset, int value)
        {
            // Only the int's low byte is kept, so in the default unchecked context 300 becomes 44.
            // An offset outside 0 to 49 throws IndexOutOfRangeException.
            Data[offset] = (byte)value;
        }
    }
}
