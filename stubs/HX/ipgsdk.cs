// Stand-in for the parking-guidance camera SDK wrapper (ipgsdk over the native ipgsdk library) as the parking server's HX handler
// calls it: no camera is present, so Init succeeds, every login returns the null handle, nothing is sent and no snapshot is taken (0).
using System;

namespace TordeNia.ParkLotSystem.Server.SDK.HX
{
    public static class ipgsdk
    {
        public static void ICE_IPCSDK_Init() { }
        public static void ICE_IPCSDK_Fini() { }
        public static IntPtr ICE_IPCSDK_Login(string pcIP, string pcUser, string pcPasswd, IntPtr pfOnPlate, IntPtr pvPlateParam, IntPtr pfOnFrame, uint u32Timeout) { return IntPtr.Zero; }
        public static void ICE_IPCSDK_Logout(IntPtr hSDK) { }
        public static uint ICE_IPCSDK_TransSerialPort(IntPtr hSDK, byte[] pcData, uint u32Len) { return 0; }

        public static uint ICE_IPCSDK_Capture(IntPtr hSDK, byte[] pcPicData, uint u32PicSize, ref uint pu32PicLen)
        {
            pu32PicLen = 0;
            return 0;
        }
    }
}
