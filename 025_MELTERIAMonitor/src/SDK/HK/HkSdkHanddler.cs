/*
 * Drives networked thermal devices through the CHCNetSDK native library. InitSdk starts the
 * library once, can log every device in, and registers the alarm and exception callbacks. Login,
 * alarm arming and RS485 serial channels are tracked per device as integer handles on DeviceInfo,
 * with -1 meaning closed. Disconnect releases them with the alarm first and the login last.
 * Thermometry alarms reach MsgCallback_V31, are matched to a device by login handle, and are
 * passed on as TemperatureRecord objects through TemperatureRecordCallBack. SendBy485 opens a
 * device's serial channel on first use and waits for the serial callback to report the channel
 * handle through the _serialHandle field.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using MELTERIA.Entity;
using MELTERIA.Unity.Common;

namespace MELTERIA.Monitor.SDK.HK
{
    /// <summary>
    /// 港湾SDK设备操作处理的实现类
    /// </summary>
    public class HkSdkHanddler : SdkHanddlerBase
    {
        /// <summary>
        /// This field is static, so every instance opens serial channels under one lock, even
        /// though _serialHandle itself belongs to each instance.
        /// </summary>
        private static object _lockSerialHandle = new object();
        /// <summary>
        /// Holds the serial channel handle reported by the serial-data callback; -1 means none has
        /// arrived yet, and SendBy485 resets it before it polls.
        /// </summary>
        private int _serialHandle = 0;
        /// <summary>
        /// Created once and then reused by every NET_DVR_SerialStart call.
        /// </summary>
        private CHCNetSDK.SERIALDATACALLBACK _serialDataCallback = null;
        public object _lockInit = new object();

        #region 构造

        public HkSdkHanddler()
        {
        }

        #endregion

        #region 构造

        /// <summary>
        /// 初始化SDK相关的函数及操作。
        /// 一般工程里面只需调用一次这个初始化函数，如果在同一工程里面某一模块需要定制化的初始化接口，则可以再次调用该函数完成对应功能。
        /// </summary>
        /// <param name="needLoginDevs"></param>
        /// <param name="msgCallback"></param>
        /// <returns></returns>
        public override void InitSdk(bool needLoginDevs, SDKFactory.DeviceTemperatureRecordCallBack msgCallback)
        {
            // Checked outside the lock as a quick exit. _isInit becomes true only at the end of
            // the locked block, so a failed NET_DVR_Init leaves it false and a later call tries
            // again.
            if (_isInit)
                return;
            lock (_lockInit)
            {
                //在类构造的基类里面会对收集各设备的IP。
                base.InitSdk(needLoginDevs, msgCallback);

                try
                {
                    Logger.Debug("正在对设备SDK进行初始化。。。");
                    // A false return skips login and callback registration and leaves _isInit
                    // false; an exception is only logged, and setup carries on.
                    bool initSuccessful = CHCNetSDK.NET_DVR_Init();
                    if (!initSuccessful)
                        return;
                }
                catch (Exception ex)
                {
                    Logger.Error("对设备SDK进行初始化时出现错误：", ex);
                }

                if (needLoginDevs)
                {
                    try
                    {
                        // Failures here are logged, not rethrown, so callback registration still
                        // runs when some logins fail.
                        ConnectAll();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("连接所有的设备时出现错误。", ex);
                    }
                }

                if (msgCallback != null)
                {
                    // The delegate is created once and kept in a field, so the native library
                    // keeps calling a live object, and repeated registration reuses it.
                    if (_msgCallBack_V31 == null)
                        _msgCallBack_V31 = new CHCNetSDK.MSGCallBack_V31(MsgCallback_V31);

                    CHCNetSDK.NET_DVR_SetDVRMessageCallBack_V31(_msgCallBack_V31, IntPtr.Zero);
                }
                // Overload resolution picks the ExCallback whose parameters match the
                // exception-callback delegate, not the serial-data overload; the field keeps that
                // delegate alive.
                _exCallback = new CHCNetSDK.EXCEPYIONCALLBACK(ExCallback);
                bool setSuccessful = CHCNetSDK.NET_DVR_SetExceptionCallBack_V30(0, IntPtr.Zero, _exCallback, IntPtr.Zero);

                _isInit = true;
            }
        }


        private CHCNetSDK.MSGCallBack_V31 _msgCallBack_V31 = null;
        private CHCNetSDK.EXCEPYIONCALLBACK _exCallback = null;

        /// <summary>
        /// Adapter with the signature the SDK message callback needs. It always reports true,
        /// because AlarmMessageHandle catches its own errors.
        /// </summary>
        public bool MsgCallback_V31(int lCommand, ref CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
        {
            AlarmMessageHandle(lCommand, ref pAlarmer, pAlarmInfo, dwBufLen, pUser);
            return true;
        }

        public override void Connect(DeviceInfo devEx)
        {
            // Credentials set on the device win; empty ones fall back to the shared
            // DeviceConnectUserName and DeviceConnectPW.
            string userName = devEx.LoginUserNo;
            string pwd = devEx.LoginPassword;
            if (string.IsNullOrEmpty(userName))
                userName = DeviceConnectUserName;
            if (string.IsNullOrEmpty(pwd))
                pwd = DeviceConnectPW;

            CHCNetSDK.NET_DVR_DEVICEINFO_V30 devInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();

            int handle = CHCNetSDK.NET_DVR_Login_V30(devEx.Address, devEx.PortNo, userName, pwd, ref devInfo);

            // A non-negative return is the login handle kept on the device for all later SDK
            // calls. On failure LoginHandle is left as it was, so IsConnected still answers from
            // the old value.
            if (handle >= 0)
            {
                devEx.LoginHandle = new IntPtr(handle);

                Logger.Info(string.Format("设备[{0}]连接成功:{1}", devEx.Address, devEx.LoginHandle));
            }
            else
            {
                Logger.Error(string.Format("设备[{0}]连接失败", devEx.Address));
            }
        }

        public override bool IsConnected(DeviceInfo devEx)
        {
            // A device counts as connected when it has a ControllerNo and a login handle other
            // than -1; Disconnect sets -1 after a successful logout.
            return devEx != null && !string.IsNullOrEmpty(devEx.ControllerNo) && (int)devEx.LoginHandle != -1;
        }
        #endregion

        #region 抓拍、外呼管理

        public override void SetAlarm()
        {
            try
            {
                CHCNetSDK.NET_DVR_SETUPALARM_PARAM struAlarmParam = new CHCNetSDK.NET_DVR_SETUPALARM_PARAM();
                struAlarmParam.dwSize = (uint)Marshal.SizeOf(struAlarmParam);
                struAlarmParam.byLevel = (byte)1; //智能布防
                struAlarmParam.byFaceAlarmDetection = 1; //1- 人脸侦测，0- 抓拍图片，2- arm/disarm，实测意义一样 人脸侦测
                // Each device goes through the private overload with the same parameter struct;
                // the overload skips unconnected devices without logging.
                foreach (DeviceInfo devEx in ParkLotDetectionDevExLst)
                {
                    SetAlarm(devEx, struAlarmParam);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("所有设备进行报警布防时出现错误：", ex);
            }
        }

        public override void SetAlarm(DeviceInfo devEx)
        {
            try
            {
                CHCNetSDK.NET_DVR_SETUPALARM_PARAM struAlarmParam = new CHCNetSDK.NET_DVR_SETUPALARM_PARAM();
                struAlarmParam.dwSize = (uint)Marshal.SizeOf(struAlarmParam);
                struAlarmParam.byLevel = (byte)1; //智能布防
                struAlarmParam.byFaceAlarmDetection = 1; // 人脸侦测
                SetAlarm(devEx, struAlarmParam);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("设备[{0}]进行报警布防时出现错误：", devEx.Address), ex);
            }
        }

        /// <summary>
        /// Shared by both public SetAlarm methods. It arms only when IsConnected holds and stores
        /// the returned handle as AlarmHandle, which CloseAlarm later releases.
        /// </summary>
        private void SetAlarm(DeviceInfo devEx, CHCNetSDK.NET_DVR_SETUPALARM_PARAM struAlarmParam)
        {
            if (IsConnected(devEx))
            {
                int handle = CHCNetSDK.NET_DVR_SetupAlarmChan_V41((int)devEx.LoginHandle, ref struAlarmParam);
                if (handle < 0)
                {
                    // GetLastError is read right after the failed call, so the logged code belongs
                    // to that call.
                    uint errVal = CHCNetSDK.NET_DVR_GetLastError();
                    Logger.Error(string.Format("设备[{0}]布防失败，错误号：{1}", devEx.Address, errVal));
                }
                else
                {
                    devEx.AlarmHandle = new IntPtr(handle);
                    Logger.Info(string.Format("设备[{0}]布防成功", devEx.Address));
                }
            }
        }

        private void CloseAlarm(DeviceInfo devEx)
        {
            try
            {
                // Only a non-negative handle is closed. A successful close resets it to -1, so a
                // second call does nothing; a failed close keeps the handle so it can be tried
                // again.
                if ((int)devEx.AlarmHandle >= 0)
                {
                    if (!CHCNetSDK.NET_DVR_CloseAlarmChan_V30((int)devEx.AlarmHandle))
                    {
                        uint errVal = CHCNetSDK.NET_DVR_GetLastError();
                        Logger.Error(string.Format("设备[{0}]撤防失败，错误号：{1}", devEx.Address, errVal));
                    }
                    else
                    {
                        devEx.AlarmHandle = new IntPtr(-1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("设备[{0}]撤防时出现错误。", devEx.Address), ex);
            }
        }

        /// <summary>
        /// Serial-data callback handed to NET_DVR_SerialStart. A handle that already belongs to a
        /// device is ignored, so only a new channel's handle lands in _serialHandle for SendBy485's
        /// wait loop.
        /// </summary>
        public void ExCallback(Int32 lSerialHandle, string pRecvDataBuffer, UInt32 dwBufSize, UInt32 dwUser)
        {
            if (!ParkLotDetectionDevExLst.Any(a => a.SerialHandle == lSerialHandle))
                _serialHandle = lSerialHandle;
        }
        /// <summary>
        /// 发送485数据(发送端通过RS485总线与车位检测器通讯)
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="data"></param>
        public override void SendBy485(string ip, byte[] data)
        {
            // SingleOrDefault throws if two devices share the address. No match, or a match
            // without a ControllerNo, is rejected below.
            var devEx = ParkLotDetectionDevExLst.SingleOrDefault(a => a.Address == ip);
            if (devEx == null || string.IsNullOrWhiteSpace(devEx.ControllerNo))
            {
                throw new Exception(string.Format("设备[{0}]不存在，无法发送485数据。", ip));
            }

            if (!IsConnected(devEx))
            {
                // One reconnect attempt is made before the send is given up.
                Connect(devEx);

                if (!IsConnected(devEx))
                {
                    throw new Exception(string.Format("设备[{0}]连接失败，无法发送485数据。", ip));
                }
            }

            int waitSerialHanlderTime = 5000;
            bool serialSuccess = false;
            string s = "";
            // Each byte becomes one char with the same code, so the string length equals
            // data.Length; for example, bytes 0x41 and 0x42 give "AB".
            foreach (byte b in data)
            {
                s += Char.ConvertFromUtf32(b);
            }
            // Holding the lock across the start and the wait stops two concurrent opens from
            // taking each other's handle out of _serialHandle.
            lock (_lockSerialHandle)
            {
                if (devEx.SerialHandle == -1)
                {
                    // Reset first, so a value left over from an earlier open is not taken as this
                    // device's handle.
                    _serialHandle = -1;
                    // The delegate is kept in a field so it stays alive while the SDK may still
                    // call it.
                    if (_serialDataCallback == null)
                        _serialDataCallback = new CHCNetSDK.SERIALDATACALLBACK(ExCallback);
                    // On failure nothing is stored and SerialHandle stays -1, so the next send
                    // tries to open the channel again.
                    serialSuccess = CHCNetSDK.NET_DVR_SerialStart((int)devEx.LoginHandle, 2, _serialDataCallback, 0);
                    if (!serialSuccess)
                    {
                        throw new Exception(string.Format("设备[{0}]打开串口失败，无法发送485数据。", ip));
                    }
                    // Polls in 100 ms steps for up to 5000 ms, i.e. 50 tries. On timeout
                    // SerialHandle stays -1 and an exception is thrown.
                    while (waitSerialHanlderTime > 0)
                    {
                        if (_serialHandle > -1)
                        {
                            devEx.SerialHandle = _serialHandle;
                            break;
                        }
                        waitSerialHanlderTime -= 100;
                        Thread.Sleep(100);
                    }
                    if (devEx.SerialHandle == -1)
                    {
                        throw new Exception(string.Format("设备[{0}]等待串口句柄超时，无法发送485数据。", ip));
                    }
                }
            }
            // The send itself runs outside the lock. Once opened, the channel is reused for every
            // later send until Disconnect stops it.
            if (devEx.SerialHandle > -1)
            {
                // The byte count comes from data and matches the length of the string built above.
                serialSuccess = CHCNetSDK.NET_DVR_SerialSend(devEx.SerialHandle, 1, s, (uint)data.Length);

                if (!serialSuccess)
                {
                    uint errVal = CHCNetSDK.NET_DVR_GetLastError();
                    throw new Exception(string.Format("发送485数据失败:{0},{1},{2}", ip, s, errVal));
                }
                Logger.Info(string.Format("发送485数据成功:{0},{1}", ip, s));

                // After each successful send the calling thread pauses for TransComInterval
                // milliseconds; with a value of zero or less, sends go back to back.
                if (TransComInterval > 0)
                {
                    Thread.Sleep(TransComInterval);
                }
            }
        }
        #endregion

        public override string ManualSnap(string parkLotNo)
        {
            throw new NotImplementedException("未实现手动抓拍指定车位的图片的接口");
        }

        /// <summary>
        /// 断开指定设备
        /// </summary>
        /// <param name="devEx"></param>
        public override void Disconnect(DeviceInfo devEx)
        {
            if (devEx == null)
            {
                return;
            }
            // The alarm channel is released first, the serial channel next and the login last,
            // each in its own try, so one failure does not stop the rest.
            CloseAlarm(devEx);
            try
            {
                if (devEx.SerialHandle > -1)
                {
                    CHCNetSDK.NET_DVR_SerialStop(devEx.SerialHandle);
                    devEx.SerialHandle = -1;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("关闭设备[{0}]的串口时出现错误。", devEx.Address), ex);
            }
            try
            {
                if ((int)devEx.LoginHandle != -1)
                {
                    bool logoutSuccessful = CHCNetSDK.NET_DVR_Logout_V30((int)devEx.LoginHandle);
                    if (logoutSuccessful)
                    {
                        // LoginHandle goes back to -1 only when logout succeeds; otherwise
                        // IsConnected still reports the device as connected.
                        devEx.LoginHandle = new IntPtr(-1);

                        Logger.Info(string.Format("设备[{0}]断开成功", devEx.Address));
                    }
                    else
                    {
                        Logger.Error(string.Format("设备[{0}]断开失败", devEx.Address));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("断开与指定设备[{0}]的连接时出现错误。", devEx.Address), ex);
            }
        }

        /// <summary>
        /// 关闭所有设备SDK
        /// </summary>
        public override void CloseSdk()
        {
            // The base class cleanup runs before NET_DVR_Cleanup, and a cleanup failure is logged,
            // never thrown.
            base.CloseSdk();
            try
            {
                if (!CHCNetSDK.NET_DVR_Cleanup())
                {
                    Logger.Error("无法关闭设备SDK。");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("关闭设备SDK时出现错误。", ex);
            }
        }

        #region 报警消息处理

        /// <summary>
        /// 报警消息处理
        /// </summary>
        /// <param name="lCommand"></param>
        /// <param name="pAlarmer"></param>
        /// <param name="pAlarmInfo"></param>
        /// <param name="dwBufLen"></param>
        /// <param name="pUser"></param>
        private void AlarmMessageHandle(int lCommand, ref CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
        {
            // Starts empty so the catch block can still log when reading the IP fails.
            string devIp = "";
            try
            {
                //报警设备IP地址
                devIp = Encoding.UTF8.GetString(pAlarmer.sDeviceIP).TrimEnd('\0');

                // Only thermometry alarms are processed. Other command codes are logged in hex;
                // for example, 4096 prints as 0x1000.
                switch (lCommand)
                {
                    case CHCNetSDK.COMM_THERMOMETRY_ALARM: //测温报警
                        ProcessCommAlarm_ThermometryAlarmt(pAlarmer, pAlarmInfo, dwBufLen, pUser);
                        break;
                    default:
                        var disInfo1 = string.Format("设备[{0}]报警上传，信息类型：0x{1}", devIp, Convert.ToString(lCommand, 16));
                        Logger.Warn(disInfo1);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("信息类型为0x{1}，设备[{0}]报警上传时出现错误：", devIp, Convert.ToString(lCommand, 16)), ex);
            }
        }

        private void ProcessCommAlarm_ThermometryAlarmt(CHCNetSDK.NET_DVR_ALARMER pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
        {
            // Captured once, so the logged alarm time and the record's CDateTime match.
            DateTime now = DateTime.Now;

            CHCNetSDK.NET_DVR_THERMOMETRY_ALARM struThermometryAlarm = new CHCNetSDK.NET_DVR_THERMOMETRY_ALARM();
            uint dwSize = (uint)Marshal.SizeOf(struThermometryAlarm);

            // Copies the alarm struct from pAlarmInfo. Its picture fields are lengths and
            // pointers, which are handed to ConvertToBytes below.
            struThermometryAlarm = (CHCNetSDK.NET_DVR_THERMOMETRY_ALARM)Marshal.PtrToStructure(pAlarmInfo, typeof(CHCNetSDK.NET_DVR_THERMOMETRY_ALARM));

            //报警设备IP地址
            string devIp = Encoding.UTF8.GetString(pAlarmer.sDeviceIP).TrimEnd('\0');
            string dateTimeInfo = now.ToString("yyyy-MM-dd HH:mm:ss.fff");

            StringBuilder sb = new StringBuilder();
            sb.Append("登录信息：\r\n");
            sb.AppendFormat("设备IP: {0}\r\n", devIp);
            sb.AppendFormat("登录句柄: {0}\r\n", pAlarmer.lUserID);
            sb.Append("************************************************\r\n");
            sb.Append("温度报警信息：\r\n");
            sb.AppendFormat("当前温度: {0}\r\n", struThermometryAlarm.fCurrTemperature);
            sb.AppendFormat("通道号: {0}\r\n", struThermometryAlarm.dwChannel);
            sb.AppendFormat("规则ID: {0}\r\n", struThermometryAlarm.byRuleID);
            sb.AppendFormat("测温单位（0- 摄氏度（℃），1- 华氏度（℉），2- 开尔文(K)）: {0}\r\n", struThermometryAlarm.byThermometryUnit);
            sb.AppendFormat("预置点号: {0}\r\n", struThermometryAlarm.wPresetNo);
            sb.AppendFormat("PTZ坐标信息: {0}\r\n", struThermometryAlarm.struPtzInfo);
            sb.AppendFormat("报警等级（0- 预警，1- 报警）: {0}\r\n", struThermometryAlarm.byAlarmLevel);
            sb.AppendFormat("报警规则（0- 大于，1- 小于）: {0}\r\n", struThermometryAlarm.byAlarmRule);
            sb.AppendFormat("报警时间: {0}\r\n", dateTimeInfo);

            Logger.Debug(sb.ToString());
            // The device is matched by login handle, not by the IP in the message. No match means
            // no record and no callback, and the handles of all devices are logged for comparison.
            var devExSel = ParkLotDetectionDevExLst.FirstOrDefault(a => (int)a.LoginHandle == pAlarmer.lUserID);
            TemperatureRecord temperatureRecord = null;
            if (devExSel != null)
            {
                temperatureRecord = new TemperatureRecord();
                temperatureRecord.DeviceInfo = devExSel;
                temperatureRecord.Temperature = struThermometryAlarm.fCurrTemperature;
                temperatureRecord.PicBuff = TemperatureRecord.ConvertToBytes(struThermometryAlarm.dwPicLen, struThermometryAlarm.pPicBuff);
                temperatureRecord.ThermalPicBuff = TemperatureRecord.ConvertToBytes(struThermometryAlarm.dwThermalPicLen, struThermometryAlarm.pThermalPicBuff);
                temperatureRecord.CDateTime = now;
            }
            else
            {
                Logger.Warn("未找到" + sb.ToString() + "检查所有设备登录信息：\r\n");
                foreach (var devEx in ParkLotDetectionDevExLst)
                {
                    Logger.Warn(String.Format("设备IP:{0},登录句柄: {1}", devEx.Address, devEx.LoginHandle));
                }
            }

            // The callback receives the command code together with the record.
            if (TemperatureRecordCallBack != null && temperatureRecord != null)
            {
                TemperatureRecordCallBack.Invoke(CHCNetSDK.COMM_THERMOMETRY_ALARM, temperatureRecord);
            }
        }

        #endregion

        #region 异常回调函数

        /// <summary>
        /// 异常回调函数
        /// </summary>
        /// <param name="dwType">异常消息类型</param>
        /// <param name="lUserID">登录ID</param>
        /// <param name="lHandle">报警回调函数里面为报警布防句柄（lAlarmHandle）， 
        /// 网络回调函数里面为网络监听句柄（lListenHandle）, 
        /// 阵列异常回调函数里面为磁盘异常阵列号
        /// 升级、透明通道重连、恢复出厂时的错误回调函数里面为升级句柄（例：NET_DVR_Upgrade不为-1） 
        /// 其余的回调函数里面则返回值无意义-1
        /// </param>
        /// <param name="pUser">dwUser:用户数据: NET_DVR_SetExceptionCallBack_V30中设置的用户数据</param>
        public void ExCallback(uint dwType, int lUserID, int lHandle, IntPtr pUser)
        {
            DeviceInfo devEx;
            try
            {
                // Messages for a login handle that no device holds are dropped.
                devEx = ParkLotDetectionDevExLst.FirstOrDefault(a => (int)a.LoginHandle == lUserID);
                if (devEx == null)
                {
                    return;
                }
                // This only logs: LoginHandle and the other handles stay unchanged on disconnect
                // or reconnect, and 0x8004 or any unlisted type does nothing.
                switch (dwType)
                {
                    //设备断线
                    case 0x8000:
                    case 0x8001:
                    case 0x8002:
                    case 0x8003:
                        Logger.Info(string.Format("设备断线：Address={0},LoginHandle={1}。", devEx.Address, devEx.LoginHandle));
                        break;

                    //设备自动连接成功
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
                }
            }
            catch (Exception ex)
            {
                Logger.Error("接收异常、重连等消息时出现错误：", ex);
            }
        }
        #endregion
    }
}
