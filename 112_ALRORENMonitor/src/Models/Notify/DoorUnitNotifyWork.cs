/*
 * Pushes door status and fault events to a central HTTP API. Producers add NoticePackage items to
 * a static bounded queue shared by every instance. Work loops until Close: each second it
 * snapshots and clears the queue, then sends each DoorStatus or DoorFault notice through
 * NotifyAcssDoorStatus or NotifyAcssDoorFault. Both send methods read the server address, key and
 * area from DefaultBootstrapper.CacheAllData.SysInfoSet and post through CaCenterUtil.GetResponse.
 * Close stops the loop and discards waiting notices.
 */
using System;
using System.Collections;
using System.Linq;
using ALROREN.AM.Unity;
using MELTERIA.Entity;
using System.Collections.Concurrent;
using ALROREN.AM.Entity;
using System.Configuration;
using ALROREN.Monitor.Services.Ccb;
using ALROREN.Monitor.CaCenter;
using ALROREN.Monitor.Models.Acss;

namespace ALROREN.Monitor.Models.Notify
{
    /// <summary>
    /// 门点通知工作者
    /// </summary>
    public class DoorUnitNotifyWork : WorkBase
    {
        /// <summary>
        /// Maximum number of queued notices; once it is reached, Enqueue drops the oldest to admit
        /// the new one.
        /// </summary>
        static int _queueMaxDepth = 600;

        /// <summary>
        /// Enqueue reads this under the lock, so a new value applies from the next enqueue;
        /// lowering it does not trim the queue at once, only one item per enqueue.
        /// </summary>
        public static int QueueMaxDepth { set { _queueMaxDepth = value; } get { return _queueMaxDepth; } }

        /// <summary>
        /// 保证队列线程安全
        /// </summary>
        static object _lockQueue = new object();

        /// <summary>
        /// Non-generic and static, so notices of any T share one queue across all instances, while
        /// Work handles only NoticePackage&lt;AcssDoorUnit&gt;.
        /// </summary>
        private static Queue _noticeQueue = new Queue();

        /// <summary>
        /// Per-instance stop flag, checked before each snapshot and before each notice.
        /// </summary>
        private bool _runningSend = true;
        /// <summary>
        /// 队列入列
        /// </summary>
        /// <param name="notice"></param>
        /// <returns></returns>
        public static int Enqueue<T>(NoticePackage<T> notice)
        {
            // Returns the count after the insert; for example, with depth 600 and 600 queued, the
            // oldest is removed, the new one is added and 600 is returned.
            lock (_lockQueue)
            {
                if (_noticeQueue.Count >= _queueMaxDepth)
                    _noticeQueue.Dequeue();
                _noticeQueue.Enqueue(notice);
                return _noticeQueue.Count;
            }
        }

        /// <summary>
        /// 队列出列
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static NoticePackage<T> Dequeue<T>()
        {
            lock (_lockQueue)
            {
                // Throws InvalidOperationException on an empty queue and InvalidCastException if
                // the head holds a package of a different T.
                return (NoticePackage<T>)_noticeQueue.Dequeue();
            }
        }

        /// <summary>
        /// 拷贝并清空队列
        /// </summary>
        public static Queue CopyAndClearQueue()
        {
            lock (_lockQueue)
            {
                // Copying under the lock lets Work send the snapshot while producers keep adding
                // to the emptied queue.
                Queue q = new Queue(_noticeQueue);
                _noticeQueue.Clear();
                return q;
            }
        }

        public static bool EnableNotifyDoorFault
        {
            get
            {
                int i = 0;
                // Read from app settings on each access; only a value that parses to 1 enables it,
                // so a missing value, "true" or "2" all give false.
                return int.TryParse(ConfigurationManager.AppSettings["EnableNotifyDoorFault"], out i) && i == 1;
            }
        }

        public static bool EnableNotifyDoorStatus
        {
            get
            {
                int i =0;
                // Same rule as EnableNotifyDoorFault: only 1 enables it.
                return int.TryParse(ConfigurationManager.AppSettings["EnableNotifyDoorStatus"], out i) && i == 1;
            }
        }

        public DoorUnitNotifyWork() { }

        public override void Close()
        {
            // Work sees this before the next notice or snapshot, so it stops after the current
            // send plus at most one second of sleep.
            _runningSend = false;
            // Clears the shared queue, so notices not yet taken into a snapshot are lost for every
            // instance.
            _noticeQueue.Clear();
        }

