/*
 * Runs five background loops that push parking data to a remote server through LordevelService:
 * channel heartbeats, vehicle entry records, vehicle exit records, space counts and retries of
 * failed records. StartProcess starts them after the base communicator's own startup, and every
 * loop reads the shared Status property and ends once it becomes Terminated. Each loop runs its
 * first pass at once, then waits its LordevelConfig interval, given in seconds, before the next
 * pass. Each payload is serialized to JSON into a LordevelRequest's Data, and a reply code of
 * "1001" is the only one treated as success. WriteInfo and WriteError send messages to both the
 * file logger and the on-screen log list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using tordenia.os.Custom.Lordevel;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Area;

namespace tordenia.WSConsole
{
    /// <summary> 岗亭通信-COMMT模式-外接客户程序 </summary>
    public class ClientCommunicatorLordevel : ClientCommunicatorDefault
    {
        /// <summary>
        /// Holds the five worker threads started by StartProcess, in start order: heartbeat, entry,
        /// exit, vacancy and retry.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();


        /// <summary>
        /// Only passes the address and port to the base communicator; the worker loops start later,
        /// in StartProcess.
        /// </summary>
        public ClientCommunicatorLordevel(string ip, int port)
            : base(ip, port)
        {

        }

        /// <summary>
        /// Each worker is created, started and kept in threadList; the loops need no further
        /// start-up call, since they poll Status themselves.
        /// </summary>
        protected override void StartProcess()
        {
            // The base startup runs first, so its own processing is already under way before any
            // upload loop makes its first pass.
            base.StartProcess();

            // The same variable is reused for each of the five threads; the list keeps every
            // reference.
            Thread th = null;
            th = new Thread(new ThreadStart(UploadHeartBeat));
            th.Start();
            th.IsBackground = true;
            threadList.Add(th);

            th = new Thread(new ThreadStart(UploadCarIn));
            th.Start();
            th.IsBackground = true;
            threadList.Add(th);

            th = new Thread(new ThreadStart(UploadCarOut));
            th.Start();
            th.IsBackground = true;
            threadList.Add(th);

            th = new Thread(new ThreadStart(VacancyReport));
            th.Start();
            th.IsBackground = true;
            threadList.Add(th);

            th = new Thread(new ThreadStart(UploadFailedRecord));
            th.Start();
            th.IsBackground = true;
            threadList.Add(th);
        }

        /// <summary>
        /// Sends one heartbeat request listing every channel, repeating every
        /// HeartBeatUploadInterval seconds until Status is Terminated.
        /// </summary>
        private void UploadHeartBeat()
        {
            string info = "车场服务器上报道闸心跳";
            // Starting with skip true bypasses the wait on the first pass, so the first heartbeat
            // goes out as soon as the thread starts.
            bool skip = true;
            // The interval is converted from seconds to milliseconds; for example, a setting of 30
            // gives 30000 ms, which the wait loop covers as 150 sleeps of 200 ms.
            int interval = LordevelConfig.HeartBeatUploadInterval * 1000;
            int time = 0;
            LordevelService LordevelService = ObjectFactory.GetService<LordevelService>();
            tordenia.os.Park.Controller.ControllerService ControllerService = ObjectFactory.GetService<tordenia.os.Park.Controller.ControllerService>();
            while (Status != CommunicatorStatus.Terminated)
            {
                // Sleeping in 200 ms steps rather than one long sleep lets the loop notice
                // termination within about 200 ms. An interval of zero or less skips the wait
                // entirely.
                while (!skip && Status != CommunicatorStatus.Terminated && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                // Termination may be seen either by the wait loop or by the outer condition; this
                // check prevents one extra upload after the wait loop exits because of it.
                if (Status == CommunicatorStatus.Terminated)
                {
                    break;
                }

                // Resetting the counter restarts the full interval for the next pass.
                time = 0;
                skip = false;

                LordevelRequest rq = new LordevelRequest();
                List<LordevelHeartBeatRequest> tczhtchbrList = new List<LordevelHeartBeatRequest>();

                try
                {
                    List<ControllerModel> channelList = ControllerService.GetAllChannels();//获取所有通道

                    // An empty channel list jumps to the catch block, so it is logged as an error
                    // and no request is sent on that pass.
                    if (!channelList.Any())
                    {
                        throw new Exception("获取道闸信息为空");
                    }

                    LordevelHeartBeatRequest tczhtchbr;
                    foreach (var channel in channelList)
                    {
                        tczhtchbr = new LordevelHeartBeatRequest();
                        tczhtchbr.ChannelNo = channel.ControllerNo;
                        tczhtchbr.ChannelName = channel.FullName;
                        tczhtchbr.ChannelType = channel.InOutFlag;
                        // ChannelStatus is set to 1 for every channel, whatever state the channel
                        // is in.
                        tczhtchbr.ChannelStatus = 1;
                        tczhtchbrList.Add(tczhtchbr);
                    }
                    // The whole channel list is serialized into a single request, so one call
                    // reports all channels.
                    rq.Data = ObjectFactory.JsonSerialize<List<LordevelHeartBeatRequest>>(tczhtchbrList);
                    var response = LordevelService.HeartBeat(rq);
                    // Any other code is only logged; the heartbeat is not retried before the next
                    // interval.
                    if (response.Code == "1001")
                    {
                        WriteInfo(info + "成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("车场服务器上报道闸心跳数据失败：code：" + response.Code);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(info + "异常", ex);
                }
            }
        }

        /// <summary>
        /// 车辆入场记录信息
        /// </summary>
        private void UploadCarIn()
        {
            // Polls for entry records that have not yet been uploaded and sends them one request
            // per record, on the InCarUploadInterval cycle.
            int interval = LordevelConfig.InCarUploadInterval * 1000;
            int time = 0;
            bool skip = true;
            HstParkEnterService HstParkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            LordevelService LordevelService = ObjectFactory.GetService<LordevelService>();
            while (Status != CommunicatorStatus.Terminated)
            {
                while (!skip && Status != CommunicatorStatus.Terminated && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                if (Status == CommunicatorStatus.Terminated)
                {
                    break;
                }

                time = 0;
                skip = false;

                List<HstParkEnterModel> list = null;
                try
                {
                    // A failed query leaves list null, which the next block treats the same as an
                    // empty result, so that pass sends nothing.
                    list = HstParkEnterService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的车辆入场记录列表时出现错误。", ex);
                }
                // An exception while sending one record ends the rest of this pass's batch; those
                // records are queried again on the next pass.
                try
                {
                    if (list != null && list.Count > 0)
                    {
                        foreach (var HstParkEnter in list)
                        {
                            LordevelRequest tczhtcr = new LordevelRequest();
                            LordevelCarInRequest tczhtccir = LordevelCarInRequest.From(HstParkEnter);
                            tczhtcr.Data = ObjectFactory.JsonSerialize<LordevelCarInRequest>(tczhtccir);
                            var response = LordevelService.Incar(tczhtcr);
                            if (response.Code == "1001")
                            {
                                // On success the record is passed back to the service so it is not
                                // returned as unuploaded again.
                                var i = HstParkEnterService.UpdateHstParkEnterSuccess(HstParkEnter);
                                WriteInfo("车场服务器上报车辆入场通知数据成功：" + HstParkEnter.CarNumber);
                            }
                            else
                            {

                                // On a rejected reply the record's upload status is set to 2 by
                                // its AutoId, and the failure code and message are logged.
                                HstParkEnterService.UpdateUploadStatus(HstParkEnter.AutoId, 2);
                                WriteError("车场服务器上报车辆入场通知数据失败：code：" + response.Code + "Msg:" + response.Msg);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("上报停车场动态入场发生异常", ex);
                }

            }
        }

        /// <summary>
        /// 上传出场信息
        /// </summary>
        private void UploadCarOut()
        {
            // Mirrors UploadCarIn for exit records, using HstParkLeaveService,
            // LordevelCarOutRequest and Outcar on the OutCarUploadInterval cycle.
            int interval = LordevelConfig.OutCarUploadInterval * 1000;
            int time = 0;
            bool skip = true;
            HstParkLeaveService HstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            LordevelService LordevelService = ObjectFactory.GetService<LordevelService>();
            while (Status != CommunicatorStatus.Terminated)
            {
                while (!skip && Status != CommunicatorStatus.Terminated && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                if (Status == CommunicatorStatus.Terminated)
                {
                    break;
                }

                time = 0;
                skip = false;

                List<HstParkLeaveModel> list = null;
                try
                {
                    // The same window as the entry query: one year back to one day ahead.
                    list = HstParkLeaveService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库出场记录列表时出现错误。", ex);
                }
                try
                {
                    if (list != null && list.Count > 0)
                    {
                        foreach (var HstParkLeave in list)
                        {
                            LordevelRequest tczhtcr = new LordevelRequest();
                            LordevelCarOutRequest tczhtccor = LordevelCarOutRequest.From(HstParkLeave);
                            tczhtcr.Data = ObjectFactory.JsonSerialize<LordevelCarOutRequest>(tczhtccor);
                            var response = LordevelService.Outcar(tczhtcr);
                            if (response.Code == "1001")
                            {
                                var i = HstParkLeaveService.UpdateHstParkLeaveSuccess(HstParkLeave);
                                WriteInfo("车场服务器上报车辆出场通知数据成功：" + HstParkLeave.CarNumber);
                            }
                            else
                            {
                                // A rejected exit record gets upload status 2 through its AutoId,
                                // just as a rejected entry record does.
                                HstParkLeaveService.UpdateUploadStatus(HstParkLeave.AutoId, 2);
                                WriteError("车场服务器上报车辆出场通知数据失败：code：" + response.Code + "Msg:" + response.Msg);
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

        /// <summary>
        /// Reports the total and used space counts from AreaService to the server on the
        /// VacancyReportUploadInterval cycle.
        /// </summary>
        private void VacancyReport()
        {
            int interval = LordevelConfig.VacancyReportUploadInterval * 1000;
            int time = 0;
            bool skip = true;
            AreaParamsModel areaSpace = null;
            AreaService AreaService = ObjectFactory.GetService<AreaService>();
            LordevelService LordevelService = ObjectFactory.GetService<LordevelService>();

            while (Status != CommunicatorStatus.Terminated)
            {
                while (!skip && Status != CommunicatorStatus.Terminated && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                if (Status == CommunicatorStatus.Terminated)
                {
                    // Returning here ends the thread just as the break in the other loops does,
                    // since nothing follows the loop.
                    return;
                }

                time = 0;
                skip = false;

                try
                {
                    areaSpace = AreaService.GetRealtimeSpaces();
                }
                catch (Exception ex)
                {
                    WriteError("获取场库空位时出现错误。", ex);
                }
                try
                {
                    // When the spaces query has not produced a value, the pass sends nothing.
                    if (areaSpace != null)
                    {
                        LordevelRequest Tczhtcr = new LordevelRequest();
                        // Both counts are sent as strings; for example, a Total of 200 and a Used
                        // value of 57 become "200" and "57".
                        TczhtcvacancyReportRequest Tczhtcvr = new TczhtcvacancyReportRequest()
                        {
                            StallNumber = Convert.ToString(areaSpace.Total),
                            StallUsedNum = Convert.ToString(areaSpace.Used)
                        };
                        Tczhtcr.Data = ObjectFactory.JsonSerialize<TczhtcvacancyReportRequest>(Tczhtcvr);
                        var res = LordevelService.VacancyReport(Tczhtcr);
                        if (res.Code == "1001")
                        {
                            WriteInfo("车场服务器上报空位上报通知成功");
                        }
                        else
                        {
                            Logger.GetRoot().Error("车场服务器上报空位上报通知失败：code：" + res.Code);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车场服务器上报空位上报通知发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 重传失败的记录
        /// </summary>
        protected void UploadFailedRecord()
        {
            // Resends records returned by GetUploadFailedList on the FailedRecordUploadInterval
            // cycle; a record that fails again is neither re-marked nor logged here.
            bool skip = true;
            int interval = LordevelConfig.FailedRecordUploadInterval * 1000;
            int time = 0;

            LordevelService LordevelService = ObjectFactory.GetService<LordevelService>();
            HstParkLeaveService HstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService HstParkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            while (Status != CommunicatorStatus.Terminated)
            {
                while (!skip && Status != CommunicatorStatus.Terminated && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                if (Status == CommunicatorStatus.Terminated)
                {
                    break;
                }

                time = 0;
                skip = false;

                List<HstUploadFailedModel> list = null;

                try
                {
                    // The list comes from HstParkLeaveService but holds both entry and exit
                    // records, told apart by InOutFlag.
                    list = HstParkLeaveService.GetUploadFailedList();
                }
                catch (Exception ex)
                {

                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.同步, "获取上传失败的进出记录列表时出现错误。");
                }

                // With nothing to resend, the pass ends before any log line is written, so idle
                // passes leave no trace in the logs.
                if (list == null || list.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", list.Count));
                LogListView.Info(LogType.同步, string.Format("正在重传上传失败的进出记录({0})......", list.Count));

                try
                {
                    foreach (var HstUploadFailed in list)
                    {
                        // An InOutFlag of 1 is sent as an entry record; any other value is sent as
                        // an exit record.
                        if (HstUploadFailed.InOutFlag == 1)
                        {
                            var HstParkEnter = HstUploadFailed as HstParkEnterModel;
                            if (HstParkEnter == null)
                            {
                                // If an item's flag does not match its actual type, this exception
                                // ends the whole pass, and the items after it wait for the next
                                // pass.
                                throw new Exception("上传失败的进场数据转换异常");
                            }

                            LordevelRequest Tczhtcr = new LordevelRequest();
                            LordevelCarInRequest tczhtcir = LordevelCarInRequest.From(HstParkEnter);
                            Tczhtcr.Data = ObjectFactory.JsonSerialize<LordevelCarInRequest>(tczhtcir);
                            var res = LordevelService.Incar(Tczhtcr);
                            // Success is recorded through the same service calls used by the
                            // first-time upload loops.
                            if (res.Code == "1001")
                            {
                                var i = HstParkEnterService.UpdateHstParkEnterSuccess(HstParkEnter);
                                WriteInfo("车场服务器重传车辆入场通知数据成功：" + HstParkEnter.CarNumber);
                            }
                        }
                        else
                        {
                            var HstParkLeave = HstUploadFailed as HstParkLeaveModel;
                            if (HstParkLeave == null)
                            {
                                throw new Exception("上传失败的出场数据转换异常");
                            }

                            LordevelRequest Tczhtcr = new LordevelRequest();
                            LordevelCarOutRequest tczhtccor = LordevelCarOutRequest.From(HstParkLeave);
                            Tczhtcr.Data = ObjectFactory.JsonSerialize<LordevelCarOutRequest>(tczhtccor);
                            var res = LordevelService.Outcar(Tczhtcr);
                            if (res.Code == "1001")
                            {

                                var i = HstParkLeaveService.UpdateHstParkLeaveSuccess(HstParkLeave);
                                WriteInfo("车场服务器上报车辆出场通知数据成功：" + HstParkLeave.CarNumber);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车场服务器重传车辆进出场通知发生异常", ex);
                }

            }
            // Written only when the loop ends after Status becomes Terminated.
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }

        /// <summary>
        /// Logs a message, or a message with an exception; a null message is treated as empty, and
        /// the call is dropped only when the message is blank and there is no exception.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            if (ex == null)
            {
                // Frame 1 is the caller, so the log line is prefixed with the calling method and
                // its source line, for example "(UploadCarIn:176)"; the line number is 0 when no
                // symbol information is available.
                var st = new System.Diagnostics.StackTrace(true);
                var f = st.GetFrame(1);
                var m = string.Format("({0}:{1})", f.GetMethod().Name, f.GetFileLineNumber());
                Logger.Log.Error(m + str);
                LogListView.Error(LogType.异常, str);
            }
            else
            {
                // When the exception has an inner exception, only the inner one is logged, not the
                // wrapper.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.异常, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Blank messages are ignored; any other message goes to the file log with a caller prefix
        /// and to the on-screen list under the synchronization log type.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // Builds the same "(method:line)" caller prefix as WriteError; the prefix goes only to
            // the file log, not to the on-screen list.
            var st = new System.Diagnostics.StackTrace(true);
            var f = st.GetFrame(1);
            var m = string.Format("({0}:{1})", f.GetMethod().Name, f.GetFileLineNumber());
            Logger.Log.Info(m + str);
            LogListView.Info(LogType.同步, str);
        }
    }
}
