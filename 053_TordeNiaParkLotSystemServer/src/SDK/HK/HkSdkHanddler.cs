/*
 * Wraps one CHCNetSDK device session used to send text over the device's serial channel to the
 * address in LedAddr. The constructor stores the connection details and calls Init, which
 * initialises the SDK and logs in. Send opens the serial channel on first use and then sends, and
 * Stop closes the channel. A static counter tracks how many handlers initialised the SDK, so the
 * finaliser runs the process-wide cleanup only for the last one.
 */
using System;
using TordeNia.Common;

namespace TordeNia.ParkLotSystem.Server.SDK.HK
{
    public class HkSdkHanddler
    {
        ~HkSdkHanddler()
        {
            try
            {
                // Logs out only when LoginID is positive; errors from logout are ignored so the
                // cleanup below still runs.
                if (LoginID > 0)
                    CHCNetSDK.NET_DVR_Logout(LoginID);
            }
            catch
            {
            }
            // Cleanup is process-wide in the SDK, so it runs only when the last initialised
            // handler is finalised.
            if (sdkInited && System.Threading.Interlocked.Decrement(ref sdkUsers) == 0)
                CHCNetSDK.NET_DVR_Cleanup();
            GC.Collect();
        }

        public Int32 LoginID = 0;
        public string IP = "";
        public UInt16 Port = 0;
        public string UserName = "";
        public string PW = "";
        public int LedAddr = 0;
        public int LSerialHandle = 0;
        private CHCNetSDK.SERIALDATACALLBACK exCallBack = null;
        /// <summary>
        /// Shared by all instances; counts the handlers whose Init succeeded at least once.
        /// </summary>
        private static int sdkUsers = 0;
        /// <summary>
        /// Makes each instance add to sdkUsers at most once, even if Init is called again.
        /// </summary>
        private bool sdkInited = false;
        private bool serialStarted = false;
        public HkSdkHanddler(string _IP, UInt16 _Port, string _UserName, string _PW, int _LedAddr)
        {
            IP = _IP;
            Port = _Port;
            UserName = _UserName;
            PW = _PW;
            LedAddr = _LedAddr;
            Init();
        }
        /// <summary>
        /// 监听回掉
        /// </summary>
        /// <param name="lSerialHandle"></param>
        /// <param name="pRecvDataBuffer"></param>
        /// <param name="dwBufSize"></param>
        /// <param name="dwUser"></param>
        public void ExCallback(Int32 lSerialHandle, string pRecvDataBuffer, UInt32 dwBufSize, UInt32 dwUser)
        {
            // Within this class, the serial handle that Send and Stop pass to the SDK is assigned
            // only here.
            this.LSerialHandle = lSerialHandle;
        }
        public void Init()
        {
                bool initSuc = CHCNetSDK.NET_DVR_Init();
                // If SDK start-up fails, the method returns before login and LoginID stays 0, so
                // Send does nothing.
                if (!initSuc)
                    return;
                if (!sdkInited)
                {
                    sdkInited = true;
                    System.Threading.Interlocked.Increment(ref sdkUsers);
                }

                CHCNetSDK.NET_DVR_USER_LOGIN_INFO struLogInfo = new CHCNetSDK.NET_DVR_USER_LOGIN_INFO();
                struLogInfo.sDeviceAddress = IP;
                struLogInfo.wPort = Port;
                struLogInfo.sUserName = UserName;
                struLogInfo.sPassword = PW;


                CHCNetSDK.NET_DVR_DEVICEINFO_V30 DeviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();
                // The login result becomes the session id that Send and the finaliser check.
                LoginID = CHCNetSDK.NET_DVR_Login_V30(IP, Port, UserName, PW, ref DeviceInfo);
        }
        public bool Send(string info)
        {
            if (LoginID > 0)
            {
                //监听串口
                if (exCallBack == null)
                    exCallBack = new CHCNetSDK.SERIALDATACALLBACK(ExCallback);
                // Serial channel type 2 is opened on the first send; the callback delegate is kept in
                // a field so it stays referenced while the SDK may call it.
                var netRes = serialStarted || (serialStarted = CHCNetSDK.NET_DVR_SerialStart(LoginID, 2, exCallBack, 0));
                GC.KeepAlive(exCallBack);
                //发送数据
                if (netRes)
                    return CHCNetSDK.NET_DVR_SerialSend(LSerialHandle, LedAddr, info, (uint)info.Length);
            }
            // Reached when there is no positive login or when opening the serial channel failed;
            // otherwise the SDK send result is returned.
            return false;
        }
        public bool Stop()
        {
            // Cleared first, so the next Send reopens the channel even if the stop call fails.
            serialStarted = false;
            return CHCNetSDK.NET_DVR_SerialStop(LSerialHandle);
        }

    }
}
