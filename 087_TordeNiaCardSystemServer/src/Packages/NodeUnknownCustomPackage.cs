/*
 * Custom package whose 2-byte payload holds a node address, big-endian, with source and
 * destination addresses both set to 0xFFFF.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class NodeUnknownCustomPackage : CustomPackage
    {
        public NodeUnknownCustomPackage()
        {
            Data = new byte[2];
            SrcAddr = 0xFFFF;
            DestAddr = 0xFFFF;
        }

        public ushort CustomNodeAddr
        {
            get
            {
                // For example, the value 0x1234 is stored as Data {0x12, 0x34}.
                return (ushort)((Data[0] << 8) + Data[1]);
            }
            set
            {
                Data[0] = (byte)((value >> 8) & 0xff);
                Data[1] = (byte)(value & 0xff);
            }
        }
    }
}
