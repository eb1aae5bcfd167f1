// Stand-in for the parking-guidance camera SDK wrapper (ipgsdk over the native ipgsdk library): no camera is present,
// so initialising succeeds, every login returns the null handle and no serial data is sent.
using System;

namespace MELTERIA
{
    /// <summary>Plate result of a parking-space camera (the SDK's declaration).</summary>
    public struct ICE_PARKING_SPACE_VLPR_OUTPUT_S
    {
        public byte[] as8PlateNum;
        public float flConfidence;
        public int ePlateColor;
        public int ePlateType;
    }

    public static class ipgsdk
    {
        public static void ICE_IPCSDK_Init() { }
        public static void ICE_IPCSDK_Fini() { }

        public static IntPtr ICE_IPCSDK_Login(string pcIP, string pcUser, string pcPasswd, IntPtr pfOnPlate, IntPtr pvPlateParam, IntPtr pfOnFrame, uint u32Timeout)
        {
            return IntPtr.Zero;
        }

        public static void ICE_IPCSDK_Logout(IntPtr hSDK) { }

        public static uint ICE_IPCSDK_TransSerialPort(IntPtr hSDK, byte[] pcData, uint u32Len)
        {
            return 0;
        }
    }
}
