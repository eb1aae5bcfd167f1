/*
 * Collects gate notices from producers in one process-wide bounded queue. A worker loop then posts
 * gate status and gate fault reports to a central server over HTTP. Producers call the static
 * Enqueue. Work repeatedly swaps out the whole queue under a lock, processes that snapshot without
 * holding the lock, then sleeps for one second. Only OfflineRecord notices are acted on, and each
 * becomes a status post, a set of fault posts, or both, depending on two app-settings switches.
 * Close clears the running flag and empties the queue, and the loop stops at its next check.
 */
using NORLALIX.BLL;
using NORLALIX.Business.SDK.CaCenter;
using NORLALIX.Packages;
using NORLALIX.Util;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace NORLALIX.Business.Notify
{
    public class GateNotifyWork:WorkBase
    {
        /// <summary>
        /// Checked between notices and between passes, so a Close takes effect within one notice or
        /// one one-second sleep.
        /// </summary>
        private bool _runningSend = true;
        public GateNotifyWork():base()
        {

        }
        /// <summary>
        /// Static, like the queue, so the limit and the queued notices are shared by every instance
        /// and every caller in the process.
        /// </summary>
        private static int _queueMaxDepth = 600;
        /// <summary>
        /// 存储记录队列最大深度
        /// </summary>
        public static int QueueMaxDepth
        {
            get { return GateNotifyWork._queueMaxDepth; }
            set { GateNotifyWork._queueMaxDepth = value; }
        }
        private static object _lockQueue = new object();
        private static Queue _noticeQueue = new Queue();
        /// <summary>
        /// 向队列添加通知
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="notice"></param>
        /// <returns></returns>
        public static int Enqueue<T>(NoticePackage<T> notice)
        {
            lock (_lockQueue)
            {
                // When the queue is full, the oldest notice is dropped to make room, so producers
                // never block or fail. With depth 600, the 601st notice evicts the first.
                if (_noticeQueue.Count >= _queueMaxDepth)
                {
                    _noticeQueue.Dequeue();
                }
                _noticeQueue.Enqueue(notice);
                return _noticeQueue.Count;//返回队列中消息数
            }
        }
        /// <summary>
        /// 从队列中取出
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static NoticePackage<T> Dequeue<T>()
        {
            lock (_lockQueue)
            {
                // Queue.Dequeue throws InvalidOperationException on an empty queue, and the cast
                // throws when the stored notice has a different content type.
                return (NoticePackage<T>)_noticeQueue.Dequeue();
            }
        }
        /// <summary>
        /// 原子操作，复制队列对象之后，清空队列
        /// </summary>
        /// <returns></returns>
        public static Queue CopyAndClearQueue()
        {
            lock (_lockQueue)
            {
                // Copying and clearing under one lock puts every notice into exactly one snapshot.
                // Notices enqueued after this point go into the next pass.
                var outQueue = new Queue(_noticeQueue);
                _noticeQueue.Clear();
                return outQueue;
            }
        }
        /// <summary>
        /// 是否允许发送门点状态
        /// </summary>
        public static bool EnableNotifyGateStatus
        {
            get
            {
                int enable = 0;
                // Read from configuration on every access. A missing or non-numeric value means
                // off, and only the value 1 means on.
                if (!int.TryParse(ConfigurationManager.AppSettings["EnableNotifyGateStatus"], out enable))
                {
                    return false;
                }
                return enable == 1;
            }
        }
        /// <summary>
        /// 是否允许发送门点故障
        /// </summary>
        public static bool EnableNotifyGateFault
        {
            get
            {
                int enable = 0;
                if (!int.TryParse(ConfigurationManager.AppSettings["EnableNotifyGateFault"], out enable))
                {
                    return false;
                }
                return enable == 1;
            }
        }

        public override void Close()
        {
            _runningSend = false;
            // Empties the shared static queue, not just this instance's view of it. Notices
            // already copied into a running pass are logged and abandoned by Work.
            _noticeQueue.Clear();
        }
        public override void Work()
        {
            while (_runningSend)
            {
                var copiedQueue = GateNotifyWork.CopyAndClearQueue();
                while (copiedQueue.Count > 0)
                {
                    if (!_runningSend)
                    {
                        Logger.GetRoot().Info(string.Format("服务停止，正常终止通知通道信息.消息数:{0}.", copiedQueue.Count));
                        break;
                    }
                    try
                    {
                        // An item of another type becomes null through the as cast, faults in the
                        // switch and is logged by the catch below, so one bad item never stops the
                        // loop.
                        var notice = copiedQueue.Dequeue() as NoticePackage<X3282ReqPackage>;
                        switch (notice.NoticeType)
                        {
                            case OfflineRecordType.OfflineRecord:
                                {
                                    // Fault posts are sent before the status post, and both
                                    // switches are read again for each notice.
                                    if (EnableNotifyGateFault)
                                    {
                                        ProcessFaultNotice(notice);
                                    }
                                    if (EnableNotifyGateStatus)
                                    {
                                        ProcessStatusNotice(notice);
                                    }
                                }
                                break;
                            case OfflineRecordType.OfflineEventRecord:
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure skips only the current notice; the rest of the snapshot is
                        // still processed.
                        Logger.GetRoot().Error("通知通道信息异常:" + ex.Message);
                    }
                }
                Thread.Sleep(1000);//每次执行间隔时间
            }
        }

        #region 通知逻辑

        private void ProcessStatusNotice(NoticePackage<X3282ReqPackage> notice)
        {
            GateStatusModel statusModel = new GateStatusModel();
            statusModel.controllerNo = notice.Controller.ControllerNo;
            statusModel.deviceID = notice.Controller.ControllerNo;
            statusModel.fullName = notice.Controller.FullName;
            // The direction flag is inverted: InOutFlag 1 is sent as 0, and any other value as 1.
            statusModel.ioFlag = notice.Content.InOutFlag == 1 ? 0 : 1;//区分方向
            statusModel.time = notice.Content.Time.ToString("yyyy-MM-dd HH:mm:ss.fff");
            statusModel.gateStatus = notice.Content.Position;
            NotifyGateStatus(statusModel);
        }
        private void ProcessFaultNotice(NoticePackage<X3282ReqPackage> notice)
        {
            // One model object is filled once and reused, with only gateFault changing between
            // posts. This works because each post completes before the next assignment.
            GateFaultModel faultModel = new GateFaultModel();
            faultModel.controllerNo = notice.Controller.ControllerNo;
            faultModel.deviceID = notice.Controller.ControllerNo;
            faultModel.fullName = notice.Controller.FullName;
            faultModel.ioFlag = notice.Content.InOutFlag == 1 ? 0 : 1;//区分方向
            faultModel.time = notice.Content.Time.ToString("yyyy-MM-dd HH:mm:ss.fff");

            #region 1	1：强制压闸；	强制压闸，关闸			
            // Each check posts the first code of its pair when the flag is true and the second
            // code otherwise. Every notice therefore produces twelve fault posts whatever the gate
            // state, and a failed post is only logged.
            faultModel.gateFault = notice.Content.Warning4ForcingGateOpen ? 1 : 4;
            NotifyGateFault(faultModel);
            #endregion

            #region 2	2：红外线状态	断线			
            faultModel.gateFault = notice.Content.InfraRedStatus ? 2 : 5;
            NotifyGateFault(faultModel);
            #endregion

            #region 3	3：外电状态	空载			
            faultModel.gateFault = notice.Content.BatteryFault ? 3 : 6;
            NotifyGateFault(faultModel);
            #endregion

            #region 4	8：读头1通讯故障	读头连续十次读不到卡			可以对应智能分析仪3
            faultModel.gateFault = notice.Content.Reader1ComStatus ? 7 : 8;
            NotifyGateFault(faultModel);
            #endregion

            #region 5	9：读头2通讯故障	读头连续十次读不到卡			可以对应智能分析仪4
            faultModel.gateFault = notice.Content.Reader2ComStatus ? 9 : 10;
            NotifyGateFault(faultModel);
            #endregion

            #region 6	4：卡收卡故障	卡收卡箱满			可以对应智能分析仪7
            faultModel.gateFault = notice.Content.CardCollectorStatus ? 11 : 12;
            NotifyGateFault(faultModel);
            #endregion

            #region 11	5：TSAM	存储芯片			
            faultModel.gateFault = notice.Content.MemoryChipStatus ? 13 : 14;
            NotifyGateFault(faultModel);
            #endregion

            #region 7	10-14：1-5号限位故障	车辆通过，抬不起横竿			可以对应智能分析仪1，2，12
            // All five limit posts are driven by the same LimitBitFault flag, so they always agree
            // with one another.
            faultModel.gateFault = notice.Content.LimitBitFault ? 15 : 16;
            NotifyGateFault(faultModel);
            faultModel.gateFault = notice.Content.LimitBitFault ? 17 : 18;
            NotifyGateFault(faultModel);
            faultModel.gateFault = notice.Content.LimitBitFault ? 19 : 20;
            NotifyGateFault(faultModel);
            faultModel.gateFault = notice.Content.LimitBitFault ? 21 : 22;
            NotifyGateFault(faultModel);
            faultModel.gateFault = notice.Content.LimitBitFault ? 23 : 24;
            NotifyGateFault(faultModel);
            #endregion
        }
        /// <summary>
        /// 通知门点状态变化
        /// </summary>
        /// <param name="statusModel"></param>
        /// <returns></returns>
        public bool NotifyGateStatus(GateStatusModel statusModel)
        {
            bool bSucceed = false;
            try
            {
                // The key, the area and the server address are looked up through Gat2_IORecord on
                // every call. A non-numeric area falls back to 0.
                string privateKey = Gat2_IORecord.Instance().GetSysInfoItemValue("PrivateKey");
                int areaId = 0;
                if (!int.TryParse(Gat2_IORecord.Instance().GetSysInfoItemValue("CATAreaId"), out areaId))
                {
                    areaId = 0;
                }
                // The stored address is prefixed with plain http and followed by a fixed API path.
                string uri = string.Format("http://{0}{1}", Gat2_IORecord.Instance().GetSysInfoItemValue("BaseServerIpPort"),"/api.aspx/cat.gate.gateStatus");
                
                ResJsonPacket resJson = CaCenterUtil.GetResponse<GateStatusModel>(uri, privateKey, areaId.ToString(), statusModel, null);
                // Returns the server's Status flag. A false status is logged with the full
                // response, and any exception is logged and also returns false, so callers never
                // see an exception.
                bSucceed = resJson.Status;
                if (!resJson.Status)
                {
                    Logger.GetRoot().Error(string.Format("通知门点状态变化异常.{0}.接收到数据:{1}", resJson.Message, JsonConvert.SerializeObject(resJson)));
                }
            }
            catch(Exception ex)
            {
                bSucceed = false;
                Logger.GetRoot().Error(string.Format("通知门点状态变化失败:{0}", ex.Message), ex);
            }
            return bSucceed;
        }
        /// <summary>
        /// 通知故障
        /// </summary>
        /// <returns></returns>
        public bool NotifyGateFault(GateFaultModel faultModel)
        {
            bool bSucceed = false;
            try
            {
                string privateKey = Gat2_IORecord.Instance().GetSysInfoItemValue("PrivateKey");
                int areaId = 0;
                if (!int.TryParse(Gat2_IORecord.Instance().GetSysInfoItemValue("CATAreaId"), out areaId))
                {
                    areaId = 0;
                }
                // Uses the same lookups and error handling as NotifyGateStatus; only the API path
                // and the model differ.
                string uri = string.Format("http://{0}{1}", Gat2_IORecord.Instance().GetSysInfoItemValue("BaseServerIpPort"), "/api.aspx/cat.gate.gateFault");
                ResJsonPacket resJson = CaCenterUtil.GetResponse<GateFaultModel>(uri, privateKey, areaId.ToString(), faultModel, null);
                bSucceed = resJson.Status;
                if (!resJson.Status)
                {
                    Logger.GetRoot().Error(string.Format("通知通道故障报警异常.{0}.接收到数据:{1}", resJson.Message, JsonConvert.SerializeObject(resJson)));
                }
            }
            catch (Exception ex)
            {
                bSucceed = false;
                Logger.GetRoot().Error(string.Format("通知通道故障报警失败:{0}", ex.Message), ex);
            }
            return bSucceed;
        }
        #endregion
    }
}
