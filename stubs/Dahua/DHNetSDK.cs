// Stand-in for the video maker's older C# SDK wrapper (DHNetSDK over the native dhnetsdk library): no device is present,
// so Init succeeds, every login fails (0, error "network") and no picture subscription opens.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DHNetSDK
{
    public delegate void fDisConnect(int lLoginID, StringBuilder pchDVRIP, int nDVRPort, IntPtr dwUser);
    public delegate void fAutoReconnect(int lLoginID, StringBuilder pchDVRIP, int nDVRPort, IntPtr dwUser);
    public delegate int fAnalyzerDataCallBack(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, uint dwUser, int nSequence, IntPtr reserved);

    public enum LANGUAGE_ENCODING
    {
        UTF_8 = 0,
        SIMPLIFIED_CHINESE = 1,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NET_DEVICEINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] sSerialNumber;
        public byte byAlarmInPortNum, byAlarmOutPortNum, byDiskNum, byDVRType, byChanNum;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_CAR_INFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] szPlateNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] szPlateColor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] szVehicleColor;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO
    {
        public int nChannelID;
        public int nLane;
        public DEV_EVENT_TRAFFIC_CAR_INFO stTrafficCar;
    }

    public delegate void fSnapRev(int lLoginID, IntPtr pBuf, uint RevLen, uint EncodeType, uint CmdSerial, uint dwUser);

    [StructLayout(LayoutKind.Sequential)]
    public struct SNAP_PARAMS
    {
        public uint Channel, Quality, ImageSize, mode, InterSnap, CmdSerial;
    }

    public static class DHClient
    {
        /// <summary>Error code "network".</summary>
        public const int NET_NETWORK_ERROR = 1;

        public static bool DHInit(fDisConnect cbDisConnect, IntPtr dwUser) { return true; }
        public static void DHCleanup() { }
        public static void DHSetEncoding(LANGUAGE_ENCODING encoding) { }
        public static void DHSetAutoReconnect(fAutoReconnect cbAutoConnect, IntPtr dwUser) { }

        /// <summary>
        /// lpDeviceInfo comes back with sSerialNumber null, not the 48-byte array that a struct the
        /// SDK fills would hold.
        /// </summary>
        public static int DHLogin(string pchDVRIP, ushort wDVRPort, string pchUserName, string pchPassword, out NET_DEVICEINFO lpDeviceInfo, out int error)
        {
            lpDeviceInfo = new NET_DEVICEINFO();
            error = NET_NETWORK_ERROR;
            return 0;
        }

        public static int DHRealLoadPictureEx(int lLoginID, int nChannelID, uint dwAlarmType, bool bNeedPicFile, fAnalyzerDataCallBack cbAnalyzerData, uint dwUser, IntPtr reserved)
        {
            return 0;
        }

        public static bool DHStopLoadPic(int lAnalyzerHandle) { return false; }

        /// <summary>
        /// The snap callback is not kept and DHSnapPicture always fails, so no picture ever
        /// arrives, whereas the SDK calls this callback with each snapped image.
        /// </summary>
        public static void DHSetSnapRevCallBack(fSnapRev OnSnapRevMessage, uint dwUser) { }
        public static bool DHLogout(int lLoginID) { return false; }
        public static bool DHSnapPicture(int lLoginID, SNAP_PARAMS par) { return false; }
    }
}
