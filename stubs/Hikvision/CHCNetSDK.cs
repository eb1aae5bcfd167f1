// Stand-in for the camera maker's network SDK wrapper class CHCNetSDK (over the native HCNetSDK library) that the parking
// server (053) compiled in: no device is present, so Init succeeds, every login fails (-1) and no serial channel opens.
using System;
using System.Runtime.InteropServices;

namespace TordeNia.ParkLotSystem.Server.Video485.hk
{
    public static class CHCNetSDK
    {
        /// <summary>Error code "network connection failed".</summary>
        public const uint NET_DVR_NETWORK_FAIL_CONNECT = 7;
        static uint lastError;

        public delegate void MSGCallBack(int lCommand, IntPtr pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser);
        public delegate void SERIALDATACALLBACK(int lSerialHandle, string pRecvDataBuffer, uint dwBufSize, uint dwUser);

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_DEVICEINFO_V30
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] sSerialNumber;
            public byte byAlarmInPortNum, byAlarmOutPortNum, byDiskNum, byDVRType, byChanNum, byStartChan;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_USER_LOGIN_INFO
        {
            public string sDeviceAddress;
            public ushort wPort;
            public string sUserName;
            public string sPassword;
            public bool bUseAsynLogin;
        }

        public static bool NET_DVR_Init() { lastError = 0; return true; }
        public static bool NET_DVR_Cleanup() { return true; }
        public static bool NET_DVR_SetLogToFile(int nLogLevel, string strLogDir, bool bAutoDel) { return true; }
        public static uint NET_DVR_GetLastError() { return lastError; }

        public static int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo)
        {
            lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return -1;
        }

        public static bool NET_DVR_Logout(int iUserID) { return false; }

        public static int NET_DVR_SerialStart(int lUserID, int lSerialPort, SERIALDATACALLBACK fSerialDataCallBack, uint dwUser)
        {
            lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return -1;
        }

        public static bool NET_DVR_SerialSend(int lSerialHandle, int lChannel, byte[] pSendBuf, uint dwBufSize)
        {
            lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return false;
        }

        public static bool NET_DVR_SerialStop(int lSerialHandle) { return false; }
    }
}

namespace TordeNia.ParkLotSystem.Server.SDK.HK
{
    /// <summary>
    /// The same SDK as the parking server's SDK/HK handler declared it (serial start as a success flag, text sends);
    /// a stand-in too: Init succeeds, every login fails (-1) and no serial channel opens.
    /// </summary>
    public static class CHCNetSDK
    {
        public delegate void SERIALDATACALLBACK(int lSerialHandle, string pRecvDataBuffer, uint dwBufSize, uint dwUser);

        public struct NET_DVR_DEVICEINFO_V30
        {
            public byte byChanNum, byStartChan;
        }

        public struct NET_DVR_USER_LOGIN_INFO
        {
            public string sDeviceAddress;
            public ushort wPort;
            public string sUserName;
            public string sPassword;
        }

        public static bool NET_DVR_Init() { return true; }
        public static bool NET_DVR_Cleanup() { return true; }
        public static int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo) { return -1; }
        public static bool NET_DVR_Logout(int iUserID) { return false; }
        public static bool NET_DVR_SerialStart(int lUserID, int lSerialPort, SERIALDATACALLBACK fSerialDataCallBack, uint dwUser) { return false; }
        public static bool NET_DVR_SerialSend(int lSerialHandle, int lChannel, string pSendBuf, uint dwBufSize) { return false; }
        public static bool NET_DVR_SerialStop(int lSerialHandle) { return false; }
    }
}
