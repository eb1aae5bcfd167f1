// Stand-in for the access controller maker's short UDP command packet (WGPacketShort, from its WG3000 SDK samples): no
// controller is reachable here, so run() sends nothing and reports no reply (-1); recv stays empty.
namespace ALROREN.AM.Business
{
    public class WGPacketShort
    {
        public long iDevSn;
        public string IP;
        public int functionID;
        public byte[] data = new byte[32];
        public byte[] recv = new byte[64];

        public void Reset()
        {
            data = new byte[32];
            recv = new byte[64];
        }

        public int run()
        {
            return -1;
        }

        public void close()
        {
        }

        /// <summary>Writes a decimal value as BCD: 26 becomes 0x26.</summary>
        public static int GetHex(int val)
        {
            return (val % 10) + ((val / 10) % 10) * 16;
        }
    }
}
