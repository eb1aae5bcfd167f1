/*
 * Connects to camera devices through the CHCNetSDK native library, arms them to report alarms, and
 * turns temperature and face-match alarms into records passed to callbacks held by the base class.
 * InitSdk or InitFaceSdk must run first: it initializes the library, optionally logs in every
 * device, and registers the message and exception callbacks. Native code then calls
 * MsgCallback_V31 on its own threads, which dispatches by command to the thermometry or face-match
 * parser. Those parsers find the source device by matching its stored LoginHandle to the alarm's
 * lUserID. Connect, SetAlarm, SendBy485 and Disconnect store and clear the login, alarm and serial
 * handles on each DeviceInfo, using -1 as "none".
 */
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Unity.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace MELTERIA.BLL.SDK.HK
{
    /// <summary>
    /// One instance wraps the whole native library for every device in ParkLotDetectionDevExLst and
    /// keeps per-device handles on the DeviceInfo objects, not in this class.
    /// </summary>
    public class HkSdkHanddler : SdkHanddlerBase
    {
        private CHCNetSDK.NET_DVR_PICCFG_V40 m_struPicCfgV40;
        /// <summary>
        /// Holds the result of the most recent NET_DVR_Login_V40 call, for whichever device logged
        /// in last; a negative value means that login failed.
        /// </summary>
        private int m_lUserID = -1;
        /// <summary>
        /// 异步登陆的回调函数
        /// </summary>
        public CHCNetSDK.LOGINRESULTCALLBACK LoginCallBack = null;
        /// <summary>
        /// Written by the serial data callback on a native thread and polled by SendBy485 while it
        /// waits for a serial channel to open; -1 means not yet received.
        /// </summary>
        private int _serialHandle = 0;
        /// <summary>
        /// Static, so serial channel opening is serialized across every instance, not just within
        /// this one.
        /// </summary>
        private static object _lockSerialHandle = new object();
        private int iFileNumber = 0;
        /// <summary>
        /// Guards initialization so the two Init methods cannot run their native setup at the same
        /// time on this instance.
        /// </summary>
        public object _lockInit = new object();
        /// <summary>
        /// Kept in a field so the delegate passed to native code stays reachable for as long as the
        /// library may call it.
        /// </summary>
        private CHCNetSDK.MSGCallBack_V31 _msgCallBack_V31 = null;

        /// <summary>
        /// Last native error code read after a failed login or cleanup; used only for logging.
        /// </summary>
        private uint iLastErr = 0;
        /// <summary>
        /// Also kept in fields for the same reason: native code holds pointers to these delegates.
        /// </summary>
        private CHCNetSDK.EXCEPYIONCALLBACK _exCallback = null;
        private CHCNetSDK.SERIALDATACALLBACK _serialDataCallback = null;
        /// <summary>
        /// 海康sdk实例构造
        /// </summary>
        public HkSdkHanddler()
        {

        }
        /// <summary>
        /// 初始化SDK
        /// </summary>
        public override void InitSdk(bool needLoginDevs, SDKFactory.DeviceTemperatureRecordCallBack msgCallback)
        {
            // Checked outside the lock as a fast exit once initialization has succeeded.
            if (_isInit)
            {
                return;
            }
            lock (_lockInit)
            {
                // Runs the base setup before any native call, so it also runs on attempts where
                // NET_DVR_Init later fails.
                base.InitSdk(needLoginDevs, msgCallback);
                try
                {
                    Logger.Debug("正在对设备SDK进行初始化。。。");
                    bool r = CHCNetSDK.NET_DVR_Init();
                    // On failure this returns while still inside the lock and before _isInit is
                    // set, so a later call will attempt initialization again and no devices are
                    // connected or callbacks registered.
                    if (!r)
                    {
                        return;
                    }
                }
                catch (Exception e)
                {
                    // An exception is logged and execution continues, so device connection and
                    // callback registration are still attempted.
                    Logger.Error("对设备SDK进行初始化时出现错误：", e);
                }

                if (needLoginDevs)
                {
                    try
                    {
                        // Devices are logged in only after the native library is initialized; a
                        // failure here is logged and does not stop callback registration.
                        ConnectAll();
                    }
                    catch (Exception e)
                    {
                        Logger.Error("连接所有的设备时出现错误。", e);
                    }
                }

                if (msgCallback != null)
                {
                    // The same delegate is reused on later calls so a single instance is
                    // registered and kept alive.
                    if (_msgCallBack_V31 == null)
                    {
                        _msgCallBack_V31 = new CHCNetSDK.MSGCallBack_V31(MsgCallback_V31);
                    }

                    // Alarm messages for every device arrive through this one callback; no user
                    // pointer is passed, so MsgCallback_V31 relies on instance fields to find the
                    // device.
                    CHCNetSDK.NET_DVR_SetDVRMessageCallBack_V31(_msgCallBack_V31, IntPtr.Zero);
                }

                // A new delegate is created each time, replacing the one in _exCallback before it
                // is registered.
                _exCallback = new CHCNetSDK.EXCEPYIONCALLBACK(ExCallback);
                bool d = CHCNetSDK.NET_DVR_SetExceptionCallBack_V30(0, IntPtr.Zero, _exCallback, IntPtr.Zero);
                // Set only after all steps ran, so the early-return check above skips everything
                // on later calls.
                _isInit = true;
            }
        }

        /// <summary>
        /// Same sequence as InitSdk, but it stores a face-comparison callback, logs a failed init,
        /// and also sets connection timing, reconnection and native file logging before devices are
        /// connected.
        /// </summary>
        public override void InitFaceSdk(bool needLoginDevs, SDKFactory.FaceComparisonRecordCallBack msgCallback)
        {
            Logger.Info("对设备SDK进行初始化。。。 _isInit" + _isInit);
            if (_isInit)
            {
                return;
            }
            lock (_lockInit)
            {
                base.InitFaceSdk(needLoginDevs, msgCallback);
                try
                {
                    Logger.Info("正在对设备SDK进行初始化。。。");
                    bool r = CHCNetSDK.NET_DVR_Init();
                    if (!r)
                    {
                        Logger.Error("SDK初始化失败!");
                        return;
                    }
                    // Applied right after initialization and before ConnectAll so the logins below
                    // use these settings.
                    CHCNetSDK.NET_DVR_SetConnectTime(2000, 1);
                    CHCNetSDK.NET_DVR_SetReconnect(10000, 1);
                    ////启用日志文件写入接口
                     CHCNetSDK.NET_DVR_SetLogToFile(3, "D:\\SdkLog\\", true);
                }
                catch (Exception e)
                {
                    Logger.Error("对设备SDK进行初始化时出现错误：", e);
                }

                if (needLoginDevs)
                {
                    try
                    {
                        ConnectAll();
                    }
                    catch (Exception e)
                    {
                        Logger.Error("连接所有的设备时出现错误。", e);
                    }
                }

                if (msgCallback != null)
                {
                    if (_msgCallBack_V31 == null)
                    {
                        _msgCallBack_V31 = new CHCNetSDK.MSGCallBack_V31(MsgCallback_V31);
                    }

                    CHCNetSDK.NET_DVR_SetDVRMessageCallBack_V31(_msgCallBack_V31, IntPtr.Zero);
                }

                _exCallback = new CHCNetSDK.EXCEPYIONCALLBACK(ExCallback);
                bool d = CHCNetSDK.NET_DVR_SetExceptionCallBack_V30(0, IntPtr.Zero, _exCallback, IntPtr.Zero);
                _isInit = true;
            }
        }

        /// <summary>
        /// Entry point for every alarm the native library uploads; errors are handled inside
        /// AlarmMessageHandle, and the method always reports true to the caller.
        /// </summary>
        public bool MsgCallback_V31(Int32 lCommand, ref CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, UInt32 dwBufLen, IntPtr pUser)
        {
            AlarmMessageHandle(lCommand, ref pAlarmer, pAlarmInfo, dwBufLen, pUser);
            return true;
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="devEx"></param>
        public override void Connect(DeviceInfo devEx)
        {
            String userName = devEx.LoginUserNo;
            String password = devEx.LoginPassword;
            // Per-device credentials take precedence; an empty or null value falls back to the
            // handler-wide user name or password.
            if (string.IsNullOrEmpty(userName))
            {
                userName = this.DeviceConnectUserName;
            }
            if (string.IsNullOrEmpty(password))
            {
                password = this.DeviceConnectPW;
            }

            Logger.Info(string.Format("userName,{0}  password{1},..............................................................................", userName, "******"));

            CHCNetSDK.NET_DVR_USER_LOGIN_INFO pLoginInfo = new CHCNetSDK.NET_DVR_USER_LOGIN_INFO();
            CHCNetSDK.NET_DVR_DEVICEINFO_V40 pDeviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V40();
            // Each string is encoded with the platform default encoding and copied into a fixed
            // buffer of 129 or 64 bytes; remaining bytes stay zero, and a string that encodes
            // longer than its buffer makes CopyTo throw.
            byte[] byIP = System.Text.Encoding.Default.GetBytes(devEx.Address);//转换整数IP字符串很有用
            pLoginInfo.sDeviceAddress = new byte[129];
            byIP.CopyTo(pLoginInfo.sDeviceAddress, 0);
            byte[] byUName = System.Text.Encoding.Default.GetBytes(userName);
            pLoginInfo.sUserName = new byte[64];
            byUName.CopyTo(pLoginInfo.sUserName, 0);

            byte[] byPsw = System.Text.Encoding.Default.GetBytes(password);
            pLoginInfo.sPassword = new byte[64];
            byPsw.CopyTo(pLoginInfo.sPassword, 0);
            // The port goes through its string form, so a PortNo outside 0 to 65535 makes
            // UInt16.Parse throw an OverflowException.
            pLoginInfo.wPort = UInt16.Parse(devEx.PortNo.ToString());
            pLoginInfo.cbLoginResult = LoginCallBack;
            // Login is synchronous: the user id comes back directly from NET_DVR_Login_V40 and
            // fills m_lUserID.
            pLoginInfo.bUseAsynLogin = false;

            if (pLoginInfo.bUseAsynLogin && LoginCallBack == null)
            {
                LoginCallBack = new CHCNetSDK.LOGINRESULTCALLBACK(CbLoginCallBack);
            }



            //登录设备 Login the device
            m_lUserID = CHCNetSDK.NET_DVR_Login_V40(ref pLoginInfo, ref pDeviceInfo);
            // On failure devEx.LoginHandle is left as it was and the method returns without
            // throwing, so callers detect the result through IsConnected.
            if (m_lUserID < 0)
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                string err = "NET_DVR_Login_V30 failed, error code= " + iLastErr; //登录失败，输出错误号
                Logger.Error(string.Format("设备[{0}]连接失败,loginID={1},message:{2}", devEx.Address, m_lUserID, err));
                return;
            }
            else
            {
                //登录成功
                devEx.LoginHandle = new IntPtr(m_lUserID);
                Logger.Info(string.Format("设备[{0}]连接成功:{1},字符编码类型:{2},DeviceInfo.bySupportDev5:{3}", devEx.Address, devEx.LoginHandle, pDeviceInfo.byCharEncodeType, pDeviceInfo.bySupportDev5));
            }

        }


        /// <summary>
        /// Logs the outcome of an asynchronous login; a dwResult of 0 is treated as failure and the
        /// native last-error code is appended.
        /// </summary>
        public void CbLoginCallBack(Int32 lUserID, Int32 dwResult, IntPtr lpDeviceInfo, IntPtr pUser)
        {
            string strInfo = "登录设备，lUserID：" + lUserID + "，dwResult：" + dwResult;
            if (dwResult == 0)
            {
                uint iErrCode = CHCNetSDK.NET_DVR_GetLastError();
                strInfo += "，错误号:" + iErrCode;
            }
            Logger.Info(strInfo);
        }

        public override bool IsConnected(DeviceInfo devEx)
        {
            // A device counts as connected when it has a ControllerNo and its LoginHandle, cast to
            // Int32, is not -1; the handle is not checked against the device itself.
            return devEx != null && !string.IsNullOrEmpty(devEx.ControllerNo) && (Int32)devEx.LoginHandle != -1;
        }



        /// <summary>
        /// 设备布防
        /// </summary>
        public override void SetAlarm()
        {
            try
            {
                // The same armed settings are built once and applied to every device in the list.
                CHCNetSDK.NET_DVR_SETUPALARM_PARAM struAlarmParam = new CHCNetSDK.NET_DVR_SETUPALARM_PARAM();
                struAlarmParam.dwSize = (uint)Marshal.SizeOf(struAlarmParam);

                struAlarmParam.byLevel = 1; //0- 一级布防,1- 二级布防
                struAlarmParam.byFaceAlarmDetection = 1;   //1-人脸侦测
                // The try covers the whole loop, so an exception for one device stops arming of
                // the devices after it.
                foreach (DeviceInfo devEx in this.ParkLotDetectionDevExLst)
                {
                    Logger.Info("所有设备进行报警布防.........................................。");
                    SetAlarm(devEx, struAlarmParam);
                }
            }
            catch (Exception e)
            {
                Logger.Error("所有设备进行报警布防时出现错误：", e);
            }
        }

        public override void SetAlarm(DeviceInfo devEx)
        {
            try
            {
                CHCNetSDK.NET_DVR_SETUPALARM_PARAM struAlarmParam = new CHCNetSDK.NET_DVR_SETUPALARM_PARAM();
                struAlarmParam.dwSize = (uint)Marshal.SizeOf(struAlarmParam);

                struAlarmParam.byLevel = 1; //0- 一级布防,1- 二级布防
                struAlarmParam.byFaceAlarmDetection = 1;   //1-人脸侦测

                SetAlarm(devEx, struAlarmParam);
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("设备[{0}]进行报警布防时出现错误：", devEx.Address), e);
            }
        }

        /// <summary>
        /// Devices that are not connected are skipped without any log entry.
        /// </summary>
        private void SetAlarm(DeviceInfo devEx, CHCNetSDK.NET_DVR_SETUPALARM_PARAM struAlarmParam)
        {
            if (this.IsConnected(devEx))
            {
                int alarmHandle = CHCNetSDK.NET_DVR_SetupAlarmChan_V41((int)devEx.LoginHandle, ref struAlarmParam);
                if (alarmHandle < 0)
                {
                    uint iErrCode = CHCNetSDK.NET_DVR_GetLastError();
                    Logger.Error(string.Format("设备[{0}]布防失败，错误号：{1}", devEx.Address, iErrCode));
                    return;
                }
                else
                {
                    // The alarm channel handle is kept on the device so CloseAlarm can later close
                    // it.
                    devEx.AlarmHandle = new IntPtr(alarmHandle);
                    Logger.Info(string.Format("设备[{0}]布防成功", devEx.Address));
                }

            }
        }

        private void CloseAlarm(DeviceInfo devEx)
        {
            try
            {
                // Only non-negative handles are closed; on a failed close the handle is kept, so a
                // later call retries.
                if ((Int32)devEx.AlarmHandle >= 0)
                {

                    if (!CHCNetSDK.NET_DVR_CloseAlarmChan_V30((Int32)devEx.AlarmHandle))
                    {
                        uint iErrCode = CHCNetSDK.NET_DVR_GetLastError();
                        Logger.Error(string.Format("设备[{0}]撤防失败，错误号：{1}", devEx.Address, iErrCode));
                        return;
                    }
                    else
                    {
                        // Reset to -1 so a repeated CloseAlarm or Disconnect does not close the
                        // same channel twice.
                        devEx.AlarmHandle = new IntPtr(-1);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("设备[{0}]撤防时出现错误。", devEx.Address), e);
            }
        }

        /// <summary>
        /// Serial data callback; besides recording the channel handle it ignores the received data.
        /// </summary>
        public void ExCallback(int lSerialHandle, string pRecvDataBuffer, uint dwBufSize, uint dwUser)
        {
            _serialHandle = lSerialHandle;
        }

        public override void SendBy485(string ip, byte[] data)
        {
            // SingleOrDefault throws InvalidOperationException if two devices share the same
            // address, and a device without a ControllerNo is treated as missing.
            DeviceInfo devEx = this.ParkLotDetectionDevExLst.SingleOrDefault(a => a.Address == ip);
            if (devEx == null || string.IsNullOrWhiteSpace(devEx.ControllerNo))
            {
                throw new Exception(string.Format("设备[{0}]不存在，无法发送485数据。", ip));
            }

            // One reconnect attempt is made; if the device is still not connected afterwards, the
            // call throws.
            if (!this.IsConnected(devEx))
            {
                Connect(devEx);
            }

            if (!this.IsConnected(devEx))
            {
                throw new Exception(string.Format("设备[{0}]连接失败，无法发送485数据。", ip));
            }

            int loop = 5000;

            bool st = false;
            string SendContent = "";
            // Each byte becomes the character with the same code point, e.g. bytes 0x41 0x42 give
            // "AB"; bytes above 0x7F give characters U+0080 to U+00FF, and the native send is
            // given data.Length as the count.
            foreach (byte b in data)
            {
                SendContent = SendContent + char.ConvertFromUtf32(b);
            }

            bool bLock = false;
            try
            {
                // Monitor.Enter with the bLock flag ensures the finally block releases the lock
                // only if it was actually taken.
                Monitor.Enter(_lockSerialHandle);
                bLock = true;
                // A serial channel is opened only once per device; later sends reuse the stored
                // SerialHandle.
                if (devEx.SerialHandle == -1)
                {
                    // Cleared before starting so a handle left over from another device's earlier
                    // open is not mistaken for this one.
                    _serialHandle = -1;
                    // This overload of ExCallback only records the handle. The delegate is kept in
                    // a field so it stays reachable while native code may still call it.
                    if (_serialDataCallback == null)
                    {
                        _serialDataCallback = new CHCNetSDK.SERIALDATACALLBACK(ExCallback);
                    }
                    st = CHCNetSDK.NET_DVR_SerialStart((int)devEx.LoginHandle, 2, _serialDataCallback, 0);
                    if (!st)
                    {
                        throw new Exception(string.Format("设备[{0}]打开串口失败，无法发送485数据。", ip));
                    }

                    // Polls for the serial handle that the SDK delivers through ExCallback. The
                    // budget is 5000 ms in 100 ms steps, so at most 50 checks. If it never
                    // arrives, SerialHandle stays -1 and an exception is thrown without sending.
                    while (loop > 0)
                    {
                        if (_serialHandle > -1)
                        {
                            devEx.SerialHandle = _serialHandle;
                            break;
                        }
                        loop -= 100;
                        System.Threading.Thread.Sleep(100);
                    }
                    if (devEx.SerialHandle == -1)
                    {
                        throw new Exception(string.Format("设备[{0}]未获取到串口句柄，无法发送485数据。", ip));
                    }
                }
            }
            finally
            {
                if (bLock)
                {
                    Monitor.Exit(_lockSerialHandle);
                }
            }

            // The send happens outside the lock, so sends to devices whose channel is already open
            // do not wait on each other.
            if (devEx.SerialHandle > -1)
            {
                st = CHCNetSDK.NET_DVR_SerialSend(devEx.SerialHandle, 1, SendContent, (uint)data.Length);
                if (!st)
                {
                    uint err = CHCNetSDK.NET_DVR_GetLastError();
                    throw new Exception(string.Format("发送485数据失败:{0},{1},{2}", ip,SendContent,err));
                }
                else
                {
                    Logger.Info(string.Format("发送485数据成功:{0},{1}", ip, SendContent));
                }

                // An optional pause after each successful send, in milliseconds, which spaces out
                // consecutive bus writes from the same thread.
                if (this.TransComInterval > 0)
                {
                    System.Threading.Thread.Sleep(this.TransComInterval);
                }
            }
        }

        public override string ManualSnap(string parkLotNo)
        {
            throw new NotImplementedException("未实现手动抓拍指定车位的图片的接口");
        }

        /// <summary>
        /// Closes the alarm channel, then the serial channel, then logs out; each step has its own
        /// error handling so a failure in one does not skip the rest.
        /// </summary>
        public override void Disconnect(DeviceInfo devEx)
        {
            if (devEx == null)
            {
                return;
            }
            CloseAlarm(devEx);
            try
            {
                if (devEx.SerialHandle > -1)
                {
                    CHCNetSDK.NET_DVR_SerialStop(devEx.SerialHandle);
                    // Reset to -1 so the next SendBy485 opens a fresh serial channel.
                    devEx.SerialHandle = -1;
                }
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("关闭设备[{0}]的串口时出现错误。", devEx.Address), e);
            }
            try
            {
                // On a failed logout the handle is kept, so IsConnected still reports the device
                // as connected.
                if ((Int32)devEx.LoginHandle != -1)
                {
                    bool logoutFlag = CHCNetSDK.NET_DVR_Logout_V30((Int32)devEx.LoginHandle);
                    if (logoutFlag)
                    {
                        devEx.LoginHandle = new IntPtr(-1);
                        Logger.Info(string.Format("设备[{0}]断开成功", devEx.Address));
                    }
                    else
                    {
                        Logger.Error(string.Format("设备[{0}]断开失败", devEx.Address));
                    }
                }


            }
            catch (Exception e)
            {
                Logger.Error(string.Format("断开与指定设备[{0}]的连接时出现错误。", devEx.Address), e);
            }
        }

        /// <summary>
        /// 关闭SDK
        /// </summary>
        public override void CloseSdk()
        {
            // The base shutdown runs before the native cleanup; a failed cleanup is logged, not
            // thrown.
            base.CloseSdk();
            try
            {
                if (!CHCNetSDK.NET_DVR_Cleanup())
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    string err = "NET_DVR_Cleanup failed, error code= " + iLastErr;
                    Logger.Error(string.Format("关闭设备SDK失败,,message:{0}", iLastErr));
                }
            }
            catch (Exception e)
            {
                Logger.Error("关闭设备SDK时出现错误。", e);
            }

        }

        /// <summary>
        /// 接收报警信息
        /// </summary>
        /// <param name="lCommand"></param>
        /// <param name="pAlarmer"></param>
        /// <param name="pAlarmInfo"></param>
        /// <param name="dwBufLen"></param>
        /// <param name="pUser"></param>
        private void AlarmMessageHandle(Int32 lCommand, ref CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
        {
            string ip = "";
            try
            {
                // The device address is decoded as UTF-8 and trailing zero padding removed; it is
                // used only in log messages here.
                ip = System.Text.Encoding.UTF8.GetString(pAlarmer.sDeviceIP).TrimEnd('\0');

                // Only thermometry and face-match alarms are parsed; any other command is logged
                // as a warning with its value in hex, e.g. 16405 is shown as 0x4015.
                switch (lCommand)
                {
                case CHCNetSDK.COMM_THERMOMETRY_ALARM://温度报警,报警信息类型为NET_DVR_THERMOMETRY_UPLOAD
                    ProcessCommAlarm_ThermometryAlarmt(pAlarmer, pAlarmInfo, dwBufLen, pUser);
                    break;
                case CHCNetSDK.COMM_ALARM_FACE_MATCH://报警信息类型为NET_VCA_FACESNAP_MATCH_ALARM
                    ProcessCommAlarm_FaceMatch(pAlarmer, pAlarmInfo, dwBufLen, pUser);
                    break;

                default:
                    string warn = string.Format("设备[{0}]报警上传，信息类型：0x{1}", ip, Convert.ToString(lCommand, 16));
                    Logger.Warn(warn);
                    break;
                }
                
            }
            catch (Exception e)
            {
                // Every exception is caught here so none propagates back into the native callback
                // thread.
                Logger.Error(string.Format("信息类型为0x{1}，设备[{0}]报警上传时出现错误：", ip, Convert.ToString(lCommand, 16)), e);
            }

        }

        /// <summary>
        /// 测温信息回调
        /// </summary>
        private void ProcessCommAlarm_ThermometryAlarmt(CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
        {
            // The record time is the local time the alarm was received, not a time taken from the
            // alarm itself.
            DateTime nowTime = DateTime.Now;
            CHCNetSDK.NET_DVR_THERMOMETRY_ALARM strThermomtryAlarm = new CHCNetSDK.NET_DVR_THERMOMETRY_ALARM();
            uint size = (uint)Marshal.SizeOf(strThermomtryAlarm);
            // The alarm struct is copied out of native memory; the unused size value is not
            // checked against dwBufLen.
            strThermomtryAlarm = (CHCNetSDK.NET_DVR_THERMOMETRY_ALARM)Marshal.PtrToStructure(pAlarmInfo, typeof(CHCNetSDK.NET_DVR_THERMOMETRY_ALARM));

            string alarmIp = System.Text.Encoding.UTF8.GetString(pAlarmer.sDeviceIP).TrimEnd('\0');
            string alarmIp2 = alarmIp.TrimEnd('\0');

            var strDate = nowTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            var sb = new StringBuilder();
            sb.Append("登录信息：\r\n");
            sb.AppendFormat("设备IP: {0}\r\n", alarmIp2);
            sb.AppendFormat("登录句柄: {0}\r\n", pAlarmer.lUserID);
            sb.AppendFormat("************************************************\r\n");
            sb.Append("温度报警信息：\r\n");
            sb.AppendFormat("当前温度: {0}\r\n", strThermomtryAlarm.fCurrTemperature);
            sb.AppendFormat("通道号: {0}\r\n", strThermomtryAlarm.dwChannel);
            sb.AppendFormat("规则ID: {0}\r\n", strThermomtryAlarm.byRuleID);
            sb.AppendFormat("测温单位（0- 摄氏度（℃），1- 华氏度（℉），2- 开尔文(K)）: {0}\r\n", strThermomtryAlarm.byThermometryUnit);
            sb.AppendFormat("预置点号: {0}\r\n", strThermomtryAlarm.wPresetNo);
            sb.AppendFormat("PTZ坐标信息: {0}\r\n", strThermomtryAlarm.struPtzInfo);
            sb.AppendFormat("报警等级（0- 预警，1- 报警）: {0}\r\n", strThermomtryAlarm.byAlarmLevel);
            sb.AppendFormat("报警规则（0- 大于，1- 小于）: {0}\r\n", strThermomtryAlarm.byAlarmRule);
            sb.AppendFormat("报警时间: {0}\r\n", strDate);
            Logger.Debug(sb.ToString());

            // The device is matched by login handle, not by IP, so a device whose stored handle
            // differs from the alarm's user id is not found.
            DeviceInfo deviceInfo = ParkLotDetectionDevExLst.FirstOrDefault(a => (Int32)a.LoginHandle == pAlarmer.lUserID);
            TemperatureRecord tempRecord = null;
            if (deviceInfo != null)
            {
                tempRecord = new TemperatureRecord();
                tempRecord.DeviceInfo = deviceInfo;
                tempRecord.Temperature = strThermomtryAlarm.fCurrTemperature;
                // Both images are copied into managed byte arrays here, using the lengths the
                // alarm reports.
                tempRecord.PicBuff = TemperatureRecord.ConvertToBytes(strThermomtryAlarm.dwPicLen, strThermomtryAlarm.pPicBuff);
                tempRecord.ThermalPicBuff = TemperatureRecord.ConvertToBytes(strThermomtryAlarm.dwThermalPicLen, strThermomtryAlarm.pThermalPicBuff);
                tempRecord.CDateTime = nowTime;
            }
            else
            {
                // When no device matches, the alarm text and every device's address and handle are
                // logged to help diagnose the mismatch, and no record is sent.
                Logger.Warn("未找到" + sb.ToString() + "检查所有设备登录信息：\r\n");
                foreach (var dev in this.ParkLotDetectionDevExLst)
                {
                    Logger.Warn(string.Format("设备IP:{0},登录句柄: {1}", dev.Address, dev.LoginHandle));
                }
            }

            // The callback runs on the native callback thread and receives the command code
            // together with the record.
            if (TemperatureRecordCallBack != null && tempRecord != null)
            {
                TemperatureRecordCallBack(CHCNetSDK.COMM_THERMOMETRY_ALARM, tempRecord);
            }

        }


        /// <summary>
        /// 人脸比对信息回调
        /// </summary>
        private void ProcessCommAlarm_FaceMatch(CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
        {
            CHCNetSDK.NET_VCA_FACESNAP_MATCH_ALARM struFaceMatchAlarm = new CHCNetSDK.NET_VCA_FACESNAP_MATCH_ALARM();
            uint size = (uint)Marshal.SizeOf(struFaceMatchAlarm);
            // Guards against an empty struct layout before reading from native memory.
            if (size == 0)
            {
                Logger.Error("dwSize == 0");
                return;
            }
            struFaceMatchAlarm = (CHCNetSDK.NET_VCA_FACESNAP_MATCH_ALARM)Marshal.PtrToStructure(pAlarmInfo, typeof(CHCNetSDK.NET_VCA_FACESNAP_MATCH_ALARM));
            Encoding utf8 = Encoding.GetEncoding("gb2312");
            // A zero dwSize in the received data is rejected before any of its pointers are read.
            if (struFaceMatchAlarm.dwSize == 0)
            {
                Logger.Error("struFaceMatchAlarm.dwSize <= 0 ,struFaceMatchAlarm.dwSize：" + struFaceMatchAlarm.dwSize);
                return;
            }

            // dwAbsTime packs the time into bit fields: year from bit 26 up (added to 2000), four
            // bits of month at bit 22, five bits of day at 17 and of hour at 12, six bits of
            // minute at 6 and of second at 0; each field except year is padded to two digits, e.g.
            // a minute field of 7 prints as "07".
            string year = ((struFaceMatchAlarm.struSnapInfo.dwAbsTime >> 26) + 2000).ToString();
            string month = ((struFaceMatchAlarm.struSnapInfo.dwAbsTime >> 22) & 15).ToString("d2");
            string day = ((struFaceMatchAlarm.struSnapInfo.dwAbsTime >> 17) & 31).ToString("d2");
            string hourse = ((struFaceMatchAlarm.struSnapInfo.dwAbsTime >> 12) & 31).ToString("d2");
            string minute = ((struFaceMatchAlarm.struSnapInfo.dwAbsTime >> 6) & 63).ToString("d2");
            string second = ((struFaceMatchAlarm.struSnapInfo.dwAbsTime >> 0) & 63).ToString("d2");

            string strTimeVal = year + "-" + month + "-" + day + " " + hourse + ":" + minute + ":" + second;

            // The extended person info is required; with a zero or negative length the alarm is
            // dropped without calling back.
            int plen = (int)struFaceMatchAlarm.struBlockListInfo.struBlockListInfo.struAttribute.dwPersonInfoExtendLen;
            if (plen <= 0)
            {
                Logger.Error("plen <= 0 ......................");
                return;
            }
            Logger.Info("plen = " + plen);
            byte[] abc = new byte[plen];
            System.Runtime.InteropServices.Marshal.Copy(struFaceMatchAlarm.struBlockListInfo.struBlockListInfo.struAttribute.pPersonInfoExtend, abc, 0, plen);

            Logger.Info(string.Format("人员标签信息扩展信息 :{0}", Encoding.UTF8.GetString(abc)));
            PersonInfoExtendList personInfoExtendList = new PersonInfoExtendList();
            string personInfoExtend = Encoding.UTF8.GetString(abc);
            // Alarms whose extended info lacks the 户型 key are dropped before any XML parsing.
            if (!personInfoExtend.Contains("户型"))
            {
                Logger.Error("户型不存在 ......................");
                return;
            }
            if (!string.IsNullOrWhiteSpace(personInfoExtend))
            {
                // The text is parsed as XML into PersonInfoExtendList with DTD processing ignored
                // and no resolver; malformed XML throws and is caught in AlarmMessageHandle.
                XmlSerializer xmldes = new XmlSerializer(typeof(PersonInfoExtendList));
                using (System.IO.StringReader sr = new System.IO.StringReader(personInfoExtend))
                using (XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {

                    //将反序列化的对象内容赋值给类的属性
                    personInfoExtendList = (PersonInfoExtendList)xmldes.Deserialize(xr);
                }
            }
            if (personInfoExtendList == null) {
                Logger.Error("personInfoExtendList == null ......................");
                return;
            }

            //人脸抓拍设备UID信息，表示设备内的唯一性
            int UIDLen = (int)struFaceMatchAlarm.struSnapInfo.dwUIDLen;
            // A face-capture UID is also required; without one the alarm is dropped.
            if (UIDLen <= 0)
            {
                Logger.Error("dwUIDLen <= 0 ......................");
                return;
            }
            byte[] uidB = new byte[UIDLen];
            System.Runtime.InteropServices.Marshal.Copy(struFaceMatchAlarm.struSnapInfo.pUIDBuffer, uidB, 0, UIDLen);
            Logger.Info(string.Format("上传报警的标识信息 :{0}", Encoding.UTF8.GetString(uidB)));
            // This IP comes from the snapshot's device info, not from pAlarmer, and is what the
            // record carries in Ip.
            var alarmIp = Encoding.UTF8.GetString(struFaceMatchAlarm.struSnapInfo.struDevInfo.struDevIP.sIpV4).TrimEnd('\0');
            string strRegFaceImageFileName = string.Format(
                "人脸比对报警，抓拍设备：{0},抓拍时间：{1}，相似度：{2},抓拍人脸图片ID：{3}，比对结果：{4},姓名：{5},pPersonInfoExtend :{6},",
                alarmIp, strTimeVal,
                struFaceMatchAlarm.fSimilarity,
                struFaceMatchAlarm.struSnapInfo.dwSnapFacePicID,
                struFaceMatchAlarm.byContrastStatus,
                utf8.GetString(struFaceMatchAlarm.struBlockListInfo.struBlockListInfo.struAttribute.byName),
                struFaceMatchAlarm.struBlockListInfo.struBlockListInfo.struAttribute.pPersonInfoExtend);
            Logger.Info(string.Format("----------------------------------------------海康相机人脸比对结果----------------------------/r/n{0}", strRegFaceImageFileName));

            // As with temperature alarms, the device is found by login handle equal to the alarm's
            // lUserID.
            DeviceInfo deviceInfo = ParkLotDetectionDevExLst.FirstOrDefault(a => (Int32)a.LoginHandle == pAlarmer.lUserID);
            HkHumanAttribute tempRecord = null;
            if (deviceInfo != null)
            {
                tempRecord = new HkHumanAttribute();
                // Every entry is scanned, so if 户型 appears more than once the last value wins;
                // with no match Hx keeps its default.
                foreach (PersonInfoExtend p in personInfoExtendList.PersonInfoExtend)
                {
                    if (p.name == "户型")
                    {
                        tempRecord.Hx = p.value;
                    }
                }
                tempRecord.DeviceInfo = deviceInfo;
                tempRecord.FSimilarity = struFaceMatchAlarm.fSimilarity;
                tempRecord.Ip = alarmIp;
                tempRecord.Uid = Encoding.UTF8.GetString(uidB);
            }
            else
            {
                Logger.Warn("未找到" + Encoding.UTF8.GetString(struFaceMatchAlarm.struSnapInfo.struDevInfo.struDevIP.sIpV4).TrimEnd('\0') + "检查所有设备登录信息：\r\n");
                foreach (var dev in this.ParkLotDetectionDevExLst)
                {
                    Logger.Warn(string.Format("设备IP:{0},登录句柄: {1}", dev.Address, dev.LoginHandle));
                }
            }

            // The face-comparison callback fires only for a matched device, passing the command
            // code with the record.
            if (FaceComparisonRecordCallBack != null && tempRecord != null)
            {
                Logger.Info("人脸比对报警回调");
                FaceComparisonRecordCallBack(CHCNetSDK.COMM_ALARM_FACE_MATCH, tempRecord);
            }

        }
        ////////////////////////////////回调
        /// <summary>
        /// 异常消息回调
        /// </summary>
        /// <param name="dwType"></param>
        /// <param name="lUserID"></param>
        /// <param name="lHandle"></param>
        /// <param name="pUser"></param>
        public void ExCallback(UInt32 dwType, Int32 lUserID, Int32 lHandle, IntPtr pUser)
        {
            // Exception and reconnect notifications from the native library; it only logs and does
            // not change any device handle.
            try
            {
                // Notifications for login handles not in the device list are ignored without
                // logging.
                DeviceInfo devEx = this.ParkLotDetectionDevExLst.FirstOrDefault(a => (Int32)a.LoginHandle == lUserID);
                if (devEx == null)
                {
                    return;
                }
                string strTemp = "异常消息回调，信息类型：0x" + Convert.ToString(dwType, 16) + ", lUserID:" + lUserID + ", lHandle:" + lHandle;

                Logger.Error(strTemp);

                // Types are grouped into disconnect and automatic-reconnect messages according to
                // the log text; any other type, including 0x8004, is logged above and nothing
                // more.
                switch (dwType)
                {
                case 0x8000:
                case 0x8001:
                case 0x8002:
                case 0x8003:
                    Logger.Info(string.Format("设备断线：Address={0},LoginHandle={1}。", devEx.Address, devEx.LoginHandle));
                    break;
                case 0x8005:
                case 0x8006:
                case 0x8007:
                case 0x8008:
                case 0x8015:
                case 0x8016:
                case 0x8017:
                    Logger.Info(string.Format("设备自动连接成功：Address={0},LoginHandle={1}。", devEx.Address, devEx.LoginHandle));
                    break;

                case 0x8004:
                    break;
                default:
                    break;
                }
            }
            catch (Exception e)
            {
                Logger.Error("接收异常、重连等消息时出现错误：", e);
            }

            return;
        }


    }
}