        public override void Work()
        {
            while (_runningSend)
            {
                var m_worklist = CopyAndClearQueue();
                while (m_worklist.Count > 0)
                {
                    // Stopping drops the rest of the snapshot, and the number left is logged.
                    if (!_runningSend)
                    {
                        Logger.Info(string.Format("服务停止，正常终止通知门点信息.消息数:{0}.", m_worklist.Count));
                        break;
                    }
                    // Each notice has its own try, so a failure is logged and the loop moves on;
                    // failed notices are not retried.
                    try
                    {
                        // The as-cast yields null for other package types; reading NoticeType then
                        // throws, the catch logs it, and that notice is dropped.
                        var notice = m_worklist.Dequeue() as NoticePackage<AcssDoorUnit>;
                        switch (notice.NoticeType)
                        {
                            case NoticeType.DoorStatus:
                                NotifyAcssDoorStatus(notice);
                                break;
                            case NoticeType.DoorFault:
                                NotifyAcssDoorFault(notice);
                                break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Error(string.Format("通知门点信息:{0}", ex.Message));
                    }
                }
                // Poll interval, so a notice can wait up to about one second before it is sent.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Returns true only when the server packet reports Status true; any exception is logged
        /// and yields false.
        /// </summary>
        public bool NotifyAcssDoorStatus(NoticePackage<AcssDoorUnit> notice)
        {
            bool res = false;
            try
            {
                //通知门点状态
                var stat = 1000 + notice.OriginState;
                // Settings are looked up by ItemName in the cache on every call, and the first
                // match wins.
                var ipPortItem = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "BaseServerIpPort");
                var privateKeyItem = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "PrivateKey");
                var areaIdItem = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "CATAreaId");

                // Falls back to address "0", an empty key and area 0 when an item is missing or is
                // not an integer.
                var ipPort = ipPortItem != null ? ipPortItem.ItemValue : "0";
                var privateKey = privateKeyItem != null ? privateKeyItem.ItemValue : string.Empty;
                int areaId;
                areaId = areaIdItem != null && int.TryParse(areaIdItem.ItemValue, out areaId) ? areaId : 0;

                var targetServer = string.Format("http://{0}", HttpHelper.CombinePath(ipPort, "api.aspx/cat.acss.doorStatus"));
                // deviceID needs the peripheral to be an AcssPeripheral; any other type throws
                // InvalidCastException, which the catch below handles. The time keeps
                // milliseconds.
                var obj = new AcssDoorStatusModel
                {
                    controllerNo = notice.Content.Peripheral.Controller.No,
                    deviceID = ((AcssPeripheral)notice.Content.Peripheral).AutoId.ToString(),
                    doorStatus = stat,
                    doorno = notice.Content.DoorNo,
                    fullName = notice.Content.Name,
                    time = notice.OccurTime.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                };

                var packet = CaCenterUtil.GetResponse(targetServer, privateKey, areaId.ToString(), obj, null);
                res = packet.Status;
                if (!packet.Status)
                    Logger.Error(string.Format("通知门点状态变化异常.{0}.接收到数据:{1}", packet.Message, Newtonsoft.Json.JsonConvert.SerializeObject(packet)));
                else
                    Logger.Debug(string.Format("通知门点状态变化成功.{0}.接收到数据:{1}", packet.Message, Newtonsoft.Json.JsonConvert.SerializeObject(packet)));
            }
            catch (System.Exception ex)
            {
                res = false;
                Logger.Error(string.Format("通知门点状态变化失败:{0}", ex.Message), ex);
            }
            return res;
        }

        /// <summary>
        /// Mirrors NotifyAcssDoorStatus and differs only in the code base, the endpoint and the
        /// model.
        /// </summary>
        public bool NotifyAcssDoorFault(NoticePackage<AcssDoorUnit> notice)
        {
            bool res = false;
            try
            {
                //通知门点故障

                var fault = 2000 + notice.OriginState;
                var ipPortItem = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "BaseServerIpPort");
                var privateKeyItem = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "PrivateKey");
                var areaIdItem = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "CATAreaId");

                var ipPort = ipPortItem != null ? ipPortItem.ItemValue : "0";
                var privateKey = privateKeyItem != null ? privateKeyItem.ItemValue : string.Empty;
                int areaId;
                areaId = areaIdItem != null && int.TryParse(areaIdItem.ItemValue, out areaId) ? areaId : 0;

                var targetServer = string.Format("http://{0}", HttpHelper.CombinePath(ipPort, "api.aspx/cat.acss.doorFault"));
                var obj = new AcssDoorFaultModel
                {
                    controllerNo = notice.Content.Peripheral.Controller.No,
                    deviceID = ((AcssPeripheral)notice.Content.Peripheral).AutoId.ToString(),
                    doorFault = fault,
                    doorno = notice.Content.DoorNo,
                    fullName = notice.Content.Name,
                    time = notice.OccurTime.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                };

                var packet = CaCenterUtil.GetResponse(targetServer, privateKey, areaId.ToString(), obj, null);

                res = packet.Status;
                if (!packet.Status)
                    Logger.Error(string.Format("通知门点故障报警异常.{0}.接收到数据:{1}", packet.Message, Newtonsoft.Json.JsonConvert.SerializeObject(packet)));
                else
                    Logger.Debug(string.Format("通知门点故障报警成功.{0}.接收到数据:{1}", packet.Message, Newtonsoft.Json.JsonConvert.SerializeObject(packet)));
            }
            catch (System.Exception ex)
            {
                res = false;
                Logger.Error(string.Format("通知门点故障报警失败:{0}", ex.Message), ex);
            }
            return res;
        }
    }
}
