/*
 * Adapts the camera SDK exposed through ipgsdk to the SdkHanddlerBase interface. InitSdk runs the
 * base initialisation, starts the SDK and can log in every camera. Connect stores the login handle
 * on the device entry, and IsConnected treats a non-zero handle as connected. SendBy485 looks up a
 * camera by IP, connects on demand and pushes bytes through its serial passthrough, throwing on
 * any failure. ManualSnap captures an image and stores it through FileService, while Disconnect
 * and CloseSdk release the handles and the SDK.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Linq;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.SDK.HX
{
    /// <summary>
    /// 华夏SDK管理器
    /// </summary>
    public class HxSdkHanddler : SdkHanddlerBase
    {
        /// <summary>
        /// Lock object for InitSdk. _isInit is set inside it after initialisation, so later calls
        /// return at once.
        /// </summary>
        public object _lockInit = new object();
        /// <summary>
        /// 初始化（华夏SDK专用）
        /// </summary>
        public override void InitSdk(bool needLoginDevs)
        {
            if (!_isInit)
            {
                lock (_lockInit)
                {
                    base.InitSdk(needLoginDevs);
                    // SDK start and camera login failures are only logged, and _isInit still
                    // becomes true. Calling InitSdk again therefore does not retry a failed start.
                    try
                    {
                        Log.Debug("正在对相机SDK进行初始化。。。");
                        ipgsdk.ICE_IPCSDK_Init();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("对相机SDK进行初始化时出现错误：", ex);
                    }
                    if (needLoginDevs)
                    {
                        try
                        {
                            ConnectAll();
                        }
                        catch (Exception ex)
                        {
                            Log.Error("连接所有的相机时出现错误。", ex);
                        }
                    }
                    _isInit = true;
                }
            }
        }


        /// <summary>
        ///  登录指定停车引导相机（华夏SDK专用）
        /// </summary>
        /// <param name="devEx"></param>
        public override void Connect(Models.ParkLotDetectionDevEx devEx)
        {
            // Empty user and password and null pointers are passed. A zero handle means the login
            // failed.
            devEx.m_LoginHandle = ipgsdk.ICE_IPCSDK_Login(devEx.IP, "", "", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0);
            if (IntPtr.Zero != devEx.m_LoginHandle)
            {
                Log.Info(string.Format("相机[{0}]连接成功", devEx.IP));
                // ParkLotNo1 is set to "1" or "0" to record the login result on the device entry.
                devEx.ParkLotNo1 = "1";
            }
            else
            {
                devEx.ParkLotNo1 = "0";
                Log.Error(string.Format("相机[{0}]连接失败", devEx.IP));
            }
        }

        /// <summary>
        /// 指定相机是否已连接（华夏SDK专用）
        /// </summary>
        /// <param name="devEx"></param>
        /// <returns></returns>
        public override bool IsConnected(Models.ParkLotDetectionDevEx devEx)
        {
            return devEx != null && !string.IsNullOrEmpty(devEx.DevNo) && devEx.m_LoginHandle != IntPtr.Zero;
        }

        /// <summary>
        /// 向指定RS485终端发送数据（华夏SDK专用）
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public override bool SendBy485(string ip, byte[] data)
        {
            // SingleOrDefault throws InvalidOperationException if two entries share the IP. A
            // missing entry, or one with a blank DevNo, throws the not-found error.
            var devEx = ParkLotDetectionDevExLst.SingleOrDefault(a => a.IP == ip);
            if (devEx == null || string.IsNullOrWhiteSpace(devEx.DevNo))
            {
                throw new Exception(string.Format("相机[{0}]不存在，无法发送485数据。", ip));
            }
            // Reconnects only once. If the handle is still zero, the method throws instead of
            // returning false.
            if (!IsConnected(devEx))
            {
                Connect(devEx);
            }
            bool _success = false;
            if (!IsConnected(devEx))
            {
                throw new Exception(string.Format("相机[{0}]连接失败，无法发送485数据。", ip));
            }
            uint lRet = ipgsdk.ICE_IPCSDK_TransSerialPort(devEx.m_LoginHandle, data, (uint)data.Length);
            string s = "";
            // Builds the log text by turning each byte into the character with that code point.
            // The text is used for logging only.
            foreach (byte dataItem in data)
            {
                s += char.ConvertFromUtf32(dataItem);


            }
            Log.Debug(string.Format("发送485数据:{0},{1}......",ip,s));
            // A zero return from the passthrough call counts as failure. This method never returns
            // false, so callers get either true or an exception.
            if (lRet == 0)
            {
                throw new Exception(string.Format("发送485数据失败:{0},{1}", ip, s));
            }
            _success = true;
            Log.Info(string.Format("发送485数据成功:{0},{1}", ip,s));
            // Pauses after each successful send so that consecutive frames are spaced by
            // TransComInterval.
            if (TransComInterval > 0)
                Thread.Sleep(TransComInterval);
            return _success;
        }

        /// <summary>
        /// 手动抓拍（华夏SDK专用）
        /// </summary>
        /// <returns></returns>
        public override string ManualSnap(string parkLotNo, Models.ParkLotDetectionDevEx devEx)
        {
            string imgUrl = string.Empty;
            Log.Debug(string.Format("相机[{0}]正在抓拍图片...", devEx.IP));
            uint imgLen = 0;
            // The capture buffer is fixed at 1 MiB (1048576 bytes), and the SDK reports the real
            // size in imgLen.
            byte[] imgBuf = new byte[1048576];
            uint lRet = ipgsdk.ICE_IPCSDK_Capture(devEx.m_LoginHandle, imgBuf, 1048576, ref imgLen);
            // A return value of 1 with a non-zero length is success. Only the first imgLen bytes
            // are copied and saved, and the stored path from FileService is returned.
            if (1 == lRet && imgLen != 0)
            {
                if (imgLen != 0)
                {
                    Log.Debug(string.Format("正在保存相机[{0}]抓拍的图片...", devEx.IP));
                    var realImgBuf = new byte[imgLen];
                    Array.Copy(imgBuf, 0, realImgBuf, 0, realImgBuf.Length);
                    imgUrl = FileService.SaveImg(realImgBuf, FileService.ManualSnapImgDir);
                }
                Log.Info(string.Format("相机[{0}]抓拍成功", devEx.IP));
            }
            else
            {
                throw new Exception(string.Format("相机[{0}]抓拍失败", devEx.IP));
            }
            return imgUrl;
        }

        /// <summary>
        /// 断开指定与车牌设备的连接（华夏SDK专用）
        /// </summary>
        /// <param name="devEx"></param>
        public override void Disconnect(Models.ParkLotDetectionDevEx devEx)
        {
            // Skips devices without a login handle, so a second call returns at once.
            if (devEx == null || string.IsNullOrEmpty(devEx.DevNo) || devEx.m_LoginHandle == IntPtr.Zero)
            {
                return;
            }
            try
            {
                // Only logs an SDK error; the handle is then cleared.
                ipgsdk.ICE_IPCSDK_Logout(devEx.m_LoginHandle);
                devEx.m_LoginHandle = IntPtr.Zero;
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("断开与指定相机[{0}]的连接时出现错误。", devEx.IP), ex);
            }
        }

        /// <summary>
        /// 关闭SDK（华夏SDK专用）
        /// </summary>
        public override void CloseSdk()
        {
            if (IsClose) return;
            // Status moves to Closing before the base shutdown and to Closed after the SDK
            // finishes. A Fini error is logged and still ends in Closed.
            Status = SystemStatus.Closing;
            base.CloseSdk();
            try
            {
                ipgsdk.ICE_IPCSDK_Fini();
            }
            catch (Exception ex)
            {
                Log.Error("关闭相机SDK时出现错误。", ex);
            }
            Status = SystemStatus.Closed;
        }

    }
}
