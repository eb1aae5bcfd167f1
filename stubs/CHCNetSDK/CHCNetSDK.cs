// Stand-in for the camera maker's network SDK wrapper (CHCNetSDK over the native HCNetSDK library): no device is present,
// so initialising succeeds and every login, alarm channel and serial channel fails with "network connection failed" (7).
using System;
using System.Runtime.InteropServices;

namespace MELTERIA
{
    public static class CHCNetSDK
    {
        public const int COMM_ALARM_FACE_MATCH = 0x2402;
        public const int COMM_THERMOMETRY_ALARM = 0x5212;
        private const uint NET_DVR_NETWORK_FAIL_CONNECT = 7;

        [ThreadStatic] private static uint _lastError;

        public delegate void LOGINRESULTCALLBACK(int lUserID, int dwResult, IntPtr lpDeviceInfo, IntPtr pUser);
        public delegate bool MSGCallBack_V31(int lCommand, ref NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser);
        public delegate void MSGCallBack(int lCommand, ref NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser);
        public delegate void EXCEPYIONCALLBACK(uint dwType, int lUserID, int lHandle, IntPtr pUser);
        public delegate void SERIALDATACALLBACK(int lSerialHandle, string pRecvDataBuffer, uint dwBufSize, uint dwUser);

        /// <summary>
        /// This and the other structs here carry no layout attributes or array sizes and only some
        /// of the SDK's fields, so their marshalled size and field offsets are not the native ones.
        /// </summary>
        public struct NET_DVR_ALARMER
        {
            public int lUserID;
            public byte[] sDeviceIP;
        }

        public struct NET_DVR_DEVICEINFO_V30
        {
            public byte[] sSerialNumber;
            public byte byChanNum;
        }

        public struct NET_DVR_DEVICEINFO_V40
        {
            public NET_DVR_DEVICEINFO_V30 struDeviceV30;
            public byte bySupportDev5;
            public byte byCharEncodeType;
        }

        public struct NET_DVR_USER_LOGIN_INFO
        {
            public byte[] sDeviceAddress;
            public ushort wPort;
            public byte[] sUserName;
            public byte[] sPassword;
            public bool bUseAsynLogin;
            public LOGINRESULTCALLBACK cbLoginResult;
            public IntPtr pUser;
        }

        public struct NET_DVR_SETUPALARM_PARAM
        {
            public uint dwSize;
            public byte byLevel;
            public byte byAlarmInfoType;
            public byte byFaceAlarmDetection;
            public byte byDeployType;
        }

        public struct NET_DVR_PICCFG_V40
        {
            public uint dwSize;
            public byte[] sChanName;
        }

        public struct NET_PTZ_INFO
        {
            public float fPan;
            public float fTilt;
            public float fZoom;
            public uint dwFocus;
        }

        public struct NET_DVR_THERMOMETRY_ALARM
        {
            public uint dwSize;
            public uint dwChannel;
            public byte byRuleID;
            public byte byThermometryUnit;
            public ushort wPresetNo;
            public NET_PTZ_INFO struPtzInfo;
            public byte byAlarmLevel;
            public byte byAlarmType;
            public byte byAlarmRule;
            public byte byRuleCalibType;
            public float fRuleTemperature;
            public float fCurrTemperature;
            public uint dwPicLen;
            public uint dwThermalPicLen;
            public IntPtr pPicBuff;
            public IntPtr pThermalPicBuff;
        }

        public struct NET_DVR_IPADDR
        {
            public byte[] sIpV4;
            public byte[] byIPv6;
        }

        public struct NET_VCA_DEV_INFO
        {
            public NET_DVR_IPADDR struDevIP;
            public ushort wPort;
            public byte byChannel;
        }

        public struct NET_VCA_HUMAN_ATTRIBUTE
        {
            public byte bySex;
            public byte[] byName;
            public uint dwPersonInfoExtendLen;
            public IntPtr pPersonInfoExtend;
        }

