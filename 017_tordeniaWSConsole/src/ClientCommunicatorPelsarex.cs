/*
 * Runs three background polling loops once the connection is up: one sends a heartbeat, one
 * uploads pending car-entry records and one uploads pending car-exit records, each through
 * services taken from ObjectFactory. All loops read the inherited Status and end when it becomes
 * CLOSECOMMUNICATOR, checking it every 200 ms while they wait. Entry and exit records are skipped
 * when their image file is missing. Otherwise they are marked successful on Code 1 or given upload
 * status 2 on any other code. UploadFailedRecord is a separate protected loop that resends failed
 * records through LordevelService. WriteError and WriteInfo send every message to both Logger and
 * LogListView.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Pelsarex;
using tordenia.os.Pub;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using tordenia.os.Util;
using System.IO;
using tordenia.os.Custom.Lordevel;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 停车场通讯线程。
    /// </summary>
    public class ClientCommunicatorPelsarex : ClientCommunicatorDefault
    {
        /// <summary>
        /// Holds every worker thread that StartProcess creates; entries are only ever added, in the
        /// order heartbeat, car-in, car-out.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();

        /// <summary>
        /// 初始化 tordenia.WSConsole.ClientCommunicatorPelsarex 类的新实例。
        /// </summary>
        public ClientCommunicatorPelsarex(string ip, int port) : base(ip, port)
        {

        }

        /// <summary>
        /// 停车场通讯：链接建立成功后，开始处理。
        /// </summary>
        protected override void StartProcess()
        {
            // Base processing runs first, and the three workers are created only after it returns.
            base.StartProcess();

            //心跳
            Thread thread = null;
            // Each worker gets its own thread. IsBackground may be set after Start on a running
            // thread, and it keeps these loops from holding the process open at exit.
            thread = new Thread(UploadHeartBeat);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

            //入场记录
            thread = new Thread(UploadCarIn);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

            //出场记录
            thread = new Thread(UploadCarOut);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
        }


        #region 上报心跳
        /// <summary>
        /// 处理心跳
        /// </summary>
        private void UploadHeartBeat()
        {
            string str = "车场服务器上报心跳";
            bool isFirst = true;
            // The interval is configured in seconds and converted to milliseconds; for example 30
            // becomes 30000, which is 150 sleeps of 200 ms. A value of 0 or less skips the wait,
            // so heartbeats are sent back to back.
            int period = PelsarexConfig.UploadHeartbeatInterval * 1000;
            int timeSpan = 0;

            PelsarexService service = ObjectFactory.GetService<PelsarexService>();
            while (this.Status != CommunicatorStatus.CLOSECOMMUNICATOR)
            {
                // The first pass skips the wait so a heartbeat goes out at once. Later passes
                // sleep in 200 ms steps, so a close is noticed within about 200 ms instead of
                // after the whole period.
                while (!isFirst && this.Status != CommunicatorStatus.CLOSECOMMUNICATOR && timeSpan < period)
                {
                    Thread.Sleep(200);
                    timeSpan += 200;
                }
                // Status is checked again because it may have changed during the wait; returning
                // here ends the thread without sending.
                if (this.Status == CommunicatorStatus.CLOSECOMMUNICATOR)
                    return;
                // The counter restarts after the wait, so the gap between two sends is the period
                // plus the time the previous send took.
                timeSpan = 0;
                isFirst = false;

                try
                {
                    //上报心跳
                    PelsarexHeartbeat heartbeatData = new PelsarexHeartbeat();
                    // A new, empty PelsarexHeartbeat is sent each pass; only Code 1 counts as
                    // success, and any other code is logged with its message.
                    PelsarexResponse resHeartbeat = service.UpLoadHeartbeat(heartbeatData);
                    if (resHeartbeat.Code == 1)
                    {
                        WriteInfo("车场服务器上报道闸心跳成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("车场服务器上报道闸心跳数据失败:Code:{0},Msg:{1}", resHeartbeat.Code,resHeartbeat.Msg));
                    }
                }
                catch (Exception ex)
                {
                    // The catch is inside the loop, so a failed send does not end the thread; the
                    // next attempt comes after a full period.
                    WriteError(str + "异常", ex);
                }
            }
        }
        #endregion

        #region 上报动态场库车辆入场通知
        /// <summary>
        /// 处理动态场库车辆入场通知。
        /// </summary>
        private void UploadCarIn()
        {
            //上报间隔（/毫秒）。
            int period = LordevelConfig.InCarUploadInterval * 1000;

            // Milliseconds waited so far in this pass; the wait works as in the heartbeat loop,
            // with the period taken from LordevelConfig.InCarUploadInterval.
            int timeSpan = 0;

            bool isFirst = true;

            // Both services are resolved once per thread and reused on every pass.
            HstParkEnterService parkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            PelsarexService service = ObjectFactory.GetService<PelsarexService>();
            while (this.Status != CommunicatorStatus.CLOSECOMMUNICATOR)
            {
                while (!isFirst && this.Status != CommunicatorStatus.CLOSECOMMUNICATOR && timeSpan < period)
                {
                    Thread.Sleep(200);
                    timeSpan += 200;
                }
                // Breaking out here ends the thread, because nothing follows the loop.
                if (this.Status == CommunicatorStatus.CLOSECOMMUNICATOR)
                    break;
                timeSpan = 0;
                isFirst = false;

                //处理未上传的进场记录
                List<HstParkEnterModel> unUploadList = null;
                try
                {
                    // Only records from one year before now up to one day after now are asked for,
                    // with 1 passed as the third argument.
                    unUploadList = parkEnterService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    // On failure the list stays null, the upload block below does nothing, and the
                    // query is tried again on the next pass.
                    WriteError("获取未上传的车辆入场记录列表时出现错误。", ex);
                }
                try
                {
                    if (unUploadList != null && unUploadList.Count > 0)
                    {
                        // Records are sent one at a time in list order. An exception from any call
                        // jumps to the outer catch and drops the rest of this batch until the next
                        // pass.
                        foreach (HstParkEnterModel info in unUploadList)
                        {
                            //图片缺失的跳过
                            if (string.IsNullOrWhiteSpace(info.HZfile) || !File.Exists(info.HZfile))
                            {
                                // A record with a blank image path or a missing file is only
                                // logged; its upload status is not changed here.
                                WriteError(string.Format("车场服务器上报车辆入场通知数据失败：入场图片为空或不存在！车牌号：{0},Hzuid={1}", info.CarNumber,info.HZuId));
                                continue;
                            }

                            //拼装请求参数
                            PelsarexCarInData reqData = PelsarexCarInData.From(info);

                            //发送车辆出入场记录
                            PelsarexResponse response = service.UpLoadCarIn(reqData);

                            //处理响应
                            if (response.Code == 1)
                            {
                                // On Code 1 the record is marked successful through the enter
                                // service; the returned value is not checked.
                                var upResult = parkEnterService.UpdateHstParkEnterSuccess(info);
                                WriteInfo("车场服务器上报车辆入场通知数据成功：" + info.CarNumber);
                            }
                            else
                            {
                                // Any other code sets upload status 2 on the record's AutoId and
                                // logs the code and message.
                                parkEnterService.UpdateUploadStatus(info.AutoId, 2);
                                WriteError("车场服务器上报车辆入场通知数据失败："+string.Format("code：{0}Msg:{1}",response.Code,response.Msg));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch is inside the loop, so one failed batch does not stop later
                    // passes.
                    WriteError("上报停车场动态入场发生异常", ex);
                }
            }

        }
        #endregion

        #region 上报动态场库车辆出场通知
        /// <summary>
        /// 处理动态场库车辆出场通知。
        /// </summary>
        private void UploadCarOut()
        {
            //上报间隔（/毫秒）。
            int period = LordevelConfig.OutCarUploadInterval * 1000;

            // Same wait pattern as the car-in loop, with the period taken from
            // LordevelConfig.OutCarUploadInterval.
            int timeSpan = 0;

            bool isFirst = true;

            HstParkLeaveService parkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            PelsarexService service = ObjectFactory.GetService<PelsarexService>();

            while (this.Status != CommunicatorStatus.CLOSECOMMUNICATOR)
            {
                while (!isFirst && this.Status != CommunicatorStatus.CLOSECOMMUNICATOR && timeSpan < period)
                {
                    Thread.Sleep(200);
                    timeSpan += 200;
                }
                if (this.Status == CommunicatorStatus.CLOSECOMMUNICATOR)
                    break;
                timeSpan = 0;
                isFirst = false;

                //处理未上传的出场记录
                List<HstParkLeaveModel> unUploadList = null;
                try
                {
                    // Uses the same one-year-back to one-day-ahead window and third argument as
                    // the entry query, here for exit records.
                    unUploadList = parkLeaveService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库出场记录列表时出现错误。", ex);
                }
                try
                {
                    if (unUploadList != null && unUploadList.Count > 0)
                    {
                        foreach (HstParkLeaveModel info in unUploadList)
                        {
                            //图片缺失的跳过
                            if (string.IsNullOrWhiteSpace(info.HZfile) || !File.Exists(info.HZfile))
                            {
                                // Exit records are also skipped when their image file is blank or
                                // missing, and their status is left as it is.
                                WriteError(string.Format("车场服务器上报车辆出场通知数据失败：入场图片为空或不存在！车牌号：{0},Hzuid={1}", info.CarNumber, info.HZuId));
                                continue;
                            }

                            //拼装请求参数
                            PelsarexCarOutData reqData = PelsarexCarOutData.From(info);

                            //发送车辆出入场记录
                            PelsarexResponse response = service.UpLoadCarOut(reqData);

                            //处理响应
                            if (response.Code == 1)
                            {
                                // Success is marked with UpdateHisHstParkLeaveSuccess, unlike the
                                // retry loop, which uses UpdateHstParkLeaveSuccess.
                                var upResult = parkLeaveService.UpdateHisHstParkLeaveSuccess(info);
                                WriteInfo("车场服务器上报车辆出场通知数据成功：" + info.CarNumber);
                            }
                            else
                            {
                                // A non-1 code sets upload status 2 on the exit record's AutoId.
                                parkLeaveService.UpdateUploadStatus(info.AutoId, 2);
                                WriteError("车场服务器上报车辆出场通知数据失败：" + string.Format("code：{0}Msg:{1}", response.Code, response.Msg));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车场服务器上报车辆出场通知发生异常", ex);
                }
            }
        }
        #endregion

        #region 未上传成功的记录重传
        /// <summary>
        /// 上传未成功的记录。
        /// </summary>
        protected void UploadFailedRecord()
        {
            bool isFirst = true;
            int period = LordevelConfig.FailedRecordUploadInterval * 1000;
            int timeSpan = 0;

            LordevelService service = ObjectFactory.GetService<LordevelService>();
            HstParkLeaveService parkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService parkEnterService = ObjectFactory.GetService<HstParkEnterService>();

            while (this.Status != CommunicatorStatus.CLOSECOMMUNICATOR)
            {
                while (!isFirst && this.Status != CommunicatorStatus.CLOSECOMMUNICATOR && timeSpan < period)
                {
                    Thread.Sleep(200);
                    timeSpan += 200;
                }

                if (this.Status == CommunicatorStatus.CLOSECOMMUNICATOR)
                    break;
                timeSpan = 0;
                isFirst = false;

                List<HstUploadFailedModel> lstRecord = null;
                try
                {
                    // Failed records in both directions come back in one list from the leave
                    // service.
                    lstRecord = parkLeaveService.GetUploadFailedList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.UPLOAD, "获取上传失败的进出记录列表时出现错误。");
                }
                // A null or empty list goes straight to the next wait without logging.
                if (lstRecord == null || lstRecord.Count == 0)
                    continue;

                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", lstRecord.Count));
                LogListView.Info(LogType.UPLOAD, string.Format("正在重传上传失败的进出记录({0})......", lstRecord.Count));

                //重传失败记录
                try
                {
                    //记录入场通知 or 出场通知(接口目前只支持单条传输,未来可能暴露批量上传的接口)
                    foreach (HstUploadFailedModel model in lstRecord)
                    {
                        // InOutFlag 1 takes the entry path; every other value is treated as an
                        // exit.
                        if (model.InOutFlag == 1)
                        {
                            // The element is cast through object to the entry model. If it is not
                            // one, the exception thrown here leaves the foreach and skips the rest
                            // of this batch.
                            HstParkEnterModel enterInfo = (object)model as HstParkEnterModel;
                            if (enterInfo == null)
                                throw new Exception("上传失败的进场数据转换异常");

                            LordevelRequest req = new LordevelRequest();
                            LordevelCarInRequest inCar = LordevelCarInRequest.From(enterInfo);
                            // The Lordevel request carries the serialized car-in request as a JSON
                            // string in its Data field.
                            req.Data = ObjectFactory.JsonSerialize(inCar);
                            LordevelResponse response = service.Incar(req);
                            // Success here is the string code "1001", not the numeric Code 1 used
                            // by Pelsarex. Any other code leaves the record as it is, without a
                            // log entry.
                            if (response.Code == "1001")
                            {
                                int upResult = parkEnterService.UpdateHstParkEnterSuccess(enterInfo);
                                WriteInfo("车场服务器重传车辆入场通知数据成功：" + enterInfo.CarNumber);
                            }
                        }
                        else
                        {
                            HstParkLeaveModel leaveInfo = (object)model as HstParkLeaveModel;
                            if (leaveInfo == null)
                                throw new Exception("上传失败的出场数据转换异常");
                          
                            LordevelRequest req = new LordevelRequest();
                            LordevelCarOutRequest outCar = LordevelCarOutRequest.From(leaveInfo );
                            req.Data = ObjectFactory.JsonSerialize(outCar);
                            LordevelResponse response = service.Outcar(req);
                            if (response.Code == "1001")
                            {
                                // Exit retries are marked with UpdateHstParkLeaveSuccess, and the
                                // result is not checked.
                                int upResult = parkLeaveService.UpdateHstParkLeaveSuccess(leaveInfo);
                                WriteInfo("车场服务器上报车辆出场通知数据成功：" + leaveInfo.CarNumber);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车场服务器重传车辆进出场通知发生异常", ex);
                }
            }//while end

            // Reached only after Status becomes CLOSECOMMUNICATOR.
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }
        #endregion 未上传成功的记录重传

        #region 日志
        /// <summary>
        /// A null message becomes empty, and nothing is logged when the message is blank and there
        /// is no exception.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = (str ?? "");
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;

            if (ex == null)
            {
                // Frame 1 is the method that called WriteError, so the message gets a prefix such
                // as "(UploadCarIn:N)". N is 0 when line information is not available.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
                System.Diagnostics.StackFrame sf = st.GetFrame(1);
                string where = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());

                Logger.Log.Error(where + str);
                LogListView.Error(LogType.ERROR, str);
            }
            else
            {
                // With an exception, the inner exception is logged when there is one, otherwise
                // the exception itself, and no caller prefix is added.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.ERROR, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Blank messages are dropped. Frame 1 gives the calling method and line as the prefix, and
        /// the message goes to LogListView under UPLOAD, while WriteError uses ERROR.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;

            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
            System.Diagnostics.StackFrame sf = st.GetFrame(1);
            string where = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());

            Logger.Log.Info(where + str);
            LogListView.Info(LogType.UPLOAD, str);
        }
        #endregion
    }
}
