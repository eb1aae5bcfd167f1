/*
 * Runs a background polling loop, alongside the base communicator's own processing, that pushes
 * pending vehicle exit records and exit gate-lift records to a remote web service. StartProcess
 * starts a separate thread running StartCommunite, which repeats until Status becomes Stopped: it
 * uploads exit records, checks Status again, uploads gate records, then sleeps 300 ms. Both upload
 * methods follow the same path. They fetch the pending list from a local service and wrap each
 * record with Config.ConsumerNo into a JSON request. They send it through the shared
 * CarParkWebServiceClient, and on a reply Status of 0 they set UploadFlag to 1 and persist it
 * through the same local service. Failures are logged per record and counted, and their UploadFlag
 * is left as fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park;
using tordenia.os.Park.GateRecord;
using tordenia.os.Pub.Sync.Car;
using tordenia.os.Util;
using tordenia.os.WSModel;
using tordenia.os.WSProxy.CalreRioService;


namespace tordenia.WSConsole
{
    /// <summary>
    /// 专用的通信器：上传停车出场记录与出场抬杆记录。
    /// </summary>
    public class ClientCommunicatorCalreRio : ClientCommunicatorDefault
    {

        /// <summary>
        /// Passes ip and port straight to the base communicator; this class adds no state of its
        /// own.
        /// </summary>
        public ClientCommunicatorCalreRio(string ip, int port) : base(ip, port)
        { }

        /// <summary>
        /// Deliberately empty: this class gets its upload replies synchronously from the
        /// web-service client, not through server response packages.
        /// </summary>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
        }

        /// <summary>
        /// 重写开始
        /// </summary>
        protected override void StartProcess()
        {
            // The loop runs on its own thread so that base.StartProcess is not blocked. The thread
            // is a foreground thread by default and is not stored, so it ends only when the loop
            // sees Stopped.
            var thread = new Thread(StartCommunite);
            thread.Start();
            base.StartProcess();
        }

        /// <summary>
        /// 开始通信
        /// </summary>
        private void StartCommunite()
        {
            // One client is created per loop thread and reused by both upload methods on every
            // pass.
            CarParkWebServiceClient service = new CarParkWebServiceClient();
            while (Status != CommunicatorStatus.Stopped)
            {
                // Any exception is swallowed so that one bad pass cannot end the thread; the next
                // pass retries after the sleep.
                try
                {
                    UploadParkOutRecords(service); //上传停车出场记录
                }
                catch (System.Exception)
                {
                }
                // Checking Status between the two uploads lets a stop request take effect without
                // running a gate-record pass first.
                if (Status == CommunicatorStatus.Stopped)
                {
                    return;
                }

                try
                {
                    UploadParkOutGateRecords(service); //上传停车出场抬杆记录
                }
                catch (System.Exception)
                {

                }

                // Wait 300 ms between passes. When nothing is pending, a pass is just two fetches
                // that return early.
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// 上传出场记录
        /// </summary>
        /// <param name="service"></param>
        private void UploadParkOutRecords(CarParkWebServiceClient service)
        {
            int uploadSuccessCount = 0;
            int uploadFailureCount = 0;

            var svr = ObjectFactory.GetService<CarInOutDetailService>();
            List<CarInOutDetailModel> list = null;
            // A fetch failure is logged and leaves list null, so the method then returns as if
            // nothing were pending.
            try
            {
                list = svr.GetUploadCarOutDetailList();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场未上传的出场记录时出现错误。", ex);
                LogListView.Error(LogType.Park, "获取停车场未上传的出场记录时出现错误。");
            }
            // Returning before any logging keeps the log quiet on idle passes, which come every
            // 300 ms.
            if (list == null || list.Count == 0)
            {
                return;
            }

            Logger.GetRoot().Info(string.Format("正在上传停车场出场记录[{0}]......", list.Count));
            LogListView.Info(LogType.Park, string.Format("正在上传停车场出场记录[{0}]......", list.Count));


            foreach (var model in list)
            {
                var json = string.Empty;
                try
                {
                    // If serialization fails, the record is skipped by continue before either
                    // counter changes, so it appears in neither the success nor the failure total.
                    json = ObjectFactory.JsonSerialize(new CalreRioCarInOutDetailRequestModel()
                    {
                        ConsumerNo = Config.ConsumerNo,
                        Data = model
                    });
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("无法把停车场出场记录[SeqNo={0}]转换为JSON字符串。", model.SeqNo), ex);
                    LogListView.Error(LogType.Park, string.Format("无法把停车场出场记录[SeqNo={0}]转换为JSON字符串。", model.SeqNo));
                    continue;
                }

                CalreRioResponseModel response = null;
                // UploadDate is stamped on the in-memory model before the call, whether or not the
                // call succeeds.
                model.UploadDate = DateTime.Now;
                try
                {
                    Logger.GetRoot().Info(string.Format("上传停车场出场数据: {0}。", json));
                    // The call and the parse share one try. A transport error or an unparseable
                    // reply leaves response null, so the record counts as a failure with no reason
                    // logged below.
                    var respJson = service.saveCarParkSale(json);
                    Logger.GetRoot().Info(string.Format("上传结果: {0}。", respJson));
                    response = ObjectFactory.JsonDeserialize<CalreRioResponseModel>(respJson);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场出场记录[SeqNo={0}]失败。", model.SeqNo), ex);
                    LogListView.Error(LogType.Park, string.Format("上传停车场出场记录[SeqNo={0}]失败。", model.SeqNo));
                }
                // Only a reply with Status 0 counts as success. For example, with three records
                // where one call throws, one returns a non-zero status and one returns 0, the
                // summary shows success=1 and failure=2.
                if (response != null && response.Status == 0)
                {
                    uploadSuccessCount++;
                    model.UploadFlag = 1;
                    try
                    {
                        // The success counter has already been raised, so a failed flag save still
                        // counts as a success in the summary.
                        svr.UpdateUploadFlag(model);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新停车场出场记录[SeqNo={0}]的传送状态失败。", model.SeqNo), ex);
                        LogListView.Error(LogType.Park, string.Format("更新停车场出场记录[SeqNo={0}]的传送状态失败。", model.SeqNo));
                    }
                }
                else
                {
                    uploadFailureCount++;
                    // A reason is logged only when the server actually replied;
                    // CalreRioResponseStatus.ToString converts the numeric status into text for
                    // the message.
                    if (response != null)
                    {
                        var msg = string.Format("上传停车场出场记录[SeqNo={0}]失败原因：{1}。", model.SeqNo, CalreRioResponseStatus.ToString(response.Status));
                        Logger.GetRoot().Error(msg);
                        LogListView.Error(LogType.Park, msg);
                    }
                }
            }
            Logger.GetRoot().Info(string.Format("上传停车场出场记录完成：成功={0}，失败={1}。", uploadSuccessCount, uploadFailureCount));
            LogListView.Info(LogType.Park, string.Format("上传停车场出场记录完成：成功={0}，失败={1}。", uploadSuccessCount, uploadFailureCount));
        }

        /// <summary>
        /// 上传出场抬杆记录
        /// </summary>
        /// <param name="service"></param>
        private void UploadParkOutGateRecords(CarParkWebServiceClient service)
        {
            int uploadSuccessCount = 0;
            int uploadFailureCount = 0;

            // Same flow as UploadParkOutRecords, but it reads GateRecordService's pending gate
            // records and sends them to saveGateInfo.
            var svr = ObjectFactory.GetService<GateRecordService>();
            List<GateRecordModel> list = null;
            try
            {
                list = svr.GetUploadOutGateRecordList();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场未上传的出场抬杆记录时出现错误。", ex);
                LogListView.Error(LogType.Park, "获取停车场未上传的出场抬杆记录时出现错误。");
            }
            if (list == null || list.Count == 0)
            {
                return;
            }

            Logger.GetRoot().Info(string.Format("正在上传停车场出场抬杆记录[{0}]......", list.Count));
            LogListView.Info(LogType.Park, string.Format("正在上传停车场出场抬杆记录[{0}]......", list.Count));


            foreach (var model in list)
            {
                var json = string.Empty;
                try
                {
                    json = ObjectFactory.JsonSerialize(new CalreRioGateRecordRequestModel()
                    {
                        ConsumerNo = Config.ConsumerNo,
                        Data = model
                    });
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("无法把停车场出场抬杆记录[SeqNo={0}]转换为JSON字符串。", model.SeqNo), ex);
                    LogListView.Error(LogType.Park, string.Format("无法把停车场出场抬杆记录[SeqNo={0}]转换为JSON字符串。", model.SeqNo));
                    continue;
                }

                CalreRioResponseModel response = null;
                model.UploadDate = DateTime.Now;
                try
                {
                    Logger.GetRoot().Info(string.Format("上传停车场出场抬杆数据: {0}。", json));
                    var respJson = service.saveGateInfo(json);
                    Logger.GetRoot().Info(string.Format("上传结果: {0}。", respJson));
                    response = ObjectFactory.JsonDeserialize<CalreRioResponseModel>(respJson);
                }
                catch (Exception)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场出场抬杆记录[SeqNo={0}]失败。", model.SeqNo));
                    LogListView.Error(LogType.Park, string.Format("上传停车场出场抬杆记录[SeqNo={0}]失败。", model.SeqNo));
                }
                if (response != null && response.Status == 0)
                {
                    uploadSuccessCount++;
                    model.UploadFlag = 1;
                    try
                    {
                        svr.UpdateUploadFlag(model);
                    }
                    catch (Exception)
                    {
                        // Same rule as above: the record already counts as a success even though
                        // its flag was not saved.
                        Logger.GetRoot().Error(string.Format("更新停车场出场抬杆记录[SeqNo={0}]的传送状态失败。", model.SeqNo));
                        LogListView.Error(LogType.Park, string.Format("更新停车场出场抬杆记录[SeqNo={0}]的传送状态失败。", model.SeqNo));
                    }
                }
                else
                {
                    uploadFailureCount++;
                    if (response != null)
                    {
                        var msg = string.Format("上传停车场出场抬杆记录[SeqNo={0}]失败原因：{1}。", model.SeqNo, CalreRioResponseStatus.ToString(response.Status));
                        Logger.GetRoot().Error(msg);
                        LogListView.Error(LogType.Park, msg);
                    }
                }
            }
            Logger.GetRoot().Info(string.Format("上传停车场出场抬杆记录完成：成功={0}，失败={1}。", uploadSuccessCount, uploadFailureCount));
            LogListView.Info(LogType.Park, string.Format("上传停车场出场抬杆记录完成：成功={0}，失败={1}。", uploadSuccessCount, uploadFailureCount));
        }
    }
}
