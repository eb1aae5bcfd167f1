// Stand-in for the video maker's SDK wrapper types in namespace DAHUASDK that the file server (052) compiled beside its own
// DAHUASDK files (over the native dhnetsdk library): no device is present, so Init succeeds, every login fails (0) and no
// picture subscription or control command goes through. The event structs keep the fields the file server reads.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DAHUASDK
{
    public delegate void fDisConnect(int lLoginID, StringBuilder pchDVRIP, int nDVRPort, IntPtr dwUser);
    public delegate void fHaveReConnect(int lLoginID, StringBuilder pchDVRIP, int nDVRPort, IntPtr dwUser);
    public delegate int fAnalyzerDataCallBack(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, uint dwUser, int nSequence, IntPtr reserved);

    public enum CtrlType
    {
        DH_MANUAL_SNAP = 0x1F,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NET_DEVICEINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] sSerialNumber;
        public byte byAlarmInPortNum, byAlarmOutPortNum, byDiskNum, byDVRType, byChanNum;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NET_TIME_EX
    {
        public uint dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond, dwMillisecond;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DH_MSG_OBJECT
    {
        public int nObjectID;
        public int nConfidence;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] szText;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DH_EVENT_FILE_INFO
    {
        public byte bCount;
        public byte bIndex;
        public uint nGroupId;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MANUAL_SNAP_PARAMETER
    {
        public int nChannel;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DH_VERSION_INFO
    {
        public uint dwSoftwareVersion, dwSoftwareBuildDate;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DH_DSP_ENCODECAP
    {
        public uint dwVideoStandardMask, dwImageSizeMask, dwEncodeModeMask;
    }

    /// <summary>
    /// This and the other event structs keep only a few of the SDK's fields, so their sizes and
    /// field offsets differ from the native event records the SDK hands to the analyzer callback.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFICGATE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFICJUNCTION_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_CROSSLANE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_MANUALSNAP_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_OVERLINE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_OVERSPEED_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_OVERYELLOWLINE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_PARKINGSPACENOPARKING_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_PARKING_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_RETROGRADE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_RUNREDLIGHT_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_TURNLEFT_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_TURNRIGHT_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_UNDERSPEED_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_WRONGROUTE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_EVENT_TRAFFIC_YELLOWPLATEINLANE_INFO
    {
        public int nChannelID;
        public NET_TIME_EX UTC;
        public int nLane;
        public DH_MSG_OBJECT stuObject;
        public DH_MSG_OBJECT stuVehicle;
        public DH_EVENT_FILE_INFO stuFileInfo;
    }

    public static class DHClient
    {
        /// <summary>
        /// Returns true without loading the native dhnetsdk library and keeps no reference to
        /// cbDisConnect, so a disconnect is never reported, unlike the SDK, which calls that
        /// callback when a device drops.
        /// </summary>
        public static bool DHInit(fDisConnect cbDisConnect, IntPtr dwUser) { return true; }

        /// <summary>
        /// Fails for any address and credentials without contacting anything. lpDeviceInfo comes
        /// back zeroed with sSerialNumber null, where a struct the SDK fills holds a 48-byte array,
        /// so code reading the serial number gets a null reference.
        /// </summary>
        public static int DHLogin(string pchDVRIP, ushort wDVRPort, string pchUserName, string pchPassword, out NET_DEVICEINFO lpDeviceInfo, out int error)
        {
            lpDeviceInfo = new NET_DEVICEINFO();
            error = 1;
            return 0;
        }

        public static bool DHLogout(int lLoginID) { return false; }
        public static int DHRealLoadPicture(int lLoginID, int nChannelID, uint dwAlarmType, fAnalyzerDataCallBack cbAnalyzerData, uint dwUser) { return 0; }
        public static bool DHStopLoadPic(int lAnalyzerHandle) { return false; }
        /// <summary>
        /// Always false and param is never read, so no manual snap is ever sent, whereas the SDK
        /// passes the command to the logged-in device.
        /// </summary>
        public static bool DHControlDevice(int lLoginID, CtrlType type, IntPtr param, int waittime) { return false; }
    }
}
