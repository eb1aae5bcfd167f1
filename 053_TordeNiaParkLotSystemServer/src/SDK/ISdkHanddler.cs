using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Models;
using System.Collections.Generic;
using System.Net.Sockets;

namespace TordeNia.ParkLotSystem.Server.SDK
{
    /// <summary>
    /// SDK连接管理接口類
    /// </summary>
    public interface ISdkHanddler
    {
        /// <summary>
        /// SDK和设备通信的用户名
        /// </summary>
        string DeviceConnectUserName { get; }

        /// <summary>
        /// SDK和设备通信的密码
        /// </summary>
        string DeviceConnectPW { get; }

        /// <summary>
        /// Camera devices the SDK works on; set from outside, so connect and send calls look
        /// devices up in whatever list was last assigned.
        /// </summary>
        IList<ParkLotDetectionDevEx> ParkLotDetectionDevExLst { get; set; }

        /// <summary>
        /// Interval used when relaying serial data through a camera; the unit is set by the
        /// implementation.
        /// </summary>
        int TransComInterval { get; }
        /// <summary>
        /// 初始化SDK
        /// </summary>
        void InitSdk();
        /// <summary>
        /// Overload that lets the SDK start without logging in to the devices; whether the plain
        /// InitSdk logs in is not fixed by this interface.
        /// </summary>
        void InitSdk(bool needLoginDevs);
        /// <summary>
        /// 连接摄像头的SDK
        /// </summary>
        void Connect(ParkLotDetectionDevEx devEx);

        /// <summary>
        /// Reports the connection state for one device, so a caller can check it before SendBy485
        /// or reconnect with Connect.
        /// </summary>
        bool IsConnected(ParkLotDetectionDevEx parkLotDetectionDevEx485);

        /// <summary>
        /// 通过串口发送数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        bool SendBy485(string ip, byte[] data);

        /// <summary>
        /// 手动取证
        /// </summary>
        string ManualSnap(string parkLotNo);

        /// <summary>
        /// 添加白名单
        /// </summary>
        /// <param name="whitelist"></param>
        bool AddWhitelist(PLS_ParkLotWhiteList whitelist);

        /// <summary>
        /// 删除白名单
        /// </summary>
        /// <param name="parkLotNo"></param>
        bool DeleteWhitelist(string parkLotNo);

        /// <summary>
        /// 清空白名单
        /// </summary>
        /// <param name="devNo"></param>
        bool ClearWhitelist(string devNo);

        /// <summary>
        /// 断开SDK连接
        /// </summary>
        void Disconnect(ParkLotDetectionDevEx parkLotDetectionDevEx485);

        /// <summary>
        /// 清理SDK的资源
        /// </summary>
        void CloseSdk();

    }
}
