/*
 * Runs the Obsadex reporting as four worker threads, started after the default communicator's own
 * processing. Two threads send a docking report of controller counts and a batch report of every
 * channel as a device: the first report waits for a monthly time, and later ones repeat hourly.
 * The other two threads poll un-uploaded entry and exit records at a configured interval and
 * handle each record the same way: upload its HZfile image, send the event with the returned image
 * id, then mark the record uploaded or set status 9. Each loop checks the shared Status in short
 * sleeps and ends once it is Terminated. Errors are logged and the loop carries on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Obsadex;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 车场服务器通讯程序
    /// </summary>
    class ClientCommunicatorObsadex : ClientCommunicatorDefault
    {
        private List<Thread> threadList = new List<Thread>();

        public ClientCommunicatorObsadex(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// The base processing starts first, and then the four Obsadex threads start. Each thread
        /// is kept in threadList and is marked as a background thread, so it does not hold the
        /// process open on exit.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();

            //对接进程
            Thread t = null;
            t = new Thread(DockingProc);
            t.Start();
            t.IsBackground = true;
            threadList.Add(t);

            //车辆入场
            t = new Thread(UploadCarIn);
            t.Start();
            t.IsBackground = true;
            threadList.Add(t);
            //车辆出场
            t = new Thread(UploadCarOut);
            t.Start();
            t.IsBackground = true;
            threadList.Add(t);

            //批量上传设备信息
            t = new Thread(UploadBatchParkDevice);
            t.Start();
            t.IsBackground = true;
            threadList.Add(t);
        }

        /// <summary>
        /// 对接服务
        /// </summary>
        private void DockingProc()
        {
            int sleepTick = 0;
            string strFormatMessage = "停车场静态信息上报 ";
            bool first = true;
            var obsadexService = ObjectFactory.GetService<ObsadexService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();

            while (Status != CommunicatorStatus.Terminated)
            {
                // On the first pass only, polls every 1.1 seconds until the local clock text reads
                // day 01 at 01:00, so the first docking report goes out at 01:00 on the first day
                // of a month. A 1.1 second step is far shorter than the one minute in which that
                // text matches, so the moment is not skipped.
                while (first && DateTime.Now.ToString("dd HH:mm") != "01 01:00")
                {
                    Thread.Sleep(1100);
                }
                // After the first report, the monthly time check is skipped and the hourly wait
                // below sets the pace.
                first = false;

                try
                {
                    var para = new ObsadexDocking();
                    // The entry count comes from GetInOutNumber(1) and the exit count from
                    // GetInOutNumber(2).
                    para.DevInCount = controllerService.GetInOutNumber(1);
                    para.DevOutCount = controllerService.GetInOutNumber(2);
                    var res = obsadexService.UploadParkinfoDocking(para);
                    // Any non-null result is logged as success, and its content is not inspected.
                    if (res != null)
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场静态信息[{0}]成功。", para.ParkFullName));
                        LogListView.Info(LogType.Success, string.Format("上传停车场静态信息[{0}]成功。", para.ParkFullName));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场静态信息[{0}]失败", para.ParkFullName));
                        LogListView.Error(LogType.Success, string.Format("上传停车场静态信息[{0}]失败。", para.ParkFullName));
                    }
                }
                catch (Exception ex)
                {
                    // After an exception, the thread waits 2 seconds and starts the loop again
                    // without the hourly wait, so a failing report is retried about every 2
                    // seconds until it succeeds.
                    WriteError(strFormatMessage + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTick = 0;
                // Waits 3,600,000 ms in 1.1 second steps and checks Status at each step. That is
                // 3,273 steps, about 3,600.3 seconds, so a stop request is noticed within about a
                // second.
                while (Status != CommunicatorStatus.Terminated && sleepTick < 3600000)
                {
                    sleepTick += 1100;
                    Thread.Sleep(1100);
                }
            }
        }

        /// <summary>
        /// 批量发送车辆进场数据
        /// </summary>
        private void UploadCarIn()
        {
            // The interval is in milliseconds, because tick grows by the same 200 that each Sleep
            // waits.
            int uploadTick = ObsadexConfig.UploadParkdataInterval;
            int tick = 0;
            bool first = true;
            var hstParkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            var hstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            var obsadexService = ObjectFactory.GetService<ObsadexService>();

            while (Status != CommunicatorStatus.Terminated)
            {
                // The first pass skips the wait so pending records go out right after start. Later
                // passes sleep in 200 ms steps until tick reaches uploadTick; for example, 5000
                // takes 25 steps.
                while (!first && Status != CommunicatorStatus.Terminated && tick < uploadTick)
                {
                    Thread.Sleep(200);
                    tick += 200;
                }

                // The wait loop also exits on Terminated, so Status is checked again here to stop
                // before querying or uploading.
                if (Status == CommunicatorStatus.Terminated) break;
                tick = 0;
                first = false;
                List<HstParkEnterModel> enterList = null;

                try
                {
                    // Asks for un-uploaded entry records timed between one year ago and one day
                    // ahead. If this call throws, enterList stays null and this pass uploads
                    // nothing.
                    enterList = hstParkEnterService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库进场记录列表时出现错误。", ex);
                }
                try
                {
                    //有数据
                    if (enterList != null && enterList.Count > 0)
                    {
                        // Records are sent one at a time. If a record's image upload fails, no
                        // status is written for it, so the next query can return it again.
                        foreach (var enter in enterList)
                        {
                            // The image goes first because the entry request carries the id that
                            // the file upload returns.
                            var fileResult = obsadexService.UploadFile(enter.HZfile);
                            // The file result's Code is compared as the text "200", while the
                            // event response below uses an integer Code.
                            if (fileResult.Code == "200" && !string.IsNullOrEmpty(fileResult.Data[0].Id))
                            {
                                // InCount and OutCount are the current totals, read again for
                                // every record. NowNumber is the remaining count stored on the
                                // record, and DoTime is the record's ActTime text converted to a
                                // timestamp.
                                var req = new ObsadexParkIndataRequest
                                {
                                    InCount = hstParkEnterService.GetInCout(),
                                    OutCount = hstParkLeaveService.GetOutCount(),
                                    NowNumber = Convert.ToInt32(enter.TotRemainNum),
                                    PlateId = enter.CarNumber,
                                    DoTime = DateUtil.GetTimestamp(DateUtil.FromLongText(enter.ActTime)),
                                    PlateColor = GetPlateColor(enter.PlateColor),
                                    Gate = enter.ControllerNo,
                                    PlateImage = fileResult.Data[0].Id
                                };

                                var res = obsadexService.UploadParkIndata(req);
                                if (res.Code == 200)
                                {
                                    // Marking success lets later GetUnuploadListByTime calls leave
                                    // this record out.
                                    int resIn = hstParkEnterService.UpdateHstParkEnterSuccess(enter);
                                    WriteInfo(("车场服务器上报停车场动态入场信息数据成功：" + enter.CarNumber + ""));
                                }
                                else
                                {
                                    // A rejected record gets upload status 9 by its AutoId instead
                                    // of the success update.
                                    hstParkEnterService.UpdateUploadStatus(enter.AutoId, 9);
                                    WriteError("车场服务器上报停车场动态入场数据失败：code：" + res.Code + "Msg:" + res.Msg, null);
                                }
                            }
                            else
                            {
                                WriteError(string.Format("车场服务器上传车牌为【{0}】的图片失败!", enter.CarNumber), null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception inside the loop ends the current pass, and the records after it
                    // wait for the next pass.
                    WriteError("上报停车场动态入场发生异常", ex);
                }
            }
        }


        /// <summary>
        /// 批量发送车辆出场数据
        /// </summary>
        private void UploadCarOut()
        {
            // Uses the same pacing, query window and image-then-event order as UploadCarIn, but
            // for leave records.
            int uploadTick = ObsadexConfig.UploadParkdataInterval;
            int tick = 0;
            bool first = true;
            var hstParkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            var hstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            var obsadexService = ObjectFactory.GetService<ObsadexService>();

            while (Status != CommunicatorStatus.Terminated)
            {
                while (!first && Status != CommunicatorStatus.Terminated && tick < uploadTick)
                {
                    Thread.Sleep(200);
                    tick += 200;
                }

                if (Status == CommunicatorStatus.Terminated) break;
                tick = 0;
                first = false;
                List<HstParkLeaveModel> leaveList = null;

                try
                {
                    leaveList = hstParkLeaveService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库出场记录列表时出现错误。", ex);
                }

                try
                {
                    if (leaveList != null && leaveList.Count > 0)
                    {
                        foreach (var leave in leaveList)
                        {
                            var fileResult = obsadexService.UploadFile(leave.HZfile);
                            if (fileResult.Code == "200" && !string.IsNullOrEmpty(fileResult.Data[0].Id))
                            {
                                // Extends the entry request with parking length, payment source
                                // and amounts. DealAmount and PayAmount both come from PayMoney
                                // through Convert.ToInt32, so they are always equal. PayStatus is
                                // always 1, and PayTime reuses the record's ActTime.
                                var req = new ObsadexParkOutdataRequest
                                {
                                    InCount = hstParkEnterService.GetInCout(),
                                    OutCount = hstParkLeaveService.GetOutCount(),
                                    NowNumber = Convert.ToInt32(leave.TotRemainNum),
                                    PlateId = leave.CarNumber,
                                    DoTime = DateUtil.GetTimestamp(DateUtil.FromLongText(leave.ActTime)),
                                    PlateColor = GetPlateColor(leave.PlateColor),
                                    Gate = leave.ControllerNo,
                                    LengthTime = leave.ParkingTimeLength,
                                    PaySource = GetPaySource(leave.PaymenType),
                                    DealAmount = Convert.ToInt32((leave.PayMoney)),
                                    PayAmount = Convert.ToInt32((leave.PayMoney)),
                                    PayStatus = 1,
                                    PayTime = DateUtil.GetTimestamp(DateUtil.FromLongText(leave.ActTime)),
                                    PlateImage = fileResult.Data[0].Id
                                };

                                var res = obsadexService.UploadParkOutdata(req);
                                if (res.Code == 200)
                                {
                                    // On acceptance the leave record is marked uploaded. On
                                    // rejection, below, it gets status 9 the same way entry
                                    // records do.
                                    int resOut = hstParkLeaveService.UpdateHstParkLeaveSuccess(leave);
                                    WriteInfo(("车场服务器上报停车场动态出场信息数据成功：" + leave.CarNumber + ""));
                                }
                                else
                                {
                                    hstParkLeaveService.UpdateUploadStatus(leave.AutoId, 9);
                                    WriteError("车场服务器上报停车场动态出场数据失败：code：" + res.Code + "Msg:" + res.Msg, null);
                                }
                            }
                            else
                            {
                                WriteError(string.Format("车场服务器上传车牌为【{0}】的图片失败!", leave.CarNumber), null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("上报停车场动态出场发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 批量上传设备静态信息
        /// </summary>
        private void UploadBatchParkDevice()
        {
            int sleepTick = 0;
            bool first = true;
            string strFormatMessage = "车场服务器上报设备静态信息";
            var obsadexService = ObjectFactory.GetService<ObsadexService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            while (Status != CommunicatorStatus.Terminated)
            {
                // Uses the same gate as DockingProc: the first device report waits for day 01 at
                // 01:00, and later reports follow the hourly wait.
                while (first && DateTime.Now.ToString("dd HH:mm") != "01 01:00")
                {
                    Thread.Sleep(1100);
                }
                first = false;

                try
                {
                    // Builds three parallel arrays with one entry per channel, in channel order,
                    // so index i of PassOutType, IpcNumber and DevType all describe the same
                    // channel. DevType holds the same fixed text for every channel.
                    var controlls = controllerService.GetAllChannels();
                    var para = new ObsadexBatchParkDeviceRequest();
                    List<string> PassOutTypeList = new List<string>();
                    List<string> IpcNumberList = new List<string>();
                    List<string> DevTypeList = new List<string>();
                    foreach (var controll in controlls)
                    {
                        PassOutTypeList.Add(controll.FullName);
                        IpcNumberList.Add(controll.ControllerNo);
                        DevTypeList.Add("道闸");
                    }
                    para.PassOutType = PassOutTypeList.ToArray();
                    para.IpcNumber = IpcNumberList.ToArray();
                    para.DevType = DevTypeList.ToArray();

                    var res = obsadexService.UploadBatchParkDevice(para);
                    // As in DockingProc, any non-null result counts as success.
                    if (res != null)
                    {
                        Logger.GetRoot().Info(string.Format("上传设备静态信息成功"));
                        LogListView.Info(LogType.Success, string.Format("上传设备静态信息成功"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传设备静态信息失败"));
                        LogListView.Error(LogType.Success, string.Format("上传设备静态信息失败"));
                    }
                }
                catch (Exception ex)
                {
                    // A failure is retried after 2 seconds without the hourly wait.
                    WriteError(strFormatMessage + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTick = 0;
                while (Status != CommunicatorStatus.Terminated && sleepTick < 3600000)
                {
                    sleepTick += 1100;
                    Thread.Sleep(1100);
                }
            }
        }


        /// <summary>
        /// Writes the error to both the root logger and the list view. Without an exception, it
        /// prefixes the caller's method name and source line, read from the stack frame one level
        /// up, for example "(UploadCarIn:227)". The line shows 0 when no debug symbols are
        /// available. With an exception, it logs the inner exception if there is one, otherwise the
        /// exception itself.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            // A null message becomes empty, and a blank message with no exception logs nothing.
            if (string.IsNullOrWhiteSpace(str) && ex == null) return;

            if (ex == null)
            {
                var frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
                string strFormatMessage = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
                Logger.Log.Error(strFormatMessage + str);
                LogListView.Error(LogType.Etc, str);
            }
            else
            {
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.Etc, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Adds the same caller prefix as WriteError, but only in the root log; the list view gets
        /// the plain text. Blank messages are dropped.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return;

            var frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
            string strFormatMessage = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
            Logger.Log.Info(strFormatMessage + str);
            LogListView.Info(LogType.Success, str);
        }


        /// <summary>
        /// 转换支付类型
        /// </summary>
        /// <param name="PaymenType"></param>
        /// <returns></returns>
        private int GetPaySource(string PaymenType)
        {
            // Payment types not listed below return 0, the same value that "7" maps to.
            int PaySource = 0;
            switch (PaymenType)
            {
                case "2":
                    PaySource = 3;//支付宝
                    break;
                case "5":
                    PaySource = 1;//微信
                    break;
                case "7":
                    PaySource = 0;//现金
                    break;
                default:
                    break;
            }
            return PaySource;
        }
        private int GetPlateColor(string plateColor)
        {
            // Colours not listed, including a null string, return 0, the same code as the first
            // case.
            int _color = 0;
            switch (plateColor)
            {
                case "蓝":
                    _color = 0;
                    break;
                case "黄":
                    _color = 1;
                    break;
                case "绿":
                    _color = 2;
                    break;
                case "黄绿":
                    _color = 3;
                    break;
                case "黑":
                    _color = 4;
                    break;
                case "白":
                    _color = 5;
                    break;
                case "其他":
                    _color = 6;
                    break;
            }
            return _color;
        }
    }
}