        public struct NET_VCA_BLOCKLIST_INFO
        {
            public uint dwSize;
            public uint dwRegisterID;
            public NET_VCA_HUMAN_ATTRIBUTE struAttribute;
        }

        public struct NET_VCA_BLOCKLIST_INFO_ALARM
        {
            public NET_VCA_BLOCKLIST_INFO struBlockListInfo;
            public uint dwBlockListPicLen;
            public IntPtr pBuffer1;
        }

        public struct NET_VCA_FACESNAP_INFO_ALARM
        {
            public uint dwRelativeTime;
            public uint dwAbsTime;
            public uint dwSnapFacePicID;
            public uint dwSnapFacePicLen;
            public NET_VCA_DEV_INFO struDevInfo;
            public byte byFaceScore;
            public uint dwUIDLen;
            public IntPtr pUIDBuffer;
            public IntPtr pBuffer1;
        }

        public struct NET_VCA_FACESNAP_MATCH_ALARM
        {
            public uint dwSize;
            public float fSimilarity;
            public NET_VCA_FACESNAP_INFO_ALARM struSnapInfo;
            public NET_VCA_BLOCKLIST_INFO_ALARM struBlockListInfo;
            public byte byContrastStatus;
        }

        /// <summary>
        /// Returns true without loading the native HCNetSDK library, so it succeeds where calling
        /// the SDK without that library would throw.
        /// </summary>
        public static bool NET_DVR_Init() { return true; }
        public static bool NET_DVR_Cleanup() { return true; }
        public static uint NET_DVR_GetLastError() { return _lastError; }
        public static bool NET_DVR_SetConnectTime(uint dwWaitTime, uint dwTryTimes) { return true; }
        public static bool NET_DVR_SetReconnect(uint dwInterval, int bEnableRecon) { return true; }
        public static bool NET_DVR_SetLogToFile(int bLogEnable, string strLogDir, bool bAutoDel) { return true; }
        /// <summary>
        /// The callback is not kept, so it is never called; the SDK calls it for each alarm an
        /// armed device sends.
        /// </summary>
        public static bool NET_DVR_SetDVRMessageCallBack_V31(MSGCallBack_V31 fMessageCallBack, IntPtr pUser) { return true; }
        public static bool NET_DVR_SetExceptionCallBack_V30(uint nMessage, IntPtr hWnd, EXCEPYIONCALLBACK fExceptionCallBack, IntPtr pUser) { return true; }

        public static int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo)
        {
            _lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return -1;
        }

        /// <summary>
        /// Fails at once with error 7 even when bUseAsynLogin is set, and cbLoginResult is never
        /// called, whereas the SDK's asynchronous login reports its result through that callback.
        /// </summary>
        public static int NET_DVR_Login_V40(ref NET_DVR_USER_LOGIN_INFO pLoginInfo, ref NET_DVR_DEVICEINFO_V40 lpDeviceInfo)
        {
            _lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return -1;
        }

        public static bool NET_DVR_Logout(int iUserID) { return NoDevice(); }
        public static bool NET_DVR_Logout_V30(int lUserID) { return NoDevice(); }

        public static int NET_DVR_SetupAlarmChan_V41(int lUserID, ref NET_DVR_SETUPALARM_PARAM lpSetupParam)
        {
            _lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return -1;
        }

        public static bool NET_DVR_CloseAlarmChan_V30(int lAlarmHandle) { return NoDevice(); }

        public static bool NET_DVR_SerialStart(int lUserID, int lSerialPort, SERIALDATACALLBACK fSerialDataCallBack, uint dwUser) { return NoDevice(); }

        public static bool NET_DVR_SerialSend(int lSerialHandle, int lChannel, string pSendBuf, uint dwBufSize) { return NoDevice(); }
        public static bool NET_DVR_SerialStop(int lSerialHandle) { return NoDevice(); }

        private static bool NoDevice()
        {
            _lastError = NET_DVR_NETWORK_FAIL_CONNECT;
            return false;
        }
    }
}
