// Stand-in for the plate-camera maker's C# SDK wrapper (VzClientSDK over the native VzLPRSDK library): no camera is present,
// so Setup succeeds, every open returns 0 (no handle), nothing is connected and no serial channel opens.
using System;
using System.Runtime.InteropServices;

namespace VzClientSDKDemo
{
    public static class VzClientSDK
    {
        public enum VZ_LPRC_RESULT_TYPE
        {
            VZ_LPRC_RESULT_REALTIME,
            VZ_LPRC_RESULT_STABLE,
            VZ_LPRC_RESULT_FORCE_TRIGGER,
            VZ_LPRC_RESULT_IO_TRIGGER,
            VZ_LPRC_RESULT_VLOOP_TRIGGER,
            VZ_LPRC_RESULT_MULTI_TRIGGER,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TH_PlateResult
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public char[] license;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] color;
            public int nColor;
            public int nType;
            public int nConfidence;
            public int nBright;
            public int nDirection;
        }

        public delegate int VZLPRC_PLATE_INFO_CALLBACK(int handle, IntPtr pUserData, IntPtr pResult, uint uNumPlates, VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip);
        public delegate int VZDEV_SERIAL_RECV_DATA_CALLBACK(int nSerialHandle, IntPtr pRecvData, int uRecvSize, IntPtr pUserData);

        public static int VzLPRClient_Setup() { return 0; }
        public static void VzLPRClient_Cleanup() { }
        public static int VzLPRClient_Open(string pStrIP, ushort wPort, string pStrUserName, string pStrPassword) { return 0; }
        public static int VzLPRClient_Close(int handle) { return -1; }

        public static int VzLPRClient_IsConnected(int handle, ref byte pStatus)
        {
            pStatus = 0;
            return -1;
        }

        /// <summary>
        /// The callback is never stored or called, so no plate results ever arrive; the maker's SDK
        /// calls it for each recognized plate.
        /// </summary>
        public static int VzLPRClient_SetPlateInfoCallBack(int handle, VZLPRC_PLATE_INFO_CALLBACK func, IntPtr pUserData, int bEnableImage) { return -1; }
        /// <summary>
        /// Nothing is written to pDstBuf; the call fails at once with -1.
        /// </summary>
        public static int VzLPRClient_ImageEncodeToJpeg(IntPtr pImgInfo, IntPtr pDstBuf, int uSizeBuf, int nQuality) { return -1; }
        public static int VzLPRClient_SerialStart(int handle, int nSerialPort, VZDEV_SERIAL_RECV_DATA_CALLBACK func, IntPtr pUserData) { return 0; }
        public static int VzLPRClient_SerialSend(int nSerialHandle, IntPtr pData, int uSizeData) { return -1; }
        public static int VzLPRClient_SerialStop(int nSerialHandle) { return -1; }
    }
}
