// Stand-in for the video maker's C# network SDK (NetSDKCS over the native dhnetsdk library): no device is present,
// so Init succeeds, every login returns the null handle and no transparent serial channel opens.
using System;
using System.Runtime.InteropServices;

namespace NetSDKCS
{
    public delegate void fDisConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser);
    public delegate void fTransComCallBack(IntPtr lLoginID, IntPtr lTransComChannel, IntPtr pBuffer, uint dwBufSize, IntPtr dwUser);

    public enum EM_LOGIN_SPAC_CAP_TYPE
    {
        TCP = 0,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NET_DEVICEINFO_Ex
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)] public string sSerialNumber;
        public int nAlarmInPortNum, nAlarmOutPortNum, nDiskNum, nDVRType, nChanNum;
    }

    public static class NETClient
    {
        public static bool Init(fDisConnectCallBack cbDisConnect, IntPtr dwUser) { return true; }
        public static void Cleanup() { }

        public static IntPtr Login(string pchDVRIP, ushort wDVRPort, string pchUserName, string pchPassword, EM_LOGIN_SPAC_CAP_TYPE emSpecCap, IntPtr pCapParam, ref NET_DEVICEINFO_Ex deviceInfo)
        {
            return IntPtr.Zero;
        }

        public static bool Logout(IntPtr lLoginID) { return false; }

        public static IntPtr CreateTransComChannel(IntPtr lLoginID, int TransComType, uint baudrate, uint databits, uint stopbits, uint parity, fTransComCallBack cbTransCom, IntPtr dwUser)
        {
            return IntPtr.Zero;
        }

        public static bool SendTransComData(IntPtr lTransComChannel, byte[] pBuffer) { return false; }
        public static bool DestroyTransComChannel(IntPtr lTransComChannel) { return false; }
    }
}

namespace NetSDKCS
{
    /// <summary>The error the SDK raises when a call fails.</summary>
    public class NETClientExcetion : System.Exception
    {
        public NETClientExcetion(string message) : base(message) { }
    }
}
