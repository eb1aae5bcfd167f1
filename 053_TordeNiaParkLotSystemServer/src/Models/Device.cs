/*
 * Base for addressed bus devices, providing synchronous sending and connection tracking. A static
 * list of registered devices is scanned by a background loop started from the static constructor,
 * which marks a device disconnected when its HeartbeatUpdated timestamp is older than the
 * heartbeat interval. The Connected setter turns each change into an OnRecover or OnDisconnect
 * call that raises Recover or Disconnect. SyncSend also clears Connected when a request gets no
 * reply. Subclasses supply Address, which every request is sent to.
 */
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using System;
using System.Collections.Generic;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public abstract class Device
    {
        /// <summary>
        /// Guarded by its own lock, both when adding a device and when the heartbeat loop copies
        /// the list.
        /// </summary>
        static readonly List<Device> _devices = new List<Device>();

        /// <summary>
        /// 注册设备发起心跳
        /// </summary>
        /// <param name="device"></param>
        protected static void Regist(Device device)
        {
            lock (_devices)
            {
                // The _isRegist flag makes registering the same device again a no-op.
                if (!device._isRegist)
                {
                    _devices.Add(device);
                    device._isRegist = true;
                }
            }
        }

        static Device()
        {
            // Runs once, when the Device type is first used, so one loop serves all devices for
            // the life of the process.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                Work();
            });
        }

        public Device()
        {
            // Starting the timestamp at construction keeps a new device from being timed out on
            // the first check.
            HeartbeatUpdated = DateTime.Now;
        }

        private static void Work()
        {
            // The same interval is both the sleep period and the allowed silence. A device is
            // dropped only on a wakeup after more than one interval has passed since its last
            // heartbeat, so detection can take up to about two intervals.
            TimeSpan ts = TimeSpan.FromSeconds(Settings.HeartbeatInterval);
            while (true)
            {
                Thread.Sleep(ts);
                //遍历所有设备，一定时间内没有心跳则掉线
                Device[] snapshot;
                lock (_devices)
                {
                    // Copying the list under the lock lets the checks, which may raise disconnect
                    // events, run without holding it.
                    snapshot = _devices.ToArray();
                }
                foreach (Device device in snapshot)
                {
                    if (device.Connected)
                    {
                        if (DateTime.Now - device.HeartbeatUpdated > ts)
                        {
                            // This goes through the setter, so OnDisconnect and its handlers run
                            // on this background thread.
                            device.Connected = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 下载远程通讯地址
        /// </summary>
        /// <param name="address">地址</param>
        /// <returns>bool</returns>
        public bool DownloadRemoteAddress(ushort address)
        {
            TordeNia.CardSystem.Server.Packages.ParkLot.X1203ReqPackage req = new TordeNia.CardSystem.Server.Packages.ParkLot.X1203ReqPackage();
            req.DestAddr = this.Address;
            req.RemoteAddress = address;
            // Returns true if any reply arrives. The package's own SyncSend is used here, so
            // Connected is not touched.
            Package package = req.SyncSend();
            return package != null;
        }

        /// <summary>
        /// 硬件设备终端重启 ...,远距离通讯板重启后，抬杆会异常
        /// </summary>
        public void Reboot()
        {
            X1001ReqPackage req = new X1001ReqPackage();
            req.DestAddr = this.Address;
            // The reply is ignored, so the caller gets no success signal.
            req.SyncSend();
        }

        /// <summary>
        /// 同步发送数据包
        /// </summary>
        /// <param name="package">请求的数据包</param>
        /// <returns>响应的数据包</returns>
        public virtual Package SyncSend(ReqPackage package)
        {
            package.DestAddr = this.Address;
            //如果设备已经掉线，则不发送数据
            if (!Connected && Settings.NoSendDataOnDisconnect)
            {
                // A request is skipped only when the device is offline and NoSendDataOnDisconnect
                // is on; otherwise an offline device is still tried.
                Log.Debug(string.Format("设备掉线，不发送数据到地址{0}。", Convert.ToString(this.Address, 16)));
                return null;
            }
            // A null reply marks the device disconnected, raising Disconnect once. A reply does
            // not set Connected back to true here.
            Package ret = package.SyncSend();
            if (ret == null)
                Connected = false;//发送失败则掉线
            Log.Debug("发送数据的结果：" + (ret != null));
            return ret;
        }

        /// <summary>
        /// 同步发送数据包,并返回泛型对象
        /// </summary>
        /// <typeparam name="T">响应的数据包类型</typeparam>
        /// <param name="package">请求的数据包</param>
        /// <returns>响应的数据包</returns>
        public T SyncSend<T>(ReqPackage package) where T : ResPackage, new()
        {
            var res = this.SyncSend(package);
            // Create<T> converts the raw reply into the requested response type, and null passes
            // through when nothing was received.
            if (res != null) return res.Create<T>();
            return null;
        }

        #region 心跳管理
        /// <summary>
        /// Devices start connected, so the first missed reply or stale heartbeat produces a
        /// Disconnect event.
        /// </summary>
        bool _connected = true, _isRegist = false;
        internal DateTime HeartbeatUpdated;

        /// <summary>
        /// 命令与上位机联机状态标志，  断线结果会影响业务流程, 因为无联机则记为:未知车辆
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
            set
            {
                // Setting the same value again raises nothing, so the events fire only on
                // transitions.
                if (value != _connected)
                {
                    _connected = value;
                    if (value)
                        OnRecover();
                    else
                        OnDisconnect();
                }
            }
        }

        event EventHandler<EventArgs> isRecover;
        event EventHandler<EventArgs> isDisconnect;
        /// <summary>
        /// 断线通知
        /// </summary>
        public event EventHandler<EventArgs> Disconnect
        {
            add
            {
                EventHandler<EventArgs> disconnect;
                EventHandler<EventArgs> comparand;
                // This is the same compare-and-swap retry loop used by the other event accessors,
                // which keeps concurrent subscriptions from overwriting each other.
                do
                {
                    disconnect = isDisconnect;
                    comparand = disconnect;
                    disconnect = System.Threading.Interlocked.CompareExchange(ref isDisconnect, comparand + value, comparand);
                }
                while (disconnect != comparand);
            }
            remove
            {
                EventHandler<EventArgs> disconnect;
                EventHandler<EventArgs> comparand;
                do
                {
                    disconnect = isDisconnect;
                    comparand = disconnect;
                    disconnect = System.Threading.Interlocked.CompareExchange(ref isDisconnect, comparand - value, comparand);
                }
                while (disconnect != comparand);
            }
        }

        /// <summary>
        /// 重新联机后通知
        /// </summary>
        public event EventHandler<EventArgs> Recover
        {
            add
            {
                EventHandler<EventArgs> recover;
                EventHandler<EventArgs> comparand;
                do
                {
                    recover = isRecover;
                    comparand = recover;
                    recover = System.Threading.Interlocked.CompareExchange(ref isRecover, comparand + value, comparand);
                }
                while (recover != comparand);
            }
            remove
            {
                EventHandler<EventArgs> recover;
                EventHandler<EventArgs> comparand;
                do
                {
                    recover = isRecover;
                    comparand = recover;
                    recover = System.Threading.Interlocked.CompareExchange(ref isRecover, comparand - value, comparand);
                }
                while (recover != comparand);
            }
        }

        protected virtual void OnDisconnect()
        {
            if (isDisconnect != null)
            {
                isDisconnect(this, EventArgs.Empty);
            }
        }

        protected virtual void OnRecover()
        {
            if (isRecover != null)
            {
                isRecover(this, EventArgs.Empty);
            }
        }
        #endregion

        public abstract ushort Address { get; }
    }
}
