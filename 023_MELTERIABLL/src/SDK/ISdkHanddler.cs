/*
 * Contract for device SDK handlers: connection credentials, device and detection-item lists, a
 * polling interval, SDK start-up with an optional device login and a temperature or face-record
 * callback, per-device connect, alarm setup, raw 485 sends addressed by IP, manual snapshots by
 * parking lot number, disconnect and SDK shutdown.
 */
using System.Collections.Generic;
using MELTERIA.Entity;

namespace MELTERIA.BLL.SDK
{
    public interface ISdkHanddler
    {
        /// <summary>
        /// 设备连接用户名称
        /// </summary>
        string DeviceConnectUserName { get; }

        /// <summary>
        /// 设备连接密碼
        /// </summary>
        string DeviceConnectPW { get; }

        IList<DeviceInfo> ParkLotDetectionDevExLst { get; set; }

        IList<DeviceDetectionItem> ParkLotDetectionDevItems { get; set; }

        int TransComInterval { get; }

        void AddDevice(DeviceInfo devEx);
        void InitSdk();
        void InitSdk(bool needLoginDevs);
        void InitSdk(bool needLoginDevs, SDKFactory.DeviceTemperatureRecordCallBack msgCallback);
        void InitFaceSdk(bool needLoginDevs, SDKFactory.FaceComparisonRecordCallBack msgCallback);
        void Connect(DeviceInfo devEx);
        bool IsConnected(DeviceInfo parkLotDetectionDevEx485);
        void SetAlarm();
        void SetAlarm(DeviceInfo devEx);
        void SendBy485(string ip, byte[] data);
        string ManualSnap(string parkLotNo);
        void Disconnect(DeviceInfo parkLotDetectionDevEx485);
        void CloseSdk();
    }
}
