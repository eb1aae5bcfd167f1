/*
 * Pushes parking data from local services to LandedorService and applies instructions that arrive
 * as encrypted JSON files. StartProcess starts ten threads, one per upload loop, creates the
 * backup folder and starts a FileSystemWatcher on LandedorConfig.FileDirectory before the base
 * start runs. The worker loops register in RunningProcesses, read pending records, map them into
 * request lists and send them with a small fixed number of retries; several then mark the records
 * as uploaded. They repeat until the inherited Status becomes FlaggedShutdown. New files are
 * copied to a backup folder, decrypted with LandedorConfig.sKey and dispatched by their
 * two-character name prefix.
 */
using tordenia.os.Common;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Communicator;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Custom.Landedor;
using tordenia.os.Custom.Landedor.Message;
using tordenia.os.Custom.Landedor.Upload;
using tordenia.os.Pub.Upload;
using tordenia.os.Park.BlackList;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Card;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using tordenia.os.Park.DrivingLicenseInfo;
using tordenia.os.Park.Order;
using tordenia.os.Park.WhiteList;
using tordenia.os.Park.Area;
using tordenia.os.Pub;
using tordenia.os.Pub.MonDeviceStatus;
using tordenia.os.Pub.PCSet;
using tordenia.os.Util;
using Newtonsoft.Json;
using tordenia.os.Park.AbnormalData;
using tordenia.os.Util.CaCenter;
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.IO;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Every worker loop here polls the inherited Status field and leaves its loop once it reads
    /// FlaggedShutdown. It adds its own name to the inherited RunningProcesses on entry and removes
    /// it on a normal exit, so other code can see which loops are still alive. The file-watcher
    /// handlers are static and rely only on LandedorConfig, Config and ObjectFactory, not on
    /// instance state.
    /// </summary>
    public class ClientCommunicatorLandedor : ClientCommunicatorDefault
    {
        /// <summary>
        /// ip and port go straight to the base communicator; this class adds no connection state of
        /// its own.
        /// </summary>
        public ClientCommunicatorLandedor(string ip, int port) : base(ip, port) { }

        /// <summary>
        /// The override has an empty body, so a ServerResPackage delivered by the base class causes
        /// no action here.
        /// </summary>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        { }

        /// <summary>
        /// Launches the upload threads, prepares the backup directory, starts the file watcher and
        /// then calls the base start, in that order. Any exception along the way jumps to the
        /// catch, so later steps are skipped while threads already started keep running.
        /// </summary>
        protected override void StartProcess()
        {
            try
            {

                // One variable is reused for every thread, so no reference to a started thread is
                // kept after the next assignment; the threads are reached only through the shared
                // Status flag.
                Thread thr = null;

                Logger.GetRoot().Debug("系统数据准备中........");
                LogListView.Info(LogType.Local, "系统数据准备中........");

                Logger.GetRoot().Debug("系统数据准备完成");
                LogListView.Info(LogType.Local, "系统数据准备完成");

                // Background threads such as this one do not keep the process alive, so they can
                // be cut off at exit even if their loop has not yet seen FlaggedShutdown.
                thr = new Thread(new ThreadStart(UploadDriversLicence));//行驶证相关信息上传
                thr.IsBackground = true;
                thr.Priority = ThreadPriority.Normal;
                thr.Start();

                // Car information is only sent at one second of the day (18:00:00), so this thread
                // spends nearly all its time waiting.
                thr = new Thread(new ThreadStart(UploadCarInfo));//车辆相关信息上传
                thr.IsBackground = true;
                thr.Priority = ThreadPriority.AboveNormal;
                thr.Start();

                // Real-time space counts are sent on every pass, which makes this the most
                // frequent upload of the set.
                thr = new Thread(new ThreadStart(UploadRealtimeSurplusCar));//与车场剩余车位数上传接口
                thr.IsBackground = true;
                thr.Priority = ThreadPriority.AboveNormal;
                thr.Start();

                // From here through UploadSubscribe the five threads are foreground at Highest
                // priority: the process cannot end while any of these loops is still running, so
                // they must observe FlaggedShutdown for shutdown to finish.
                thr = new Thread(new ThreadStart(UploadCarNumberChageRecord));//车牌编辑上传记录(车牌识别)
                thr.IsBackground = false;
                thr.Priority = ThreadPriority.Highest;
                thr.Start();

                thr = new Thread(new ThreadStart(UploadCarInOrOut));//与车场上传车辆进出场记录
                thr.IsBackground = false;
                thr.Priority = ThreadPriority.Highest;
                thr.Start();

                thr = new Thread(new ThreadStart(UploadCarPayment));//车辆正常缴费接口
                thr.IsBackground = false;
                thr.Priority = ThreadPriority.Highest;
                thr.Start();

                thr = new Thread(new ThreadStart(UploadAnomalySwitchingOff));//异常开闸记录上传
                thr.IsBackground = false;
                thr.Priority = ThreadPriority.Highest;
                thr.Start();

                thr = new Thread(new ThreadStart(UploadSubscribe));//车辆预约通告
                thr.IsBackground = false;
                thr.Priority = ThreadPriority.Highest;
                thr.Start();

                // Stored-value deduction records go out as a background thread at normal priority.
                thr = new Thread(new ThreadStart(UploadCarConsume));//接口车辆消费记录
                thr.IsBackground = true;
                thr.Priority = ThreadPriority.Normal;
                thr.Start();

                // Lowest priority suits a loop that works only between 00:00 and 04:59 and idles
                // otherwise.
                thr = new Thread(new ThreadStart(UploadStatement));//对账单
                thr.IsBackground = true;
                thr.Priority = ThreadPriority.Lowest;
                thr.Start();

                //先检查，创建文件夹，防止  watcherstrat 因为找不到文件夹而导致异常
                InitDirectory();
           

                // The watcher is bound to FileDirectory and reports only .json names.
                // FileSystemWatcher rejects a path that does not exist when Path is set, and that
                // exception would land in the catch below and skip base.StartProcess.
                string path = LandedorConfig.FileDirectory;
                WatcherStrat(path, "*.json");

                // The base start runs only after all threads and the watcher are in place.
                base.StartProcess();
            }
            catch (Exception ex)
            {
                // Failures here are logged at Debug level only, with the message text and no stack
                // trace.
                Logger.GetRoot().Debug(ex.Message);
            }
        }

        /// <summary>
        /// Asks UploadService to remove duplicate upload records. A failure is logged and
        /// swallowed, so a caller cannot tell whether duplicates were removed.
        /// </summary>
        private void DeleteRepeatData()
        {
            try
            {
                UploadService upload = ObjectFactory.GetService<UploadService>();
                upload.DeleteRepeatData();
            }
            catch (Exception ex)
            {
                // Only the inner exception is handed to the logger; the outer exception's own
                // message does not appear in this log entry.
                Logger.GetRoot().Error("删除重复上传记录时出现错误", ex.InnerException);
                LogListView.Error(LogType.Local, "删除重复上传记录时出现错误");
            }
        }

        #region 车场业主信息上传	/ProvideData/RealtimeOwnerInfo
        /// <summary>
        /// Repeatedly requests the owner information for the configured merchant and parking lot
        /// until shutdown. A successful pass logs and starts the next request straight away, with
        /// no pause between passes.
        /// </summary>
        private void UploadOwnerInfo()
        {
            RunningProcesses.Add("UploadOwnerInfo");

            LandedorEncrypt encrypt = new LandedorEncrypt();
            LandedorService svc = ObjectFactory.GetService<LandedorService>();
            WSResult resp = null;
            // Num is declared outside the loop, so it counts failures across all passes rather
            // than per request.
            int Num = 0;
            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                try
                {
                    string phone = "13000000000";
                    // Each request carries the merchant ID, the current time converted by
                    // encrypt.CovertDatetimeToUnixTimeStamp, the parking ID and a fixed phone
                    // value.
                    resp = svc.UploadOwnerInfo(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, phone);
                }
                catch (Exception ex)
                {
                    // An exception is turned into status 1 so that it takes the same failure path
                    // as a request the service rejected.
                    resp = new WSResult(1, ex.Message);
                }
                if (resp != null && resp.Status == 0)
                {
                    Logger.GetRoot().Info(string.Format("获取业主信息成功。"));
                    LogListView.Info(LogType.Tornevex, string.Format("获取业主信息成功。"));
                }
                else if (resp != null && resp.Status != 0)//1000 其它参数错误
                {
                    Logger.GetRoot().Error(string.Format("获取业主信息失败：{0}", resp == null ? "" : resp.Msg));
                    // With PackageRetryNumber 3, failures one to three log a retry message and
                    // every later failure takes the else branch, which logs only the server
                    // message; Num is never reset, so a later success does not restart the count.
                    ++Num;
                    if (ServerConfig.PackageConfig.PackageRetryNumber > 0 && Num <= ServerConfig.PackageConfig.PackageRetryNumber)
                    {
                        //硬件设备连接线程重试等待时间
                        int retryCounter = 0;
                        // This is an if, not a loop: at most one 200 ms sleep happens per failure,
                        // and only when PackageRetryInterval is positive and shutdown has not been
                        // flagged.
                        if (ServerConfig.PackageConfig.PackageRetryInterval > 0 && ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryCounter && Status != CommunicatorStatus.FlaggedShutdown)
                        {
                            Thread.Sleep(200);
                            retryCounter = retryCounter + 200;
                        }
                        Logger.GetRoot().Error(string.Format("获取业主信息失败，重试中[{0}]......", Num));
                        LogListView.Error(LogType.Tornevex, string.Format("获取业主信息失败，重试中[{0}]......", Num));
                    }
                    else
                    {
                        // Past the retry limit only the service message is shown; the loop still
                        // continues and sends the next request.
                        LogListView.Error(LogType.Tornevex, string.Format("获取业主信息失败：{0}", resp == null ? "" : resp.Msg));
                    }
                }
            }
            Logger.GetRoot().Debug("退出线程UploadOwnerInfo");
            RunningProcesses.Remove("UploadOwnerInfo");
        }
        #endregion

        #region 图片信息上传接口	/ProvideData/UploadPhotograph
        /// <summary>
        /// Uploads one batch of pictures and returns the service packet. A null or empty list skips
        /// the call and returns null. A failed first send (Status false) leads to up to three more
        /// sends of the same list, 10 s apart, stopping at the first success; the last packet
        /// received is returned. Any exception yields a failed packet with code 2 carrying the
        /// exception message.
        /// </summary>
        private ResJsonPacket UploadPhotograph(List<PictureList> picUploadList)
        {
            LandedorEncrypt encrypt = new LandedorEncrypt();
            LandedorService svc = ObjectFactory.GetService<LandedorService>();
            CarService carSvc = ObjectFactory.GetService<CarService>();
            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            ResJsonPacket resp = null;


            try
            {
                // Only a non-empty list is sent; otherwise resp stays null, the retry block below
                // is skipped and null is returned.
                if (picUploadList != null && picUploadList.Count > 0)
                {
                    Logger.GetRoot().Info(string.Format("正在上传图片,总计:[{0}]条数据......", picUploadList.Count));
                    LogListView.Info(LogType.Tornevex, string.Format("正在上传图片,总计:[{0}]条数据......", picUploadList.Count));

                    resp = svc.UploadPhotograph(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, picUploadList);

                    LogListView.Info(LogType.Tornevex, string.Format("[{0}]条图片数据,完成上传,执行结果:{1},消息:{2}......", picUploadList.Count, resp.Status == true ? "成功" : "失败", resp == null ? "" : resp.Message));

                }
                // Status is a bool here, unlike the int Status of WSResult used by the other
                // uploads; false means the first send failed.
                if (resp != null && resp.Status == false)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        resp = svc.UploadPhotograph(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, picUploadList);

                        LogListView.Info(LogType.Tornevex, string.Format("[{0}]条图片数据上传失败,正在执行重试上传...第{1}次,执行结果:{2},消息:{3}......", picUploadList.Count, i, resp.Status == true ? "成功" : "失败", resp == null ? "" : resp.Message));

                        if (resp.Status)
                        {
                            break;
                        }

                        // The 10 s pause is skipped after a successful retry because the break
                        // comes first.
                        Thread.Sleep(10000);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception replaces whatever packet an earlier attempt returned, so a caller
                // sees code 2 rather than the earlier result.
                resp = new ResJsonPacket(false, 2, "图片上传错误:" + ex.Message);
            }
            return resp;

        }
        #endregion

        #region 车场相关信息上传	/ProvideData/UploadParkingLot
        /// <summary>
        /// Sends the parking-lot information once and returns; there is no loop. Num starts at 0
        /// and becomes 1 after the single failure, so the first branch is taken whenever
        /// PackageRetryNumber is at least 1, and that branch waits and logs without making a second
        /// request.
        /// </summary>
        private void UploadParkingLotInfo()
        {
            RunningProcesses.Add("UploadParkingLotInfo");
            LandedorEncrypt encrypt = new LandedorEncrypt();
            LandedorService svc = ObjectFactory.GetService<LandedorService>();
            WSResult resp = null;
            int Num = 0;
            if (Status == CommunicatorStatus.FlaggedShutdown)
            {
            }
            try
            {
                // The request carries the merchant ID, the current time converted by the encrypt
                // helper and the parking ID only.
                resp = svc.UploadParkingLotInfo(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId);
            }
            catch (Exception ex)
            {
                // A thrown exception is folded into status 1 so the failure logging below handles
                // it.
                resp = new WSResult(1, ex.Message);
            }
            if (resp != null && resp.Status == 0)
            {
                Logger.GetRoot().Info(string.Format("上传车场相关信息成功。"));
                LogListView.Info(LogType.Tornevex, string.Format("上传车场相关信息成功。"));
            }
            else if (resp != null && resp.Status != 0)//1000 其它参数错误
            {
                Logger.GetRoot().Error(string.Format("上传车场相关信息失败：{0}", resp == null ? "" : resp.Msg));
                ++Num;
                if (ServerConfig.PackageConfig.PackageRetryNumber > 0 && Num <= ServerConfig.PackageConfig.PackageRetryNumber)
                {
                    //硬件设备连接线程重试等待时间
                    int retryCounter = 0;
                    // At most one 200 ms sleep, under the same conditions as in UploadOwnerInfo.
                    if (ServerConfig.PackageConfig.PackageRetryInterval > 0 && ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryCounter && Status != CommunicatorStatus.FlaggedShutdown)
                    {
                        Thread.Sleep(200);
                        retryCounter = retryCounter + 200;
                    }
                    Logger.GetRoot().Error(string.Format("上传车场相关信息失败，重试中[{0}]......", Num));
                    LogListView.Error(LogType.Tornevex, string.Format("获取业主信息失败，重试中[{0}]......", Num));
                }
                else
                {
                    LogListView.Error(LogType.Tornevex, string.Format("上传车场相关信息失败：{0}", resp == null ? "" : resp.Msg));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLotInfo");
            RunningProcesses.Remove("UploadParkingLotInfo");
        }
        #endregion

        #region 上传行驶证信息	/ProvideData/UploadDriversLicence
        /// <summary>
        /// 上传行驶证信息
        /// </summary>
        private void UploadDriversLicence()
        {
            // Loop that uploads pending driving-licence records in one batch per pass and marks
            // them on success. A pass takes at least about 1.2 s, plus 60 s after every upload
            // call that returns without throwing, plus up to 30 s of retry sleeps.
            RunningProcesses.Add("UploadDriversLicence");

            LandedorEncrypt encrypt = new LandedorEncrypt();
            // hasProceed starts true so the first pass skips the wait; every later pass sets it
            // false and therefore waits.
            bool hasProceed = true;

            DrivingLicenseService drivingLicenseService = ObjectFactory.GetService<DrivingLicenseService>();
            // UploadRealtimeCarNumInterval is taken as seconds and turned into milliseconds, e.g.
            // 30 gives 30000; it only caps the wait below.
            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            int elapsedTime = 0;
            LandedorService svc = ObjectFactory.GetService<LandedorService>();
            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                // An if, not a loop: each pass after the first sleeps a single 200 ms step, and
                // none at all when timeout is zero or negative.
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                // Resetting here means elapsedTime is 0 at every check, so the cap of timeout only
                // matters when timeout is 200 ms or less.
                elapsedTime = 0;
                hasProceed = false;

                WSResult resp = null;

                // Num is reset every pass, so the first failure of a pass gives Num = 1 and the
                // retry branch depends only on PackageRetryNumber being positive.
                int Num = 0;

                List<DriversLicenseList> list = new List<DriversLicenseList>();

                //调用行驶证信息接口
                List<DrivingLicenseInfoModel> items = drivingLicenseService.GetDrivingLicenseInfo();

                // An empty or null result skips the batch and the pass ends with the 1 s sleep.
                if (items != null && items.Count > 0)
                {
                    Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传停车场行驶证信息....总计:[{1}条数据]", Config.ParkID, items.Count));
                    LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传停车场行驶证信息....总计:[{1}条数据]", Config.ParkID, items.Count));
                    try
                    {
                        foreach (DrivingLicenseInfoModel item in items)
                        {


                            DriversLicenseList data = new DriversLicenseList();
                            data.type = item.type;
                            data.name = item.name;
                            data.sex = item.sex;
                            data.carNo = item.carNo;
                            data.cardNo = item.cardNo;
                            data.address = item.address;
                            // The three dates are nullable; a record with an empty date throws
                            // InvalidOperationException on .Value, the catch turns it into status
                            // 1, the first send is skipped and the failure branch below runs.
                            data.issueTime = encrypt.CovertDatetimeToUnixTimeStamp(item.issueTime.Value);
                            data.expireStart = encrypt.CovertDatetimeToUnixTimeStamp(item.expireStart.Value);
                            data.expireEnd = encrypt.CovertDatetimeToUnixTimeStamp(item.expireEnd.Value);
                            data.agency = item.agency;
                            data.engineNo = item.engineNo;
                            data.mobilePhone = item.mobilePhone;
                            list.Add(data);
                        }

                        // The whole list goes out as one request with the merchant ID, the current
                        // time converted by the encrypt helper and the parking ID.
                        resp = svc.UploadDriversLicence(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                            LandedorConfig.parkingId, list);
                        Logger.GetRoot().Info(string.Format("上传行驶证结果:[{0}]...消息:[{1}]", resp.Status, resp.Msg));
                        LogListView.Info(LogType.Tornevex, string.Format("上传行驶证信息结果:....状态:{0}..消息:{1}", resp.Status, resp.Msg));
                        // The 60 s pause sits inside the try, so it follows only an upload call
                        // that returned without throwing.
                        Thread.Sleep(60000);
                    }
                    catch (Exception ex)
                    {
                        // Any exception from mapping or sending becomes status 1 and takes the
                        // failure branch.
                        resp = new WSResult(1, ex.Message);
                    }
                    // On success every fetched record's ID is passed to
                    // UpdateDrivingLicenseInfoUploadStatus, one call per record.
                    if (resp != null && resp.Status == 0)
                    {
                        foreach (DrivingLicenseInfoModel item in items)
                        {
                            var p = item;

                            drivingLicenseService.UpdateDrivingLicenseInfoUploadStatus(p.ID.ToString());
                        }
                        Logger.GetRoot().Info(string.Format("[{0}]条行驶证信息全部上传成功!....", items.Count));
                    }
                    else if (resp != null && resp.Status != 0)//1000 其它参数错误
                    {
                        Logger.GetRoot().Error(string.Format("上传行驶证信息失败：{0}", resp == null ? "" : resp.Msg));
                        ++Num;
                        // Retries run only when PackageRetryNumber is positive; with 0 or less the
                        // failure is logged once and the pass ends.
                        if (ServerConfig.PackageConfig.PackageRetryNumber > 0 && Num <= ServerConfig.PackageConfig.PackageRetryNumber)
                        {
                            //硬件设备连接线程重试等待时间
                            int retryCounter = 0;
                            // At most one 200 ms sleep before retrying, as in the other retry
                            // blocks.
                            if (ServerConfig.PackageConfig.PackageRetryInterval > 0 && ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryCounter && Status != CommunicatorStatus.FlaggedShutdown)
                            {
                                Thread.Sleep(200);
                                retryCounter = retryCounter + 200;
                            }
                            // Up to three more sends of the same list, 10 s apart; the records are
                            // marked only when one of them returns status 0.
                            for (int i = 0; i < 3; i++)
                            {
                                resp = svc.UploadDriversLicence(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                                LandedorConfig.parkingId, list);
                                // The attempt number shown is i + 1, so the log counts retries
                                // from 1 to 3.
                                Logger.GetRoot().Error(string.Format("上传行驶证信息失败，重试中.....第[{0}]次,执行结果:[{1}],消息:[{2}]", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                                LogListView.Error(LogType.Tornevex, string.Format("上传行驶证信息失败，重试中.....第[{0}]次,执行结果:[{1}],消息:[{2}]", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));

                                if (resp != null && resp.Status == 0)
                                {
                                    foreach (DrivingLicenseInfoModel item in items)
                                    {
                                        var p = item;
                                        drivingLicenseService.UpdateDrivingLicenseInfoUploadStatus(p.ID.ToString());
                                    }
                                    break;
                                }
                                Thread.Sleep(10000);
                            }
                        }
                        else
                        {
                            LogListView.Error(LogType.Tornevex, string.Format("上传行驶证信息失败：{0}", resp == null ? "" : resp.Msg));
                        }
                    }
                }
                // A 1 s pause ends each pass whether or not anything was uploaded.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadDriversLicence");
            RunningProcesses.Remove("UploadDriversLicence");
        }
        #endregion

        #region 车辆相关信息上传	/ProvideData/UploadPCarInfo
        /// <summary>
        /// 上传车辆信息
        /// </summary>
        private void UploadCarInfo()
        {
            // Loop that, once a day at 18:00:00, uploads all monthly and stored-value cards
            // returned by GetUploadCarUserInfoList in one request. If the first send and all three
            // retries fail, each plate is written to the Upload table under Park_CardInfo. Outside
            // that second a pass only waits.
            RunningProcesses.Add("UploadCarInfo");
            LandedorEncrypt encrypt = new LandedorEncrypt();
            bool hasProceed = true;

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            int elapsedTime = 0; 

            CardService cardService = ObjectFactory.GetService<CardService>();
            LandedorService svc = ObjectFactory.GetService<LandedorService>();
            DealService deal = ObjectFactory.GetService<DealService>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                elapsedTime = 0;
                hasProceed = false;

                WSResult resp = null;

                List<monthCarList> monthCarlist =null;
                List<depositCarList> depositCarList =null;
                var TimeDate = DateTime.Now.ToLongTimeString();
                // Each pass takes about 1.2 s (200 ms wait plus 1 s sleep), so the wall clock is
                // compared roughly every 1.2 s against the string ToLongTimeString produces for
                // the current culture.
                if (DateTime.Now.ToLongTimeString().Equals("18:00:00"))
                {

                    // Both card lists are fetched only inside the 18:00:00 pass, so the card
                    // service is queried once a day.
                    List<CardModel> monthCard = cardService.GetUploadCarUserInfoList(ParkCardType.Monthly);//月卡信息
                    List<CardModel> storedCard = cardService.GetUploadCarUserInfoList(ParkCardType.Recharge);//储值卡信息

                    #region 获取月卡车辆信息

                    try
                    {
                        // Each monthly card becomes one entry: plate, user number, room ID as
                        // property code, start and expiry dates through the encrypt helper, and
                        // MonthTariff as the month type.
                        if (monthCard != null && monthCard.Count > 0)
                        {
                            monthCarlist = new List<monthCarList>();
                            foreach (var item in monthCard)
                            {
                                var p = item;
                                monthCarList md = new monthCarList();
                                md.carNo = p.CarInfo.LicensePlate;
                                md.custCode = p.UserNo;
                                // RoomID is sent as text; a card whose CarInfo or UserInfo is null
                                // throws here and the catch turns that into status 1.
                                md.propertyCode = p.UserInfo.RoomID.ToString();
                                md.startTime = encrypt.CovertDatetimeToUnixTimeStamp(p.StartDate);
                                md.endTime = encrypt.CovertDatetimeToUnixTimeStamp(p.ExpiryDate);
                                md.monthTypeId = p.MonthTariff;
                                monthCarlist.Add(md);
                            }

                        }
                        // Stored-value cards are mapped after monthly ones; each becomes one
                        // depositCarList entry.
                        if (storedCard != null && storedCard.Count > 0)
                        {
                            depositCarList = new List<depositCarList>();
                            foreach (var item in storedCard)
                            {
                                var p = item;
                                depositCarList csd = new depositCarList();
                                csd.carNo = p.CarInfo.LicensePlate;
                                csd.custCode = p.UserNo;
                                csd.propertyCode = p.UserInfo.RoomID.ToString();
                                csd.depositTypeId = p.StoredLtdCarTypeID.ToString();
                                // The balance is read per card from DealService, so a large list
                                // means one balance query per stored-value card.
                                csd.balance = deal.GetRechargeBalanceByCardNo(p.CardNo);
                                // parentCarNo repeats the card's own plate.
                                csd.parentCarNo = p.CarInfo.LicensePlate;
                                depositCarList.Add(csd);
                            }

                        }
                        //先取总数，不管结果如何，防止从数据库中取数出错，导致count = 0
                        if (monthCard != null && monthCard.Count > 0 || storedCard != null && storedCard.Count > 0)
                        {
                            // The total adds both card list sizes; the list sent for an empty card
                            // group stays null.
                            var totalcount = monthCard.Count + storedCard.Count; ;
                            Logger.GetRoot().Info(string.Format("正在上传车辆信息......总计{0}条数据.", totalcount));
                            LogListView.Info(LogType.Tornevex, string.Format("正在上传车辆信息......总计{0}条数据.", totalcount));
                            // Monthly and stored-value entries travel together in a single
                            // request.
                            resp = svc.UploadCarInfo(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, monthCarlist, depositCarList);
                            LogListView.Info(LogType.Tornevex, 
                                string.Format("停车场编号:[parkId={0}],[{1}]条车辆信息数据完成上传,执行结果:{2},消息:{3}......",
                                Config.ParkID, totalcount, resp.Status, resp.Msg));

                        }


                      

                    }
                    catch (Exception ex)
                    {
                        // A failure while mapping or sending becomes status 1 and leads into the
                        // retry block.
                        resp = new WSResult(1, ex.Message);
                    }

                    if (resp != null && resp.Status == 0)
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场车辆信息成功。"));
                        LogListView.Info(LogType.Tornevex, string.Format("上传停车场车辆信息成功。"));
                    }
                    else if (resp != null && resp.Status != 0)//1000 其它参数错误
                    {
                        // Num counts retries that returned non-zero; a null reply counts neither
                        // as success nor failure, so Num can end below 3 without any success.
                        int Num = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            Logger.GetRoot().Info(string.Format("正在重试上传停车场车辆信息...第{0}次", i + 1));
                            LogListView.Info(LogType.Tornevex, string.Format("正在重试上传停车场车辆信息....第{0}次", i + 1));
                            // Retries resend the same two lists that were built before the first
                            // send.
                            resp = svc.UploadCarInfo(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, monthCarlist, depositCarList);
                            if (resp != null && resp.Status == 0)//如果第一次插入一部分，返回0失败，但是重复插入时，有的会报重复，返回1 也为失败
                            {
                                Logger.GetRoot().Info(string.Format("执行重试上传停车场车辆信息数据...第{0}次,上传成功!", i + 1));
                                LogListView.Info(LogType.Tornevex, string.Format("执行重试上传停车场车辆信息数据....第{0}次,上传成功!", i + 1));
                                break;
                            }
                            if (resp != null && resp.Status != 0)
                            {
                                Num = Num + 1;
                            }

                            Thread.Sleep(10000);
                        }

                        // Only three failed retries in a row queue the plates; a success at any
                        // retry breaks out with Num below 3.
                        if (Num == 3)
                        {

                            try
                            {
                                // Each plate is queued as one Upload row with PK carNo, table
                                // Park_CardInfo and Action 0; a fresh UploadService is requested
                                // for every row.
                                foreach (var item in monthCarlist)
                                {

                                    UploadService upload = ObjectFactory.GetService<UploadService>();
                                    UploadModel upMontd = new UploadModel();
                                    upMontd.Action = 0;
                                    upMontd.Customer = "TorneVex";
                                    upMontd.InDate = DateTime.Now;
                                    upMontd.PK = "carNo";
                                    upMontd.PKV = item.carNo.ToString();
                                    upMontd.TableName = "Park_CardInfo";
                                    upload.InsertUploadUserData(upMontd);
                                }

                                // Stored-value plates are queued the same way, under the same
                                // table name as monthly ones.
                                foreach (var item in depositCarList)
                                {
                                    UploadService upload = ObjectFactory.GetService<UploadService>();
                                    UploadModel upDepo = new UploadModel();
                                    upDepo.Action = 0;
                                    upDepo.Customer = "TorneVex";
                                    upDepo.InDate = DateTime.Now;
                                    upDepo.PK = "carNo";
                                    upDepo.PKV = item.carNo.ToString();
                                    upDepo.TableName = "Park_CardInfo";
                                    upload.InsertUploadUserData(upDepo);
                                }

                                Logger.GetRoot().Error(string.Format("上传停车场车辆信息重试三次,全部失败,数据已写入Upload表中等待后续手动上传..."));
                                LogListView.Error(LogType.Tornevex, string.Format("上传停车场车辆信息重试三次,全部失败,数据已写入Upload表中等待后续手动上传...."));
                            }
                            catch (Exception ex)
                            {
                                // An error while queuing is only logged; rows written before the
                                // error stay in the Upload table.
                                Logger.GetRoot().Error(string.Format("车辆信息上传失败三次搬迁至Upload表中出现错误:...{0}", ex.Message));
                            }

                        }
                    }

                    #endregion

                }

                // The 1 s pause also runs in passes outside 18:00:00, which sets the loop's pace.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadCarInfo");
            RunningProcesses.Remove("UploadCarInfo");
        }
        #endregion

        #region 脚本管理
        /// <summary>
        /// Creates the backup directory that OnCreated copies incoming files into when it does not
        /// exist yet; DirectoryInfo.Create also creates any missing parent folders.
        /// </summary>
        private void InitDirectory()
        {
            DirectoryInfo dir = new DirectoryInfo(LandedorConfig.FileDirectoryBackup);
            if (!dir.Exists)
            {
                dir.Create();
            }
            else
            {

            }
        }
        #endregion

        #region 上传停车场实时剩余车位数		/ProvideData/NotifySurplusCar
        /// <summary>
        /// 与车场剩余车位数上传接口
        /// </summary>
        private void UploadRealtimeSurplusCar()
        {
            // Loop that reports the total and available spaces plus a per-area list on every pass.
            // The two reads fail independently: a failed GetList leaves the area list null while
            // the totals are still sent, and a failed GetRealtimeSpaces skips the upload for that
            // pass.
            RunningProcesses.Add("UploadRealtimeSurplusCar");

            LandedorEncrypt encrypt = new LandedorEncrypt();
            bool hasProceed = true;

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            int elapsedTime = 0;

            AreaService areaService = ObjectFactory.GetService<AreaService>();

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                // Same single 200 ms wait per pass as the other loops, skipped on the first pass.
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                elapsedTime = 0;
                hasProceed = false;

                AreaParamsModel surplusStallModel = null;
                List<SurplusStallInfo> listSurplusStall = null;
                try
                {
                    // Total and Available of this model become the two counts sent below.
                    surplusStallModel = areaService.GetRealtimeSpaces();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取停车场实时剩余车位时出现错误。", ex);
                    LogListView.Error(LogType.Tornevex, "获取停车场实时剩余车位时出现错误。");
                }

                try
                {
                    // Read separately so a failure here does not stop the lot-wide figures from
                    // being reported.
                    listSurplusStall = areaService.GetList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取停车场区域实时剩余车位时出现错误。", ex);
                    LogListView.Error(LogType.Tornevex, "获取停车场区域实时剩余车位时出现错误。");
                }

                WSResult resp = null;
                // Without the lot-wide model nothing is sent and the pass only sleeps 2 s.
                if (surplusStallModel != null)
                {
                    Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传停车场实时剩余车位数[surplus={1}]......",
                        Config.ParkID, surplusStallModel.Available));
                    LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传停车场实时剩余车位数[surplus={1}]......",
                        Config.ParkID, surplusStallModel.Available));

                    try
                    {
                        // The request carries the merchant ID, the current time through the
                        // encrypt helper, the parking ID, the two counts and the area list.
                        resp = svc.UploadRealtimeSurplusCar(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                                  LandedorConfig.parkingId, surplusStallModel.Total, surplusStallModel.Available, listSurplusStall);
                    }
                    catch (Exception ex)
                    {
                        resp = new WSResult(1, ex.Message);
                    }
                    if (resp != null && resp.Status == 0)
                    {

                        LogListView.Info(LogType.Tornevex, string.Format("上传停车场实时剩余车位成功!...."));
                        // After a success the pass pauses 4 s more, so reports go out about every
                        // 6.2 s (200 ms, 4 s and 2 s, plus the call time).
                        Thread.Sleep(4000);
                    }
                    else if (resp != null && resp.Status != 0)//1000 其它参数错误
                    {
                        // Three more sends of the same figures, 10 s apart; the counts are not
                        // read again between retries, so a late retry reports figures up to 30 s
                        // old.
                        for (int i = 0; i < 3; i++)
                        {
                            resp = svc.UploadRealtimeSurplusCar(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                              LandedorConfig.parkingId, surplusStallModel.Total, surplusStallModel.Available, listSurplusStall);
                            Logger.GetRoot().Error(string.Format("上传停车场实时剩余车位失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                            LogListView.Error(LogType.Tornevex, string.Format("上传停车场实时剩余车位失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));


                            if (resp != null && resp.Status == 0)//如果第一次插入一部分，返回0失败，但是重复插入时，有的会报重复，返回1 也为失败
                            {
                                break;
                            }

                            Thread.Sleep(10000);
                        }
                    }

                }
                // Every pass ends with this 2 s pause, including passes where nothing was sent.
                Thread.Sleep(2000);
            }
            Logger.GetRoot().Debug("退出线程UploadRealtimeSurplusCar。");
            RunningProcesses.Remove("UploadRealtimeSurplusCar");
        }
        #endregion

        #region 车牌编辑(车牌识别)		/CarInOut/ModifyCarPlateRecord
        /// <summary>
        /// 上传车牌编辑记录(车牌识别)
        /// </summary>
        private void UploadCarNumberChageRecord()
        {
            // Loop that once a day at 13:00:00 sends plate-edit records: inbound ones from
            // GetModifyCarPlateRecordList(20) and outbound ones from GetPlateEditCarList, as two
            // separate requests with up to three retries each. Nothing is marked as uploaded, so
            // the same records can be sent again on a later day.
            RunningProcesses.Add("UploadCarNumberChageRecord");

            LandedorEncrypt encrypt = new LandedorEncrypt();
            bool hasProceed = true;

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            int elapsedTime = 0;

            CarService carService = ObjectFactory.GetService<CarService>();

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                elapsedTime = 0;
                hasProceed = false;

                WSResult resp = null;


                // The same string comparison against ToLongTimeString as in UploadCarInfo, here at
                // 13:00:00; a pass is roughly 1.2 s long.
                if (DateTime.Now.ToLongTimeString().Equals("13:00:00"))
                {
                    List<CarInModel> carIn = carService.GetModifyCarPlateRecordList(20);
                    List<CarOutModel> carOutList = carService.GetPlateEditCarList();

                    List<CarNoRecognitionRecordList> inList = new List<CarNoRecognitionRecordList>();
                    List<CarNoRecognitionRecordList> outList = new List<CarNoRecognitionRecordList>();
                    List<CarOutModel> carOutUpdateList = new List<CarOutModel>();

                    // Inbound and outbound batches are handled one after the other; a failing
                    // inbound batch with all its retries delays the outbound one by up to 30 s.
                    if (carIn != null && carIn.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传停车场车牌识别进场记录......", Config.ParkID));
                        LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传停车场车牌识别进场记录......", Config.ParkID));
                        try
                        {
                            foreach (CarInModel item in carIn)
                            {
                                var p = item;
                                CarNoRecognitionRecordList data = new CarNoRecognitionRecordList();
                                // Inbound entries take both cameraCarNo and carNo from
                                // LicensePlate; outbound entries below take cameraCarNo from
                                // HWPlate and carNo from LicensePlate.
                                data.cameraCarNo = p.LicensePlate;
                                data.carNo = p.LicensePlate;
                                // Every entry is sent with carNoEditType 2 and inoutType 0 for
                                // entry or 1 for exit.
                                data.carNoEditType = 2;
                                data.inoutType = 0;
                                data.inoutTime = encrypt.CovertDatetimeToUnixTimeStamp(item.InDate);
                                inList.Add(data);
                            };

                            resp = svc.UploadCarNumberChageRecord(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                LandedorConfig.parkingId, inList);

                            Logger.GetRoot().Info(string.Format("上传车牌识别修改进场记录{0}条...执行结果:{1},消息:{2}......",
                                carIn.Count,
                                resp.Status,
                                resp.Msg));

                            LogListView.Info(LogType.Tornevex, string.Format("上传车牌识别修改进场记录{0}条...执行结果:{1},消息:{2}......",
                               carIn.Count,
                               resp.Status,
                               resp.Msg));
                        }
                        catch (Exception ex)
                        {
                            // An exception while mapping or sending becomes status 1 so that the
                            // retry block below runs.
                            resp = new WSResult(1, ex.Message);
                        }

                        if (resp != null && resp.Status == 0)
                        {
                            Logger.GetRoot().Info(string.Format("上传停车场车牌识别进场记录成功!...."));

                            LogListView.Info(LogType.Tornevex, string.Format("上传车牌识别修改进场记录成功!...."));
                        }
                        else if (resp != null && resp.Status != 0)//1000 其它参数错误
                        {
                            // Up to three more sends of inList, 10 s apart, stopping at the first
                            // status 0.
                            for (int i = 0; i < 3; i++)
                            {
                               
                                    resp = svc.UploadCarNumberChageRecord(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                              LandedorConfig.parkingId, inList);
                                Logger.GetRoot().Error(string.Format("上传停车场车牌识别进场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                                LogListView.Error(LogType.Tornevex, string.Format("上传停车场车牌识别进场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));

                                if (resp != null && resp.Status == 0)
                                {
                                    break;
                                }

                                Thread.Sleep(10000);
                            }

                        }

                    }


                    if (carOutList != null && carOutList.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传停车场车牌识别出场记录......", Config.ParkID));
                        LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传停车场车牌识别出场记录......", Config.ParkID));
                        try
                        {
                            foreach (CarOutModel p in carOutList)
                            {
                                CarNoRecognitionRecordList data = new CarNoRecognitionRecordList();
                                // HWPlate and LicensePlate are sent side by side, so the server
                                // receives both plate values of one exit record.
                                data.cameraCarNo = p.HWPlate;
                                data.carNo = p.LicensePlate;
                                data.carNoEditType = 2;
                                data.inoutType = 1;
                                data.inoutTime = encrypt.CovertDatetimeToUnixTimeStamp(p.OutDate);
                                outList.Add(data);
                            }

                            resp = svc.UploadCarNumberChageRecord(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                LandedorConfig.parkingId, outList);

                            Logger.GetRoot().Info(string.Format("上传停车场车牌识别出场记录{0}...执行结果:{1},消息:{2}......",
                                carOutList.Count,
                                resp.Status,
                                resp.Msg));

                            LogListView.Info(LogType.Tornevex, string.Format("上传停车场车牌识别出场记录{0}...执行结果:{1},消息:{2}......",
                                carOutList.Count,
                                resp.Status,
                                resp.Msg));
                        }
                        catch (Exception ex)
                        {
                            // As for inbound records, a failure becomes status 1 and triggers the
                            // retries.
                            resp = new WSResult(1, ex.Message);
                        }

                        if (resp != null && resp.Status == 0)
                        {
                            Logger.GetRoot().Info(string.Format("上传停车场出场车牌识别记录成功!...总计{0}条数据", carOutList.Count));

                            LogListView.Info(LogType.Tornevex, string.Format("上传停车场出场车牌识别记录成功!...总计{0}条数据", carOutList.Count));
                        }
                        else if (resp != null && resp.Status != 0)//1000 其它参数错误
                        {
                            // Up to three more sends of outList, 10 s apart, stopping at the first
                            // status 0.
                            for (int i = 0; i < 3; i++)
                            {
                                resp = svc.UploadCarNumberChageRecord(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                             LandedorConfig.parkingId, outList);
                                Logger.GetRoot().Error(string.Format("上传停车场车牌识别出场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                                LogListView.Error(LogType.Tornevex, string.Format("上传停车场车牌识别出场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));

                                if (resp != null && resp.Status == 0)
                                {
                                    break;
                                }

                                Thread.Sleep(10000);
                            }


                        }

                      
                    }
                }
                // The 1 s sleep runs every pass, whether or not it was the 13:00:00 pass.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadCarNumberChageRecord");
            RunningProcesses.Remove("UploadCarNumberChageRecord");
        }
        #endregion

        #region 车辆进出场记录	/CarInOut/CarInOutRecord
        /// <summary>
        /// 与车场上传车辆进出场记录
        /// </summary>
        private void UploadCarInOrOut()
        {
            // Loop that uploads pending entry and exit records from GetPrevCarIn and GetPrevCarOut
            // as two separate requests, marking records by plate and time when the first send of
            // that batch returns 0.
            RunningProcesses.Add("UploadCarInOrOut");

            LandedorEncrypt encrypt = new LandedorEncrypt();
            bool hasProceed = true;

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            int elapsedTime = 0;
            CarService carService = ObjectFactory.GetService<CarService>();
            CardService cardService = ObjectFactory.GetService<CardService>();

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                elapsedTime = 0;
                hasProceed = false;

                WSResult resp = null;

                List<CarInOutRecordList> inList = new List<CarInOutRecordList>();
                List<CarInOutRecordList> outList = new List<CarInOutRecordList>();

                // Both lists are fetched at the start of each pass; records that arrive while this
                // pass uploads are picked up in the next one.
                List<CarInModel> carInList = carService.GetPrevCarIn();
                List<CarOutModel> carOutList = carService.GetPrevCarOut();


                if (carInList != null || carOutList != null)
                {
                    if (carInList.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传车辆入场记录...总计{1}条数据.", Config.ParkID, carInList.Count));
                        LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传车辆入场记录...总计{1}条数据.", Config.ParkID, carInList.Count));
                        try
                        {
                            foreach (CarInModel p in carInList)
                            {
                                CarInOutRecordList inData = new CarInOutRecordList();
                                inData.carNo = p.LicensePlate;
                                inData.carType = p.CarType;
                                // kinds comes from the card's ParkCardTypeID through
                                // GetCarKindsType; a plate without a card maps 0 to kinds 0.
                                // GetCard runs twice for a card that exists.
                                inData.kinds = GetCarKindsType(cardService.GetCard(p.CardNo) == null ? 0 : cardService.GetCard(p.CardNo).ParkCardTypeID);
                                inData.recordType = 0;
                                // The entry time is converted by the encrypt helper, with
                                // recordType 0 marking an entry.
                                inData.time = encrypt.CovertDatetimeToUnixTimeStamp(p.InDate);
                                inList.Add(inData);
                            }

                            // Entry uploads pass "0" and 1 as the extra arguments; exit uploads
                            // below pass "1" and 2.
                            resp = svc.UploadCarInOrOut(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                               LandedorConfig.parkingId, "0", inList, 1); //上传车辆记录       0：入场记录

                            Logger.GetRoot().Info(string.Format("上传车辆入场记录...执行结果:{0},消息:{1}......",
                              resp.Status,
                              resp.Msg));

                            LogListView.Info(LogType.Tornevex, string.Format("上传车辆入场记录...执行结果:{0},消息:{1}......",
                                resp.Status,
                                resp.Msg));
                            // An 8 s pause follows an entry upload that did not throw; an
                            // exception gives a 5 s pause instead.
                            Thread.Sleep(8000);
                        }
                        catch (Exception ex)
                        {
                            resp = new WSResult(1, ex.Message);
                            Thread.Sleep(5000);
                        }

                        if (resp != null && resp.Status == 0)
                        {

                            foreach (CarInModel item in carInList)
                            {
                                // Each record is marked by plate plus its entry time formatted as
                                // yyyy-MM-dd HH:mm:ss, so a 9:05:07 entry is matched by a string
                                // ending in 09:05:07.
                                carService.UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            }

                            Logger.GetRoot().Info(string.Format("上传车辆入场记录成功....总计{0}条数据.", carInList.Count));

                            LogListView.Info(LogType.Tornevex, string.Format("上传车辆入场记录成功....总计{0}条数据.", carInList.Count));
                        }
                        else if (resp != null && resp.Status != 0)
                        {
                            // Up to three more sends of the same entries, 8 s apart; a retry that
                            // succeeds does not run the marking above.
                            for (int i = 0; i < 3; i++)
                            {

                                resp = svc.UploadCarInOrOut(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                               LandedorConfig.parkingId, "0", inList, 1);

                                Logger.GetRoot().Error(string.Format("上传车辆入场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                                LogListView.Error(LogType.Tornevex, string.Format("上传车辆入场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                                if (resp != null && resp.Status == 0)
                                {

                                    break;
                                }

                                Thread.Sleep(8000);
                            }

                        }
                    }
                    // The exit batch follows the entry batch in the same pass, after any entry
                    // retries.
                    if (carOutList.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在上传车辆出场记录...总计{0}条数据.", carOutList.Count));
                        LogListView.Info(LogType.Tornevex, string.Format("正在上传车辆出场记录...总计{0}条数据.", carOutList.Count));
                        try
                        {
                            foreach (CarOutModel p in carOutList)
                            {
                                CarInOutRecordList outData = new CarInOutRecordList();
                                outData.carNo = p.LicensePlate;
                                // kinds is derived for exits in the same way as for entries, from
                                // the card type of the record's card number.
                                outData.kinds = GetCarKindsType(cardService.GetCard(p.CardNo) == null ? 0 : cardService.GetCard(p.CardNo).ParkCardTypeID);
                                outData.carType = p.CarType;
                                outData.recordType = 1;
                                outData.time = encrypt.CovertDatetimeToUnixTimeStamp(p.OutDate);
                                outList.Add(outData);
                            }

                            // Exit records are sent with "1" and 2, the counterparts of the entry
                            // arguments.
                            resp = svc.UploadCarInOrOut(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                LandedorConfig.parkingId, "1", outList, 2);

                            Logger.GetRoot().Info(string.Format("上传车辆出场记录...执行结果:{0},消息:{1}......",
                                resp.Status,
                                resp.Msg));

                            LogListView.Info(LogType.Tornevex, string.Format("上传车辆出场记录...执行结果:{0},消息:{1}......",
                                resp.Status,
                                resp.Msg));
                            // A successful exit upload pauses 4 s; an exception pauses 5 s.
                            Thread.Sleep(4000);
                        }
                        catch (Exception ex)
                        {
                            resp = new WSResult(1, ex.Message);
                            Thread.Sleep(5000);
                        }

                        if (resp != null && resp.Status == 0)
                        {
                            foreach (CarOutModel item in carOutList)
                            {
                                // Exit records are marked by plate plus exit time in the same
                                // yyyy-MM-dd HH:mm:ss form.
                                carService.UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));

                            }

                            Logger.GetRoot().Info(string.Format("上传车辆出场记录成功..总计{0}条数据.", carOutList.Count));

                            LogListView.Info(LogType.Tornevex, string.Format("上传车辆出场记录成功..总计{0}条数据.", carOutList.Count));

                        }
                        else if (resp != null && resp.Status != 0)//1000 其它参数错误
                        {
                            // Up to three more sends of the same exits, 10 s apart.
                            for (int i = 0; i < 3; i++)
                            {
                                resp = svc.UploadCarInOrOut(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                    LandedorConfig.parkingId, "1", outList, 2);

                                Logger.GetRoot().Error(string.Format("上传车辆出场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                                LogListView.Error(LogType.Tornevex, string.Format("上传车辆出场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));

                                if (resp != null && resp.Status == 0)
                                {

                                    break;
                                }

                                Thread.Sleep(10000);
                            }

                        }
                    }
                }
                // A 1 s pause closes each pass.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadCarInOrOut");
            RunningProcesses.Remove("UploadCarInOrOut");
        }
        /// <summary>
        /// Maps a card type ID to the kinds code sent with entry and exit records: 20 gives 6, 26
        /// gives 5, and every other value, including 0 for a plate without a card, gives 0.
        /// </summary>
        private int GetCarKindsType(int type)
        {
            int result = 0;
            switch (type)
            {
                case 20://储值卡
                    result = 6;
                    break;
                case 26://月卡
                    result = 5;
                    break;

            }
            return result;
        }

        #endregion

        #region 车辆缴费			/Payment/payListMessage
        /// <summary>
        /// 车辆正常缴费接口
        /// </summary>
        private void UploadCarPayment()
        {
            // Loop that gathers pending payment records from two DealService sources, sends them
            // as one batch and, when the first send returns 0, marks every record of both sources
            // by AutoId. No wait precedes a pass; passes are spaced by the 1 s sleep and any retry
            // sleeps.
            RunningProcesses.Add("UploadCarPayment");

            LandedorEncrypt encrypt = new LandedorEncrypt();

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            DealService dealService = ObjectFactory.GetService<DealService>();

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }

                // uploadDataCount only feeds the log; the request itself is built from list.
                int uploadDataCount = 0;

                WSResult resp = null;

                try
                {
                    List<CarPaymentRecordList> list = new List<CarPaymentRecordList>();

                    // First source of pending payments; its records are added to the same list as
                    // the second source.
                    IList<InChargeCenterModel> inChargeCenterWaitList = dealService.GetUploadInChargeCenterRecord();
                    if (inChargeCenterWaitList != null && inChargeCenterWaitList.Count > 0)
                    {
                        uploadDataCount = uploadDataCount + inChargeCenterWaitList.Count;

                        for (int i = 0; i < inChargeCenterWaitList.Count; i++)
                        {
                            InChargeCenterModel item = inChargeCenterWaitList[i];

                            CarPaymentRecordList data = new CarPaymentRecordList();

                            data.carNo = item.CardNo;
                            // Charge and Amount are turned into whole numbers by Convert.ToInt32
                            // and then multiplied by 100, e.g. a charge of 15 becomes 1500.
                            data.fullFee = Convert.ToInt32(item.Charge) * 100;
                            data.payFee = Convert.ToInt32(item.Amount) * 100;
                            // PayType is nullable; an empty value throws on .Value, the outer
                            // catch absorbs it and nothing is sent in that pass.
                            data.payType = ConvertPayType(item.PayType.Value);
                            data.payTime = encrypt.CovertDatetimeToUnixTimeStamp(item.ChargeDateTime);
                            // Every record is reported with payReason 0.
                            data.payReason = 0;//缴费原因 (0-正常缴费)

                            list.Add(data);
                        }

                    }

                    // Second source of pending payments, mapped the same way and appended after
                    // the first.
                    IList<InOutChargeCenterModel> inOutChargeCenterWaitList = dealService.GetUploadInOutChargeCenterRecord();
                    if (inOutChargeCenterWaitList != null && inOutChargeCenterWaitList.Count > 0)
                    {
                        uploadDataCount = uploadDataCount + inOutChargeCenterWaitList.Count;

                        for (int i = 0; i < inOutChargeCenterWaitList.Count; i++)
                        {
                            InOutChargeCenterModel item = inOutChargeCenterWaitList[i];

                            CarPaymentRecordList data = new CarPaymentRecordList();

                            data.carNo = item.CardNo;
                            data.fullFee = Convert.ToInt32(item.Charge) * 100;
                            data.payFee = Convert.ToInt32(item.Amount) * 100;
                            data.payType = ConvertPayType(item.PayType.Value);
                            data.payTime = encrypt.CovertDatetimeToUnixTimeStamp(item.ChargeDateTime);
                            data.payReason = 0;//缴费原因 (0-正常缴费)

                            list.Add(data);
                        }

                    }

                    // With nothing pending resp stays null, so neither the success branch nor the
                    // retry branch runs.
                    if (list != null && list.Count > 0)
                    {
                        resp = svc.UploadCarPayment(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                              LandedorConfig.parkingId, list);

                        Logger.GetRoot().Info(string.Format("上传车辆缴费记录...执行结果:{0},消息:{1}......",
                            resp.Status,
                            resp.Msg));

                        LogListView.Error(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],[{1}]条车辆缴费记录数据完成上传,执行结果:{2},消息:{3}......",
                            Config.ParkID,
                            uploadDataCount,
                            resp.Status,
                            resp.Msg));
                    }


                    // Marking runs only after a first send returned status 0; each record's AutoId
                    // is passed to its source's update method.
                    if (resp != null && resp.Status == 0)
                    {
                        foreach (var item in inChargeCenterWaitList)
                        {
                            dealService.UpdateUploadInChargeCenterRecord(item.AutoId.ToString());
                        }

                        foreach (var item in inOutChargeCenterWaitList)
                        {
                            dealService.UpdateUploadInOutChargeCenterRecord(item.AutoId.ToString());
                        }

                        Logger.GetRoot().Info(string.Format("车辆缴费记录全部上传成功,已更新待上传车辆缴费记录上传状态!......"));

                    }
                    else if (resp != null && resp.Status != 0)
                    {
                        // Up to three more sends of the combined list, 10 s apart, stopping at the
                        // first status 0.
                        for (int i = 0; i < 3; i++)
                        {
                            resp = svc.UploadCarPayment(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                   LandedorConfig.parkingId, list);

                            Logger.GetRoot().Error(string.Format("上传停车场车辆缴费记录数据失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                i + 1,
                                resp.Status == 0 ? "成功" : "失败",
                                resp == null ? "" : resp.Msg));

                            LogListView.Error(LogType.Tornevex, string.Format("上传停车场车辆缴费记录数据失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                i + 1,
                                resp.Status == 0 ? "成功" : "失败",
                                resp == null ? "" : resp.Msg));

                            if (resp != null && resp.Status == 0)
                            {
                                break;
                            }

                            Thread.Sleep(10000);
                        }


                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the pass quietly; the failure is not logged.
                    resp = new WSResult(1, ex.Message);
                }

                // The 1 s sleep is outside the try, so it also follows a pass that threw.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadCarPayment");
            RunningProcesses.Remove("UploadCarPayment");
        }
        #endregion

        #region 异常开闸记录上传	/Payment/abNormalOpenGateRecord
        /// <summary>
        /// 异常开闸记录上传
        /// </summary>
        private void UploadAnomalySwitchingOff()
        {
            // Loop that uploads abnormal gate openings returned by
            // GetTenSecondAbnormalOpenGateList. There is no initial wait and no catch; a pass
            // without records is just the 1 s sleep, and a pass with records pauses 10 s more
            // after the upload finally succeeds.
            RunningProcesses.Add("UploadAnomalySwitchingOff");

            LandedorEncrypt encrypt = new LandedorEncrypt();

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            AbnormalDataService abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {

                // The list is read again at the start of every pass.
                List<AbnormalDataModel> abnormalDataList = abnormalDataService.GetTenSecondAbnormalOpenGateList();

                if (abnormalDataList != null && abnormalDataList.Count > 0)
                {
                    Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传异常开闸记录:[{1}]条数据......",
                        Config.ParkID, abnormalDataList.Count));

                    LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传异常开闸记录:[{1}]条数据......",
                        Config.ParkID, abnormalDataList.Count));

                    List<AbNormalOpenGateList> list = new List<AbNormalOpenGateList>();

                    foreach (AbnormalDataModel item in abnormalDataList)
                    {
                        AbNormalOpenGateList data = new AbNormalOpenGateList();
                        // Every record carries the same fixed carNo and kinds 0, with exReason 9;
                        // only the time, station, lane and direction differ between records.
                        data.carNo = "00000000";
                        data.expOpenTime = encrypt.CovertDatetimeToUnixTimeStamp(item.OccurDateTime);
                        data.exReason = 9; //其他
                        data.kinds = 0;
                        // Station and lane come from WorkStationNo and ControlAddr, both sent as
                        // text.
                        data.stationId = item.WorkStationNo.ToString();
                        data.laneId = item.ControlAddr.ToString();
                        // Direction comes from the Remark text: containing 进口 gives inoutType 0,
                        // containing 出口 gives 1, and a null Remark or one with neither keeps the
                        // default value.
                        if (item.Remark != null && item.Remark.Contains("进口"))//设备4
                        {
                            data.inoutType = 0;
                        }
                        else if (item.Remark != null && item.Remark.Contains("出口"))//设备6
                        {
                            data.inoutType = 1;
                        }

                        list.Add(data);
                    }

                    WSResult resp = null;

                    // abnormalDataList is known to be non-empty at this point, so this block runs
                    // for every batch that reaches here.
                    if (abnormalDataList.Count > 0)
                    {
                        resp = new WSResult();
                        resp.Status = 1;

                        // The first send replaces the placeholder result set just above.
                        resp = svc.UploadAnomalySwitchingOff(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                               LandedorConfig.parkingId, list);

                        Logger.GetRoot().Info(string.Format("上传异常开闸记录{0}条...执行结果:{1},消息:{2}......",
                           abnormalDataList.Count, resp.Status, resp.Msg));

                        LogListView.Info(LogType.Tornevex, string.Format("上传异常开闸记录{0}条,执行结果:{1},消息:{2}......",
                          abnormalDataList.Count, resp.Status, resp.Msg));

                        // This retries every 3 seconds with no limit until the service returns 0
                        // or shutdown is flagged. An exception ends the thread, since there is no
                        // catch.
                        while (resp.Status != 0 && Status != CommunicatorStatus.FlaggedShutdown)
                        {
                            resp = svc.UploadAnomalySwitchingOff(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                   LandedorConfig.parkingId, list);

                            Logger.GetRoot().Info(string.Format("正在重试上传异常开闸记录{0}条...执行结果:{1},消息:{2}......",
                                   abnormalDataList.Count, resp.Status, resp.Msg));

                            LogListView.Info(LogType.Tornevex, string.Format("正在重试上传异常开闸记录{0}条,执行结果:{1},消息:{2}......",
                                abnormalDataList.Count, resp.Status, resp.Msg));

                            Thread.Sleep(3000);
                        }

                        // After the batch is finally accepted, the pass waits 10 s before reading
                        // new records.
                        Thread.Sleep(10000);
                    }
                }

                // One-second pause between passes.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadAnomalySwitchingOff");
            RunningProcesses.Remove("UploadAnomalySwitchingOff");
        }
        #endregion

        #region 车辆预约通告	/Subscribe/notice
        /// <summary>
        /// 车辆预约通告
        /// </summary>
        private void UploadSubscribe()
        {
            // Loop that reads booked plates each pass and sends them as BookingOrderList entries
            // with only carNo set. Nothing is marked afterwards, so a plate is sent on every pass
            // for as long as GetBookingCarNo returns it.
            RunningProcesses.Add("UploadSubscribe");

            LandedorEncrypt encrypt = new LandedorEncrypt();

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            bool hasProceed = true;

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;
            int elapsedTime = 0;

            BookingInOutDao bookingInOutDao = ObjectFactory.GetDao<BookingInOutDao>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                elapsedTime = 0;
                hasProceed = false;

                WSResult resp = null;

                // The DAO is used directly here rather than a service.
                List<String> items = bookingInOutDao.GetBookingCarNo();

                if (items != null && items.Count > 0)
                {
                    List<BookingOrderList> list = new List<BookingOrderList>();

                    Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传预约车辆到访通知:[{1}]条数据......",
                        Config.ParkID, items.Count));

                    LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传预约车辆到访通知:[{1}]条数据......",
                        Config.ParkID, items.Count));

                    try
                    {
                        // Only the plate is filled in for each entry; no other booking fields are
                        // sent.
                        foreach (String item in items)
                        {
                            BookingOrderList data = new BookingOrderList();



                            data.carNo = item;
                            list.Add(data);
                        }

                        resp = svc.UploadSubscribe(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                        LandedorConfig.parkingId, list);

                        Logger.GetRoot().Info(string.Format("上传预约车辆到访通知记录...执行结果:{0},消息:{1}......",
                       resp.Status, resp.Msg));

                        LogListView.Info(LogType.Tornevex, string.Format("上传预约车辆到访通知数据,执行结果:{0},消息:{1}......",
                      resp.Status, resp.Msg));
                    }
                    catch (Exception ex)
                    {
                        // An exception while building or sending becomes status 1 and leads to the
                        // retries.
                        resp = new WSResult(1, ex.Message);
                    }

                    if (resp != null && resp.Status == 0)
                    {
                        Logger.GetRoot().Info(string.Format("上传预约车辆到访通知成功!...."));

                        LogListView.Info(LogType.Tornevex, string.Format("上传预约车辆到访通知成功!....."));
                    }
                    else if (resp != null && resp.Status != 0)//1000 其它参数错误
                    {
                        // Up to three more sends of the same list, 10 s apart, stopping at the
                        // first status 0.
                        for (int i = 0; i < 3; i++)
                        {
                            resp = svc.UploadSubscribe(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                                LandedorConfig.parkingId, list);
                            Logger.GetRoot().Error(string.Format("上传预约车辆到访通知失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));
                            LogListView.Error(LogType.Tornevex, string.Format("上传预约车辆到访通知失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i + 1, resp.Status == 0 ? "成功" : "失败", resp == null ? "" : resp.Msg));

                            if (resp != null && resp.Status == 0)
                            {
                                break;
                            }

                            Thread.Sleep(10000);
                        }

                    }

                }
                // One-second pause closes the pass.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadSubscribe");
            RunningProcesses.Remove("UploadSubscribe");
        }
        #endregion

        #region 上传接口车辆消费记录		/Payment/storedConsumeList
        private void UploadCarConsume()
        {
            // Loop that uploads stored-value deductions from LandedorService.GetUploadRechargeData
            // and, after a successful first send, marks each by ID through
            // UpdateUploadRechargeData. A pass starts with 200 ms and ends with 1 s; an exception
            // skips the 1 s.
            RunningProcesses.Add("UploadCarConsume");

            LandedorEncrypt encrypt = new LandedorEncrypt();

            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                // The 200 ms sleep comes before the shutdown check, so shutdown is seen at most
                // 200 ms late here.
                Thread.Sleep(200);
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }

                WSResult resp = null;

                try
                {
                    if (svc != null)
                    {
                        // The records to send and the marking both go through LandedorService
                        // itself.
                        List<RechargeModel> items = svc.GetUploadRechargeData();

                        if (items != null && items.Count > 0)
                        {
                            List<StoredConsumeRecordList> list = new List<StoredConsumeRecordList>();

                            Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传储值卡扣费记录,总计:[{1}]条数据......",
                                Config.ParkID, items.Count));

                            LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传储值卡扣费记录,总计:[{1}]条数据............",
                                Config.ParkID, items.Count));

                            for (int i = 0; i < items.Count; i++)
                            {
                                RechargeModel item = items[i];

                                StoredConsumeRecordList data = new StoredConsumeRecordList();

                                data.carNo = item.CardNo;
                                // ActualMoney is made whole by Convert.ToInt32 and multiplied by
                                // 100, e.g. 8 becomes 800.
                                data.deductFee = Convert.ToInt32(item.ActualMoney) * 100;
                                // The deduction time comes from BuildDateTime through the encrypt
                                // helper.
                                data.deductTime = encrypt.CovertDatetimeToUnixTimeStamp(item.BuildDateTime);

                                list.Add(data);
                            }

                            resp = svc.UploadCarConsume(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, list);

                            Logger.GetRoot().Info(string.Format("上传储值卡扣费记录...执行结果:{0},消息:{1}......",
                            resp.Status, resp.Msg));

                            LogListView.Error(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],储值卡扣费记录总计:[{1}]条数据完成上传,执行结果:{2},消息:{3}......",
                          Config.ParkID, items.Count, resp.Status, resp.Msg));

                            // The first send returning 0 marks every record; each ID is passed as
                            // text.
                            if (resp != null && resp.Status == 0)
                            {
                                foreach (var item in items)
                                {
                                    svc.UpdateUploadRechargeData(item.ID.ToString());
                                }

                                LogListView.Info(LogType.Tornevex, string.Format("成功更新[{0}]条储值卡扣费记录成功上传状态............", items.Count));

                            }
                            else if (resp != null && resp.Status != 0)//1000 其它参数错误
                            {
                                // Up to three more sends of the same list, 10 s apart; a
                                // successful retry does not run the marking above.
                                for (int i = 0; i < 3; i++)
                                {
                                    resp = svc.UploadCarConsume(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now),
                          LandedorConfig.parkingId, list);

                                    Logger.GetRoot().Error(string.Format("上传储值卡扣费记录成功失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                 i + 1, resp.Status == 0, resp == null ? "" : resp.Msg));

                                    LogListView.Error(LogType.Tornevex, string.Format("上传储值卡扣费记录成功失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                        i + 1, resp.Status, resp == null ? "" : resp.Msg));

                                    if (resp != null && resp.Status == 0)
                                    {
                                        break;
                                    }

                                    Thread.Sleep(10000);
                                }

                            }
                        }
                    }

                    // The 1 s pause sits inside the try, so an exception skips it and the next
                    // pass begins after only the 200 ms wait.
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // The exception is absorbed without logging.
                    resp = new WSResult(1, ex.Message);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadCarConsume");
            RunningProcesses.Remove("UploadCarConsume");
        }
        #endregion

        #region 车辆消费记录			/CarInOut/FeeMessage
        private void UploadCarTempPark()
        {
            // Registers and removes its RunningProcesses entry with no work in between.
            RunningProcesses.Add("UploadCarTempPark");

            Logger.GetRoot().Debug("退出线程UploadCarTempPark");
            RunningProcesses.Remove("UploadCarTempPark");
        }
        #endregion

        #region 对账单上传车场信息		/Payment/StatementOfAccountList
        /// <summary>
        /// 对账单上传
        /// </summary>
        private void UploadStatement()
        {
            // Loop that, during hours 0 to 4, uploads charge records from both DealService sources
            // at most once per calendar day. uploadFlg becomes 1 after a successful send and goes
            // back to 0 when Day changes. After three failed retries the record keys are queued in
            // the Upload table.
            RunningProcesses.Add("UploadStatement");


            LandedorEncrypt encrypt = new LandedorEncrypt();
            LandedorService svc = ObjectFactory.GetService<LandedorService>();

            DealService dealService = ObjectFactory.GetService<DealService>();

            int timeout = LandedorConfig.UploadRealtimeCarNumInterval * 1000;

            // uploadDay starts as today and uploadFlg as 0, so the first window after start-up
            // uploads. Started at 02:00 on day 5, it sends at once, sets uploadFlg to 1 on success
            // and then idles until day 6 resets the flag.
            int uploadFlg = 0;
            int uploadDay = DateTime.Now.Day;

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                int uploadDataCount = 0;

                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }

                WSResult resp = null;

                try
                {
                    // Hours 0 to 4 inclusive cover 00:00:00 to 04:59:59; outside that window a
                    // pass only sleeps 1 s.
                    if (DateTime.Now.Hour >= 0 && DateTime.Now.Hour <= 4)
                    {
                        // While the flag is 0 this block runs on every pass, so an empty result or
                        // a failed upload leads to another attempt about a second after the
                        // previous pass ends, as long as the window lasts.
                        if (DateTime.Now.Day != uploadDay || uploadFlg == 0)
                        {
                            // A new day number resets the flag before uploading, so the new day's
                            // records are sent once.
                            if (DateTime.Now.Day != uploadDay)
                            {
                                uploadDay = DateTime.Now.Day;
                                uploadFlg = 0;
                            }

                            List<StatementOfAccountList> list = new List<StatementOfAccountList>();

                            //提取前一天过期操作的中心缴费记录
                            IList<InChargeCenterModel> inChargeCenterWaitList = dealService.GetInChargeCenterBeforeDayRecord();

                            // Records from the first source are counted and mapped like the
                            // payment upload: fees made whole and scaled by 100, payReason 0.
                            if (inChargeCenterWaitList != null && inChargeCenterWaitList.Count > 0)
                            {
                                uploadDataCount = uploadDataCount + inChargeCenterWaitList.Count;

                                for (int i = 0; i < inChargeCenterWaitList.Count; i++)
                                {
                                    InChargeCenterModel item = inChargeCenterWaitList[i];

                                    StatementOfAccountList data = new StatementOfAccountList();

                                    data.carNo = item.CardNo;
                                    data.fullFee = Convert.ToInt32(item.Charge) * 100;
                                    data.payFee = Convert.ToInt32(item.Amount) * 100;
                                    data.payType = ConvertPayType(item.PayType.Value);
                                    data.payTime = encrypt.CovertDatetimeToUnixTimeStamp(item.ChargeDateTime);
                                    data.payReason = 0;//缴费原因 (0-正常缴费)

                                    list.Add(data);
                                }

                            }

                            //提取前一天过期操作的中心缴费记录
                            IList<InOutChargeCenterModel> inOutChargeCenterWaitList = dealService.GetInOutChargeCenterBeforDayRecord();

                            // The second source is appended after the first in the same list.
                            if (inOutChargeCenterWaitList != null && inOutChargeCenterWaitList.Count > 0)
                            {
                                uploadDataCount = uploadDataCount + inOutChargeCenterWaitList.Count;

                                for (int i = 0; i < inOutChargeCenterWaitList.Count; i++)
                                {
                                    InOutChargeCenterModel item = inOutChargeCenterWaitList[i];

                                    StatementOfAccountList data = new StatementOfAccountList();

                                    data.carNo = item.CardNo;
                                    data.fullFee = Convert.ToInt32(item.Charge) * 100;
                                    data.payFee = Convert.ToInt32(item.Amount) * 100;
                                    data.payType = ConvertPayType(item.PayType.Value);
                                    data.payTime = encrypt.CovertDatetimeToUnixTimeStamp(item.ChargeDateTime);
                                    data.payReason = 0;//缴费原因 (0-正常缴费)

                                    list.Add(data);
                                }

                            }

                            // With no records resp stays null; no retry or queuing follows and the
                            // flag stays 0.
                            if (list != null && list.Count > 0)
                            {
                                Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传对账单,总计:[{1}]条数据......",
                                    Config.ParkID, uploadDataCount));

                                LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在上传对账单,总计:[{1}]条数据......",
                                    Config.ParkID, uploadDataCount));

                                resp = svc.UploadStatement(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, list);

                                Logger.GetRoot().Info(string.Format("上传对账单记录执行结果:{0},消息:{1}......",
                                  resp.Status,
                                  resp.Msg));

                                LogListView.Info(LogType.Tornevex, string.Format("[{0}]条对账单数据完成上传,执行结果:{1},消息:{2}......",
                                    uploadDataCount,
                                    resp.Status,
                                    resp.Msg));

                                // Only a first send returning 0 sets the flag; a failure leaves it
                                // 0 for the retries below.
                                if (resp != null && resp.Status == 0)
                                {
                                    uploadFlg = 1;
                                }
                            }

                            // Runs only when the first send returned a non-zero status.
                            if (resp != null && resp.Status != 0)
                            {
                                int failedRetries = 0;

                                // Up to three more sends, 10 s apart; a success sets the flag and
                                // breaks out.
                                for (int i = 0; i < 3; i++)
                                {
                                    Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在重试上传对账单,总计:[{1}]条数据......第{2}次",
                                    Config.ParkID, uploadDataCount, i + 1));

                                    LogListView.Info(LogType.Tornevex, string.Format("停车场编号:[parkId={0}],正在重试上传对账单,总计:[{1}]条数据.....第{2}次",
                                    Config.ParkID, uploadDataCount, i + 1));

                                    resp = svc.UploadStatement(LandedorConfig.mchId, encrypt.CovertDatetimeToUnixTimeStamp(DateTime.Now), LandedorConfig.parkingId, list);

                                    if (resp != null && resp.Status == 0)
                                    {
                                        uploadFlg = 1;
                                        Logger.GetRoot().Info(string.Format("执行重试上传对账单,总计:[{0}]条数据......第{1}次,重试上传成功!",
                                      uploadDataCount, i + 1));

                                        LogListView.Info(LogType.Tornevex, string.Format("执行重试上传对账单,总计:[{0}]条数据.....第{1}次,重试上传成功!",
                                      uploadDataCount, i + 1));
                                        break;
                                    }

                                    if (resp != null && resp.Status != 0)
                                    {
                                        failedRetries = failedRetries + 1;
                                    }

                                    Thread.Sleep(10000);
                                }

                                // failedRetries reaches 3 only when every retry returned non-zero;
                                // a null reply counts neither way.
                                if (failedRetries == 3)
                                {
                                    try
                                    {
                                        foreach (var item in inChargeCenterWaitList)
                                        {
                                            //将需要搬迁的数据写入Upload待处理表
                                            UploadService upload = ObjectFactory.GetService<UploadService>();
                                            UploadModel upMontd = new UploadModel();
                                            upMontd.Action = 0;
                                            upMontd.Customer = "TorneVex";
                                            upMontd.InDate = DateTime.Now;
                                            upMontd.PK = "AutoId";
                                            upMontd.PKV = item.AutoId.ToString();
                                            // Each record is queued with PK AutoId and its AutoId
                                            // as PKV, under Park_InChargeCenter or
                                            // Park_InOutChargeCenter; uploadFlg stays 0, so the
                                            // next pass in the window tries the upload again.
                                            upMontd.TableName = "Park_InChargeCenter";
                                            upload.InsertUploadUserData(upMontd);
                                        }

                                        foreach (var item in inOutChargeCenterWaitList)
                                        {
                                            UploadService upload = ObjectFactory.GetService<UploadService>();
                                            UploadModel upDepo = new UploadModel();
                                            upDepo.Action = 0;
                                            upDepo.Customer = "TorneVex";
                                            upDepo.InDate = DateTime.Now;
                                            upDepo.PK = "AutoId";
                                            upDepo.PKV = item.AutoId.ToString();
                                            upDepo.TableName = "Park_InOutChargeCenter";
                                            upload.InsertUploadUserData(upDepo);
                                        }

                                        Logger.GetRoot().Error(string.Format("重试上传对账单三次全部失败,总计:[{0}]条数据......已将数据写入Upload表中,请手动上传!",
                                            uploadDataCount));

                                        LogListView.Error(LogType.Tornevex, string.Format("重试上传对账单三次全部失败,总计:[{0}]条数据.....已将数据写入Upload表中,请手动上传!",
                                            uploadDataCount));
                                    }
                                    catch (Exception ex)
                                    {
                                        // An error while queuing is only logged; rows already
                                        // written stay.
                                        Logger.GetRoot().Error(string.Format("对账单上传失败三次搬迁至Upload表中出现错误:...{0}", ex.Message));
                                    }

                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is absorbed without logging, and the flag is left as it was.
                    resp = new WSResult(1, ex.Message);
                }

                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadStatement");
            RunningProcesses.Remove("UploadStatement");
        }

        /// <summary>
        /// Maps a local pay type to the upload code: 2→0, 3→1, 4→3, 5→4, 6→3, 7→2, 8→8 and 10→10;
        /// any other value falls back to 10. Types 4 and 6 share the result 3.
        /// </summary>
        private int ConvertPayType(int payType)
        {
            int result = 10;

            switch (payType)
            {
                case 2://现金
                    result = 0;
                    break;
                case 3://银行卡
                    result = 1;
                    break;
                case 4://扫码
                    result = 3;
                    break;
                case 5://支付宝
                    result = 4;
                    break;
                case 6://微信
                    result = 3;
                    break;
                case 7://upp
                    result = 2;
                    break;
                case 8://zgb
                    result = 8;
                    break;
                case 10://其他
                    result = 10;
                    break;

            }
            return result;
        }

        #endregion

        #region 检查电脑状态是否更新		/RestSurplusCar
        /// <summary>
        /// 定期更新电脑在线状态
        /// </summary>
        private void CheckPCStatusUpdate()
        {
            // Loop that finds PCs whose status has not been updated and writes status 0 for each
            // through MonDeviceStatusService. Unlike the other loops hasProceed starts false, so
            // even the first pass waits 200 ms. Exceptions are logged and the loop carries on.
            RunningProcesses.Add("CheckPCStatusUpdate");

            bool hasProceed = false;
            // CheckPCStatusUpdateInterval counts minutes: 5 gives 5 × 60 × 1000 = 300000 ms.
            int timeout = Config.CheckPCStatusUpdateInterval * 60 * 1000;
            int elapsedTime = 0;

            PCSetService dev = ObjectFactory.GetService<PCSetService>();

            MonDeviceStatusService svc = ObjectFactory.GetService<MonDeviceStatusService>();

            while (Status != CommunicatorStatus.FlaggedShutdown)
            {
                // A single 200 ms step per pass, then the query runs again; there is no other
                // sleep in this loop.
                if (!hasProceed && Status != CommunicatorStatus.FlaggedShutdown && elapsedTime < timeout)
                {
                    Thread.Sleep(200);
                    elapsedTime = elapsedTime + 200;
                }
                if (Status == CommunicatorStatus.FlaggedShutdown)
                {
                    break;
                }
                elapsedTime = 0;
                hasProceed = false;

                try
                {
                    // The cut-off lies ahead of the clock by twice the interval, e.g. 300000 ms
                    // puts it 10 minutes ahead; the same value is written as the status time.
                    DateTime now = DateTime.Now.AddMilliseconds(timeout * 2);
                    IList<PCSetModel> uncheckList = dev.GetUnupdatedStatusPCSet(now);
                    if (uncheckList != null && uncheckList.Count > 0)
                    {
                        Logger.GetRoot().Info("正在更新电脑状态【" + uncheckList.Count + "】。");
                        LogListView.Info(LogType.Tornevex, "正在更新电脑状态【" + uncheckList.Count + "】。");
                        foreach (PCSetModel item in uncheckList)
                        {
                            // The device key is the numeric PC value, an underscore and the PC
                            // number; status 0 is written for each PC that is out of date.
                            svc.FixMonDeviceStatus((MonDeviceType.PC.ToString("D")) + "_" + item.PCNo, item.HostName, 0, now);
                        }
                        Logger.GetRoot().Info("更新电脑状态【" + uncheckList.Count + "】完成。");
                        LogListView.Info(LogType.Tornevex, "更新电脑状态【" + uncheckList.Count + "】完成。");
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("检查电脑状态更新时出现错误。", ex);
                    LogListView.Error(LogType.Tornevex, "检查电脑状态更新时出现错误。");
                }
            }
            Logger.GetRoot().Debug("退出线程CheckPCStatusUpdate。");
            RunningProcesses.Remove("CheckPCStatusUpdate");
        }
        #endregion

        #region 心跳接口			/HeartBeat/defend
        /// <summary>
        /// Empty body; calling it does nothing.
        /// </summary>
        private void HeartBeat()
        {

        }
        #endregion
        #region 		创建一个监控目录
        /// <summary>
        /// 创建一个监控目录
        /// </summary>
        /// <param name="path">监控目录</param>
        /// <param name="filter">监控目标</param>
        private static void WatcherStrat(string path, string filter)
        {

            //创建watcher实例

            FileSystemWatcher watcher = new FileSystemWatcher();

            //监控路径

            watcher.Path = path;

            //监控内容

            watcher.Filter = filter;

            //添加事件

            watcher.Changed += new FileSystemEventHandler(OnProcess);

            // Created, Changed and Deleted share OnProcess, which routes by ChangeType; renames go
            // to OnRenamed.
            watcher.Created += new FileSystemEventHandler(OnProcess);

            watcher.Deleted += new FileSystemEventHandler(OnProcess);

            watcher.Renamed += new RenamedEventHandler(OnRenamed);

            //开启监控

            watcher.EnableRaisingEvents = true;

            // EnableRaisingEvents is set earlier, so this filter and the subdirectory setting are
            // applied to a watcher that is already running.
            watcher.NotifyFilter = NotifyFilters.FileName
               | NotifyFilters.DirectoryName
               | NotifyFilters.Attributes
               | NotifyFilters.Size
               | NotifyFilters.LastWrite
               | NotifyFilters.LastAccess
               | NotifyFilters.CreationTime
               | NotifyFilters.Security;

            // With subdirectories included, e.Name can hold a relative path such as sub\1_x.json;
            // OnCreated strips it back to the file name.
            watcher.IncludeSubdirectories = true;

        }
        /// <summary>
        /// Renames do not arrive here since they have their own handler; any other ChangeType is
        /// ignored.
        /// </summary>
        private static void OnProcess(object source, FileSystemEventArgs e)
        {
            if (e.ChangeType == WatcherChangeTypes.Created)
            {
                OnCreated(source, e);
            }
            else if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                OnChanged(source, e);
            }
            else if (e.ChangeType == WatcherChangeTypes.Deleted)
            {
                OnDeleted(source, e);
            }
        }

        /// <summary>
        /// 文件新建事件处理逻辑
        /// </summary>
        private static void OnCreated(object source, FileSystemEventArgs e)
        {
            // Handles one new file: copies it to the backup folder, reads and decrypts the
            // original, then dispatches on the first two characters of the file name. Prefixes
            // other than 1_ to 7_ match no case and nothing is done. All parsing sits in one try,
            // so an error stops the rest of that file and is logged with its name.
            LandedorEncrypt encrypt = new LandedorEncrypt();
            // Prints the change type, full path and name to the console.
            Console.WriteLine("文件新建事件处理逻辑 {0}  {1}  {2}", e.ChangeType, e.FullPath, e.Name);
            string watchedPath = e.FullPath;
            // The backup name is FileDirectoryBackup concatenated with the bare file name, so
            // FileDirectoryBackup must end with a path separator; e.g. sub\1_a.json gives
            // FileDirectoryBackup + 1_a.json.
            string backupPath = LandedorConfig.FileDirectoryBackup + Path.GetFileNameWithoutExtension(e.Name) + Path.GetExtension(e.Name);
            // MoveFile only copies, so the original stays at watchedPath and is the file read
            // below.
            ClientCommunicatorLandedor.MoveFile(watchedPath, backupPath);
            string filename = Path.GetFileName(backupPath);
            string tempfilename = filename;
            // The prefix selects the handler, e.g. 4_renew.json gives 4_.
            filename = filename.Trim().Substring(0, 2);
            string str = string.Empty;
            // A file that has already disappeared leaves str empty.
            if (File.Exists(watchedPath))
            {
                using (StreamReader reader = new StreamReader(watchedPath, Encoding.UTF8))
                {
                    str = reader.ReadToEnd();
                }
            }
            // Decryption uses LandedorConfig.sKey; an empty result deletes the backup copy and
            // logs it, while the original file stays in the watched folder.
            str = encrypt.Decrypt(str, LandedorConfig.sKey);//转译json字符串
            if (string.IsNullOrEmpty(str))
            {
                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                    Logger.GetRoot().Info(string.Format(backupPath + "报文为空或不存在!"));
                }
            }
            else
            {
                try
                {
                    switch (filename)//文件名去除 前两位 判断,后续可以扩充
                    {
                        case "1_":

                            {//预约车辆通知
                                // Booking notice: each reserveList entry becomes a new
                                // BookingOrderModel with a fresh GUID order number, Type 1 and
                                // Status 1, starting now and stored through BookingOrderDao.
                                RootObject model = JsonConvert.DeserializeObject<RootObject>(str);
                                if (model != null)
                                {
                                    if (model.reserveList.Count > 0)
                                    {
                                        Logger.GetRoot().Info("读取到预约新增记录报文数据内容:......{0}" + str);
                                        foreach (var item in model.reserveList)
                                        {
                                            BookingOrderModel bom = new BookingOrderModel();
                                            bom.OrderNo = Guid.NewGuid().ToString();
                                            bom.Credential = item.carNo;
                                            bom.Type = 1;
                                            bom.Status = 1;
                                            bom.StartTime = DateTime.Now;
                                            bom.CDateTime = DateTime.Now;
                                            bom.ApplyPerson = item.visitor;
                                            bom.ApplyCausation = item.visitTypeId + "";
                                            // The end time is passed to encrypt.GetTime as text,
                                            // the same conversion every incoming time in this
                                            // handler uses.
                                            bom.EndTime = encrypt.GetTime(item.endTime.ToString());
                                            BookingOrderDao booking = ObjectFactory.GetDao<BookingOrderDao>();
                                            long n = booking.AddBookingOrder(bom);
                                            if (n.ToString() != null && n.ToString() != "")
                                            {
                                                Logger.GetRoot().Info("预约停车记录新增成功!");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Info("预约停车记录新增失败!");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logger.GetRoot().Info("预约停车记录报文内容为空");
                                    }
                                }
                                break;
                            }
                        case "2_":
                            {//黑白名单
                                // Black and white list changes: type 0 adds an entry, type 1
                                // deletes by plate, and any other type changes nothing although
                                // the deletion message is still logged.
                                BlackWhiteList model = JsonConvert.DeserializeObject<BlackWhiteList>(str);
                                if (model.blackCarList.Count > 0 || model.whiteCarList.Count > 0)
                                {
                                    Logger.GetRoot().Info("读取到黑白名单报文数据内容:......{0}" + str);
                                    BlackListDao black = ObjectFactory.GetDao<BlackListDao>();
                                    WhiteListDao white = ObjectFactory.GetDao<WhiteListDao>();
                                    // One BlackListModel and one WhiteListModel are reused for
                                    // every item, so each add overwrites every mapped field of the
                                    // item before it.
                                    BlackListModel bodel = new BlackListModel();
                                    WhiteListModel wodel = new WhiteListModel();
                                    int n = 0;
                                    int num = 0;
                                    if (model.blackCarList.Count > 0)//黑名单
                                    {
                                        foreach (var item in model.blackCarList)
                                        {
                                            if (item.type == 0)
                                            {
                                                bodel.carNo = item.carNo;
                                                bodel.custCode = item.custCode;
                                                bodel.propertyCode = item.propertyCode;
                                                bodel.blackDescription = item.blackDescription;
                                                bodel.isAllowEnter = item.isAllowEnter;
                                                bodel.carType = item.carType;
                                                bodel.carNoColor = item.carNoColor;
                                                bodel.carColor = item.carColor;
                                                bodel.carMaker = item.carMaker;
                                                bodel.carMakerType = item.carMakerType;
                                                bodel.certificateId = item.certificateId;
                                                n = black.AddBlackList(bodel);
                                                Logger.GetRoot().Info("黑名单新增成功!");
                                            }
                                            else
                                            {
                                                if (item.type == 1)
                                                {
                                                    //黑名单删除
                                                    bodel.carNo = item.carNo;
                                                    // Deletion uses only the plate, passed to
                                                    // DeleteBlackList.
                                                    n = black.DeleteBlackList(bodel.carNo);
                                                }
                                                Logger.GetRoot().Info("黑名单删除成功!");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logger.GetRoot().Info("黑名单报文内容为空!");
                                    }

                                    if (model.whiteCarList.Count > 0)//白名单
                                    {
                                        foreach (var item in model.whiteCarList)
                                        {
                                            if (item.type == 0)
                                            {
                                                wodel.carNo = item.carNo;
                                                wodel.whiteDescription = item.whiteDescription;
                                                wodel.visitor = item.visitor;
                                                wodel.visitTypeId = item.visitTypeId;
                                                wodel.startTime = item.startTime;
                                                wodel.endTime = item.endTime;
                                                wodel.isFree = item.isFree;
                                                wodel.carType = item.carType;
                                                wodel.carNoColor = item.carNoColor;
                                                wodel.carColor = item.carColor;
                                                wodel.carMaker = item.carMaker;
                                                wodel.carMakerType = item.carMakerType;
                                                wodel.certificateId = item.certificateId;

                                                num = white.AddWhiteList(wodel);
                                                Logger.GetRoot().Info("白名单新增成功!");
                                            }
                                            else
                                            {
                                                if (item.type == 1)
                                                {//白名单删除
                                                    wodel.carNo = item.carNo;
                                                    // White-list deletion likewise uses only the plate.
                                                    num = white.DeleteWhiteList(wodel.carNo);
                                                }
                                                Logger.GetRoot().Info("白名单删除成功!");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logger.GetRoot().Info("白名单报文为空!");
                                    }
                                }
                                else
                                {
                                    Logger.GetRoot().Info("白名单报文内容为空!");
                                }
                                break;
                            }
                        case "3_":
                            {//车辆锁定状态通知
                                // Lock notices: lockStatus 0 or 1 is applied only when a card is
                                // found for the plate and that card's CardNo is empty; any other
                                // lockStatus is written to LockCarDao without the card check.
                                carLockStatus model = JsonConvert.DeserializeObject<carLockStatus>(str);
                                LockCarModel lockCar = new LockCarModel();
                                LockCarDao lc = ObjectFactory.GetDao<LockCarDao>();
                                if (model != null)
                                {

                                    if (model.lockList != null && model.lockList.Count > 0)
                                    {
                                        Logger.GetRoot().Info("读取到车辆锁定状态通知报文数据内容:......{0}" + str);
                                        foreach (var item in model.lockList)
                                        {
                                            lockCar.LicensePlate = item.carNo;
                                            lockCar.Status = item.lockStatus;

                                            if (item.lockStatus == 1 || item.lockStatus == 0)
                                            {
                                                //查询卡片表中没有卡号(月卡,储值卡),才允许执行锁定和解锁
                                                var card = ObjectFactory.GetService<CardService>();
                                                // The plate is looked up with IDType.LicensePlate;
                                                // no card at all means no lock change.
                                                var cardInfo = card.GetCardByID(lockCar.LicensePlate, IDType.LicensePlate);

                                                if (cardInfo != null && string.IsNullOrEmpty(cardInfo.CardNo))
                                                {
                                                    lc.UpdateLockCarStatus(lockCar.LicensePlate, lockCar.Status);
                                                    Logger.GetRoot().Info("车辆锁定/解锁状态通知成功!");
                                                }
                                                else
                                                {
                                                    Logger.GetRoot().Info("使用传入车牌:[" + lockCar.LicensePlate + "]查询到对应卡号信息不存在，不执行任何操作!");
                                                }
                                            }
                                            else
                                            {
                                                lc.UpdateLockCarStatus(lockCar.LicensePlate, lockCar.Status);
                                                Logger.GetRoot().Info("车辆锁定/解锁状态通知成功!");
                                            }
                                        }
                                    }
                                }

                                break;
                            }
                        case "4_":
                            {//月租续费/储值变更
                                // Renewals and balance changes: monthly entries apply only to a
                                // plate whose card is Monthly, deposit entries only to a plate
                                // whose card is Recharge.
                                MonthlyAndStoredCard model = JsonConvert.DeserializeObject<MonthlyAndStoredCard>(str);
                                Logger.GetRoot().Info("读取到月租续费/储值变更报文数据内容:......{0}" + str);
                                // bo and recharge are reused across entries, each entry
                                // overwriting every field set below.
                                MonthlyPaymentModel bo = new MonthlyPaymentModel();
                                RechargeModel recharge = new RechargeModel();
                                var card = ObjectFactory.GetService<CardService>();
                                var deal = ObjectFactory.GetService<DealService>();
                                //月租续费变更
                                if (model.monthList != null && model.monthList.Count > 0)
                                {
                                    foreach (var item in model.monthList)
                                    {
                                        var monGetNo = card.GetCardByID(item.carNo, IDType.LicensePlate);
                                        if (monGetNo != null && monGetNo.ParkCardTypeID == (int)ParkCardType.Monthly)
                                        {
                                            bo.CardNo = monGetNo.CardNo;
                                            // Incoming fees are in hundredths and are divided by
                                            // 100, e.g. payFee 1550 becomes 15.50.
                                            bo.Receivable = Convert.ToDecimal(item.payFee) / 100;
                                            bo.PaymentType = item.payType;
                                            bo.PayMonth = (decimal)item.monthCount;
                                            bo.ChargeType = "10";
                                            bo.PayDateTime = encrypt.GetTime(item.payTime.ToString());
                                            bo.PreExpiry = Convert.ToDateTime(encrypt.GetTime(item.startTime.ToString()));
                                            bo.CurExpiry = Convert.ToDateTime(encrypt.GetTime(item.endTime.ToString()));
                                            // Int32.Parse throws on a non-numeric invoice before
                                            // the charge is stored; the outer catch then ends
                                            // handling of this file, so later entries are skipped.
                                            bo.Invoice = Int32.Parse(item.invoice);
                                            deal.AddMonthlyCharge(bo);
                                            // After the charge row is added, the card's expiry is
                                            // moved to the entry's endTime, and the result is
                                            // logged either way.
                                            var isA = card.UpdateParkCardInfo(Convert.ToDateTime(encrypt.GetTime(item.endTime.ToString())), monGetNo.CardNo);
                                            if (isA)
                                            {
                                                Logger.GetRoot().Info("更新停车场月卡续费日期成功!");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Error("更新停车场月卡续费日期失败!");
                                            }
                                            Logger.GetRoot().Info("月租续费变更成功!");
                                        }
                                        else
                                        {
                                            Logger.GetRoot().Info("使用传入车牌:[" + item.carNo + "]查询不到月卡信息,月租续费变更失败!不存在月卡信息");
                                        }
                                    }
                                }
                                //储值变更
                                if (model.depositList != null && model.depositList.Count > 0)
                                {
                                    foreach (var item in model.depositList)
                                    {
                                        var chGetNo = card.GetCardByID(item.carNo, IDType.LicensePlate);
                                        if (chGetNo != null && chGetNo.ParkCardTypeID == (int)ParkCardType.Recharge)
                                        {
                                            // Top-ups (type 0) and spends (type 1) both go through
                                            // deal.Recharge with the same fields; only the log
                                            // text differs, and any other type does nothing.
                                            if (item.type == 0)
                                            {//充值
                                                recharge.CardNo = chGetNo.CardNo + "";
                                                recharge.BuildMoney = Convert.ToDecimal(item.payFee) / 100;
                                                recharge.PaymentType = item.payType;
                                                recharge.BuildDateTime = encrypt.GetTime(item.payTime.ToString());
                                                recharge.BeforeMoney = (decimal)item.preBlance;
                                                recharge.AfterMoney = (decimal)item.blance;
                                                deal.Recharge(recharge);
                                                Logger.GetRoot().Info("储值卡充值成功!");
                                            }
                                            else if (item.type == 1)
                                            {//消费
                                                recharge.CardNo = chGetNo.CardNo + "";
                                                recharge.BuildMoney = Convert.ToDecimal(item.payFee) / 100;
                                                recharge.PaymentType = item.payType;
                                                recharge.BuildDateTime = encrypt.GetTime(item.payTime.ToString());
                                                recharge.BeforeMoney = (decimal)item.preBlance;
                                                recharge.AfterMoney = (decimal)item.blance;
                                                deal.Recharge(recharge);
                                                Logger.GetRoot().Info("储值卡消费成功!");
                                            }
                                        }
                                        else
                                        {
                                            Logger.GetRoot().Info("使用传入车牌:[" + item.carNo + "]查询不到储值卡信息,储值变更失败!不存在储值卡信息");
                                        }
                                    }
                                }
                                break;
                            }
                        case "5_":
                            {//月租卡/储值卡新增删除
                                // Card add and remove: type 0 issues a card through CaCenterUtil
                                // and any other type cancels it, for both monthly and stored-value
                                // lists. The customer and property values read into locals are not
                                // passed on; only the plate, card type and times reach the card
                                // service.
                                MonthlyAndStoredAdd model = JsonConvert.DeserializeObject<MonthlyAndStoredAdd>(str);
                                Logger.GetRoot().Info("读取到月租卡/储值卡新增删除报文数据内容:......{0}" + str);
                                if (model != null && model.monthList != null && model.monthList.Count > 0)
                                {
                                    foreach (var item in model.monthList)
                                    {
                                        if (item.type == 0)
                                        {//月卡新增
                                            string carNo = item.carNo;
                                            string custCode = item.custCode;
                                            string propertyCode = item.propertyCode;
                                            string custName = item.custName;
                                            string propertyName = item.propertyName;
                                            string monthTypeId = item.monthTypeId;
                                            string monthTypeName = item.monthTypeName;
                                            DateTime startTime = encrypt.GetTime(item.startTime.ToString());
                                            DateTime endTime = encrypt.GetTime(item.endTime.ToString());
                                            // Issue and cancel use CataOneAddress and sKeyCATone
                                            // from LandedorConfig;
                                            // ParkCardType.Monthly.ToString("D") passes the enum's
                                            // numeric value as text.
                                            var cataOneAddress = LandedorConfig.CataOneAddress;
                                            var cataOnePK = LandedorConfig.sKeyCATone;
                                            string passHex = string.Empty;

                                            //调用发卡器发月卡
                                            ResJsonPacket statusPacket = CaCenterUtil.IssueCard(cataOneAddress, cataOnePK, carNo, ParkCardType.Monthly.ToString("D"), startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                                                                              endTime.ToString("yyyy-MM-dd HH:mm:ss"), (int)MagneticPassType.MagneticPass, 0, (int)PassPrivilege.SupportGarageLift, passHex);

                                            if (statusPacket != null && statusPacket.Status)
                                            {
                                                Logger.GetRoot().Info("月租卡新增成功");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Error("月租卡新增失败!");
                                            }
                                        }
                                        else
                                        {//月卡删除
                                            // Removal cancels by plate with reason "1"; the times
                                            // read here are not used by the cancel call.
                                            string carNo = item.carNo;
                                            string custCode = item.custCode;
                                            string propertyCode = item.propertyCode;
                                            string custName = item.custName;
                                            string propertyName = item.propertyName;
                                            string monthTypeId = item.monthTypeId;
                                            string monthTypeName = item.monthTypeName;
                                            DateTime startTime = encrypt.GetTime(item.startTime.ToString());
                                            DateTime endTime = encrypt.GetTime(item.endTime.ToString());
                                            var cataOneAddress = LandedorConfig.CataOneAddress;
                                            var cataOnePK = LandedorConfig.sKeyCATone;
                                            //取消发卡原因:1=后台取消本次发卡,2=卡机取消本次发卡
                                            var statusPacket = CaCenterUtil.CancelCard(cataOneAddress, cataOnePK, "1", carNo, (int)PassType.NormalPass, (int)MagneticPassType.MagneticPass);

                                            if (statusPacket != null && statusPacket.Status)
                                            {
                                                Logger.GetRoot().Info("月租卡删除成功!");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Error("月租卡删除失败: " + statusPacket.Message);
                                            }
                                        }
                                    }
                                }
                                if (model != null && model.depositList != null && model.depositList.Count > 0)
                                {
                                    foreach (var item in model.depositList)
                                    {
                                        if (item.type == 0)
                                        {//储值卡新增
                                            string carNo = item.carNo;
                                            string custCode = item.custCode;
                                            string custName = item.custName;
                                            string propertyCode = item.propertyCode;
                                            string propertyName = item.propertyName;
                                            string depositTypeId = item.depositTypeId;
                                            string depositTypeName = item.depositTypeName;
                                            decimal balance = (decimal)(item.blance / 100);
                                            var cataOneAddress = LandedorConfig.CataOneAddress;
                                            var cataOnePK = LandedorConfig.sKeyCATone;
                                            // Stored-value cards are issued from now until one
                                            // hundred years later; the balance computed above is
                                            // not sent.
                                            var statusPacket = CaCenterUtil.IssueCard(cataOneAddress, cataOnePK, carNo, ParkCardType.Recharge.ToString("D"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddYears(100).ToString("yyyy-MM-dd HH:mm:ss"), (int)MagneticPassType.MagneticPass, 0, (int)PassPrivilege.SupportGarageLift, "");

                                            if (statusPacket != null && statusPacket.Status)
                                            {
                                                Logger.GetRoot().Info("储值卡新增成功!");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Error("储值卡新增失败!");
                                            }
                                        }
                                        else
                                        {//储值卡删除
                                            string carNo = item.carNo;
                                            string custCode = item.custCode;
                                            string custName = item.custName;
                                            string propertyCode = item.propertyCode;
                                            string propertyName = item.propertyName;
                                            string depositTypeId = item.depositTypeId;
                                            string depositTypeName = item.depositTypeName;
                                            decimal balance = (decimal)(item.blance / 100);
                                            var cataOneAddress = LandedorConfig.CataOneAddress;
                                            var cataOnePK = LandedorConfig.sKeyCATone;
                                            // Stored-value removal uses the same cancel call and
                                            // arguments as monthly removal.
                                            var statusPacket = CaCenterUtil.CancelCard(cataOneAddress, cataOnePK, "1", carNo, (int)PassType.NormalPass, (int)MagneticPassType.MagneticPass);

                                            if (statusPacket != null && statusPacket.Status)
                                            {
                                                Logger.GetRoot().Info("储值卡删除成功!");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Error("储值卡删除失败!");
                                            }
                                        }
                                    }
                                }

                                break;
                            }
                        case "6_":
                            {//计算临停费用
                                // Fee request: for each plate that has a card number, the fee is
                                // calculated by CaCenterUtil.CalcParkChargeInfo and the first
                                // result's amount is reported through
                                // LandedorService.UploadCarTempPark.
                                TempCountList model = JsonConvert.DeserializeObject<TempCountList>(str);
                                Logger.GetRoot().Info("读取到计算临停费用报文数据内容:......{0}" + str);

                                if (model != null && model.countList != null && model.countList.Count > 0)
                                {
                                    foreach (var item in model.countList)
                                    {
                                        // noteTime is converted but not used further in this case.
                                        DateTime noteTime = encrypt.GetTime(item.noteTime);
                                        DealService deal = ObjectFactory.GetService<DealService>();
                                        LandedorService landedor = ObjectFactory.GetService<LandedorService>();
                                        var card = ObjectFactory.GetService<CardService>();
                                        var cardInfo = card.GetCardByID(item.carNo, IDType.LicensePlate);
                                        WSResult resp = null;

                                        // The opposite test to the lock case: here the card must
                                        // exist and have a non-empty CardNo.
                                        if (cardInfo != null && !string.IsNullOrEmpty(cardInfo.CardNo))
                                        {
                                            // Fee calculation takes its address and key from the
                                            // general Config, not from LandedorConfig like the
                                            // card issue and cancel calls above.
                                            var cataOneAddress = Config.Get("garrelix.CATone.Address");
                                            var cataOnePK = Config.Get("center.pk");

                                            var packet = CaCenterUtil.CalcParkChargeInfo(cataOneAddress, cataOnePK, (int)ChannelType.FromEntrance, item.carNo, string.Empty, (int)PassType.NormalPass, (int)MagneticPassType.MagneticPass, (int)PassPrivilege.SupportGarageLift);

                                            // A null Data is logged as having no entry record for
                                            // the plate, and nothing is reported.
                                            if (packet.Data == null)
                                            {
                                                Logger.GetRoot().Error("计算费用异常,未有入场记录!");
                                            }
                                            else
                                            {
                                                // Data is read back as JSON text and parsed as a
                                                // list; only its first element is used below.
                                                var resultJson = JsonConvert.DeserializeObject<List<StopCarPayment>>(packet.Data.ToString());

                                                // The amount is scaled to hundredths, e.g. 12.5
                                                // becomes 1250; the timestamp comes from
                                                // encrypt.TimeStamp rather than
                                                // CovertDatetimeToUnixTimeStamp.
                                                resp = landedor.UploadCarTempPark(LandedorConfig.mchId, Convert.ToInt64(encrypt.TimeStamp()), LandedorConfig.parkingId, item.carNo, Convert.ToInt32(Convert.ToDouble(resultJson[0].amount) * 100));

                                                if (resp != null && resp.Status == 0)
                                                {
                                                    Logger.GetRoot().Info(string.Format("临停费用计算上报成功。"));
                                                }
                                                else if (resp != null && resp.Status != 0)
                                                {
                                                    Logger.GetRoot().Error(string.Format("计算临停费用上报失败!"));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Logger.GetRoot().Error("使用传入车牌:[" + item.carNo + "]查询不到车卡信息,[" + tempfilename + "]临停费用报文不作处理！");
                                        }
                                    }
                                }
                                break;
                            }
                        case "7_":
                            {//缴费结果通知(临停缴费)
                                // Payment result: the plate's current order must exist with
                                // non-blank in and out times, bar code, order number and trade
                                // number before the payment is committed through
                                // CaCenterUtil.CommitParkChargeInfo.
                                payLisMessage model = JsonConvert.DeserializeObject<payLisMessage>(str);
                                Logger.GetRoot().Info("读取到缴费结果通知(临停缴费)报文数据内容:......{0}" + str);
                                if (model != null && model.payList != null && model.payList.Count > 0)
                                {
                                    foreach (var item in model.payList)
                                    {
                                        string cardNo = item.carNo;
                                        DateTime releaseTime = DateTime.Now;
                                        // Fees arrive in hundredths: fullFee 2000 becomes 20.00,
                                        // and payFee is scaled the same way.
                                        decimal fullFee = Convert.ToDecimal(item.fullFee) / 100;
                                        decimal payFee = Convert.ToDecimal(item.payFee) / 100;
                                        DateTime payTime = encrypt.GetTime(item.payTime.ToString());
                                        int payType = item.payType;
                                        OrderService order = ObjectFactory.GetService<OrderService>();
                                        // The order is found by plate; the value named cardNo
                                        // holds the plate from the message.
                                        var currentOrder = order.GetCurrOrderByLicensePlate(cardNo);
                                        if (currentOrder != null && !string.IsNullOrWhiteSpace(currentOrder.OutDate.ToString()) && !string.IsNullOrWhiteSpace(currentOrder.BarCode) && !string.IsNullOrWhiteSpace(currentOrder.InDate.ToString()) && !string.IsNullOrWhiteSpace(currentOrder.OrderNo) && !string.IsNullOrWhiteSpace(currentOrder.TradeNo))
                                        {
                                            // The plate is passed both as card number and plate,
                                            // together with the order's times, codes and the
                                            // converted fees.
                                            var statusPacket = CaCenterUtil.CommitParkChargeInfo(Config.Get("garrelix.CATone.Address"), Config.Get("center.pk"), (int)ChannelType.FromEntrance, cardNo, currentOrder.OutDate, currentOrder.BarCode, cardNo, currentOrder.InDate, fullFee, payFee, payType, currentOrder.OrderNo, (int)PassType.NormalPass, currentOrder.TradeNo, payTime, (int)MagneticPassType.MagneticPass, (int)PassPrivilege.SupportGarageLift);
                                            if (statusPacket != null && statusPacket.Status)
                                            {
                                                Logger.GetRoot().Info("缴费结果通知成功!");
                                            }
                                            else
                                            {
                                                Logger.GetRoot().Error("缴费结果通知失败!");
                                            }
                                        }
                                        else
                                        {
                                            Logger.GetRoot().Info("使用传入的车牌:[" + cardNo + "]查询不到订单信息,[" + tempfilename + "]缴费结果通知报文不作处理!");
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the file name, message and time formatted by DateUtil; the backup copy
                    // stays in place.
                    Logger.GetRoot().Error("文件名:[" + tempfilename + "]解析报文时发生错误:" + ex.Message + "解析时间:" + DateUtil.Format(DateTime.Now));
                }



            }
        }
        /// <summary>
        /// 移动文件夹
        /// </summary> 
        public static void MoveFile(string dir1, string dir2)
        {
            // Turns forward slashes into backslashes in both paths. File.Copy leaves the source in
            // place, and without overwrite it throws when the target already exists, e.g. a second
            // file with the same name; that error is only logged.
            dir1 = dir1.Replace("/", "\\");
            dir2 = dir2.Replace("/", "\\");
            if (File.Exists(dir1))
            {
                try
                {
                    File.Copy(dir1, dir2);
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("移动报文文件时发生错误:" + e.Message);
                }
            }
        }
        /// <summary>
        /// 文件修改事件处理逻辑
        /// </summary>
        private static void OnChanged(object source, FileSystemEventArgs e)
        {
            // Only writes the event to the console; a change to a watched file starts no
            // processing.
            Console.WriteLine("文件改变事件处理逻辑{0}  {1}  {2}", e.ChangeType, e.FullPath, e.Name);

        }

        private static void OnDeleted(object source, FileSystemEventArgs e)
        {

            // A deletion is only written to the console.
            Console.WriteLine("文件删除事件处理逻辑{0}  {1}   {2}", e.ChangeType, e.FullPath, e.Name);

        }

        private static void OnRenamed(object source, RenamedEventArgs e)
        {

            // A rename is only written to the console, so a file renamed into the folder is not
            // processed by OnCreated.
            Console.WriteLine("文件重命名事件处理逻辑{0}  {1}  {2}", e.ChangeType, e.FullPath, e.Name);

        }
        #endregion
    }
}
