/*
 * Runs the Teltara reporting side of the car-park communicator as five background threads that
 * each poll on their own timer until Status becomes UnInit. They send a heartbeat, car-park
 * occupancy, vehicle entries, vehicle exits and toll-collector handovers. Every upload follows the
 * same recipe: fill a Teltara payload object, serialise it to JSON, 3DES-encrypt it with
 * TeltaraConfig.Key into Data, then sign the concatenated envelope fields with SHA-256. Entry,
 * exit and handover records are marked uploaded only after the platform answers with
 * STATUS_SUCCESS, so failed records are fetched and retried on the next cycle.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using tordenia.os.Custom.LorvoVia;
using tordenia.os.Custom.Teltara;
using tordenia.os.Park.Operator;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Car;
using System.Globalization;
using System.Threading;
using tordenia.os.Park.Area;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Extends the default communicator by starting extra upload threads once the base process is
    /// running; all threads read the inherited Status to decide when to stop.
    /// </summary>
    class ClientCommunicatorTeltara : ClientCommunicatorDefault
    {
        /// <summary>
        /// Passes the server address and port straight to the base communicator; this class adds no
        /// connection state of its own.
        /// </summary>
        public ClientCommunicatorTeltara(String ip, Int32 port)
            : base(ip, port)
        {
        }
        /// <summary>
        /// Keeps a reference to every upload thread started by StartProcess; nothing in this class
        /// reads or joins them afterwards.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();

        /// <summary>
        /// Each thread runs its own loop, so one slow or failing upload, such as a hung exit
        /// report, does not delay the heartbeat or the other reports.
        /// </summary>
        protected override void StartProcess()
        {
            // The base start runs before the upload threads are created, so whatever state the
            // base sets up, Status included, is in place before the loops first check it.
            base.StartProcess();
            Thread thread = null;
            thread = new Thread(UploadHeartBeat); //上报心跳数据
            thread.Start();
            // Background threads do not keep the process alive, so the console can exit even while
            // a thread is sleeping in its wait loop.
            thread.IsBackground = true;
            threadList.Add(thread);

            thread = new Thread(UploadParkLotLane);  //上报停车场信息
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

            thread = new Thread(UploadCarIn);//上传车辆入场数据
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

            thread = new Thread(UploadCarOut);//上传车辆离场数据
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

            thread = new Thread(UploadHandOver); //上传收费员交班数据
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
        }
              
        //上报心跳数据
        private void UploadHeartBeat()
        {
            // Used only as the prefix of the exception log message; success and failure messages
            // are written separately.
            String message = "车场服务器上报心跳信息";
            // Starts true so the first heartbeat is sent at once when the thread starts, without
            // waiting a full interval; it is cleared after every pass.
            bool isimmediateupload = true;
            // The configured interval is multiplied by 1000 to turn it into milliseconds, which is
            // the unit the 200 ms sleep counter uses; for example, 30 becomes 30000, which is
            // about 150 sleeps.
            int interval = TeltaraConfig.UploadHeartBeatInterval * 1000;
            int passedtime = 0;
            var lztccservice = ObjectFactory.GetService<TeltaraService>();
            // Every upload loop runs until the communicator is put back into UnInit, which is the
            // only stop signal these threads observe.
            while (Status != CommunicatorStatus.UnInit)
            {
                // Sleeps in 200 ms steps instead of one long sleep, so a change to UnInit is
                // noticed within about 200 ms rather than after the whole interval.
                while (!isimmediateupload && Status != CommunicatorStatus.UnInit && passedtime < interval)
                {
                    Thread.Sleep(200);
                    passedtime += 200;
                }
                // Status can become UnInit during the wait, so it is checked again before any
                // upload, leaving the thread without sending.
                if (Status == CommunicatorStatus.UnInit)
                {
                    return;
                }
                // The counter is reset before the upload, so the next wait is measured from the
                // start of this pass and the upload's own duration is not subtracted.
                passedtime = 0;
                isimmediateupload = false;
                var parkreq = new TeltaraRequest();
                parkreq.MessageType = "1000";  //不同接口消息类型不一样，分别为：1000心跳信息；1001入场 ； 1002出场 ； 1003车场实时信息 ； 1004交班
                var parklotreq = new TeltaraHeartBeatRequest();
                var parkdeviceinfo = new ParkDevice();
                var parkdeviceinfolist = new List<ParkDevice>();
                try
                {
                    //设备状态为固定值
                    parkdeviceinfo.DeviceName = "摄像头";
                    // The heartbeat always reports a single camera with a fixed normal status; no
                    // device is actually queried.
                    parkdeviceinfo.Status = "正常";

                    parkdeviceinfolist.Add(parkdeviceinfo);
                    parklotreq.DeviceStatusList = parkdeviceinfolist;
                    // The payload is encrypted before signing because the signature string
                    // includes the encrypted Data field, not the plain JSON.
                    var data = ObjectFactory.JsonSerializeWithFormat(parklotreq);
                    parkreq.Data = SecurityUtil.EncryptBy3DesEcb(data, TeltaraConfig.Key);
                    // The sign string is Version, MessageType, encrypted Data, MerchantCode, the
                    // timestamp formatted as yyyy-MM-dd HH:mm:ss, and the key, joined with no
                    // separators. Every upload builds it in this same order.
                    var parkstring = parkreq.Version + parkreq.MessageType + parkreq.Data + parkreq.MerchantCode + parkreq.Timestamp.ToString("yyyy-MM-dd HH:mm:ss") + TeltaraConfig.Key;
                    parkreq.Sign = TeltaraUtil.EncryptSha256(parkstring);
                    Logger.GetRoot().Info(string.Format("上报心跳信息3des加密前的数据：{2}，加密后的数据：{3}，/r/n sha256签名后的数据：{1}", parkstring, parkreq.Sign, data, parkreq.Data));
                    // A heartbeat that fails or throws is not retried early; the next attempt
                    // waits for the normal interval.
                    var heatbeat = lztccservice.UpLoadHeatBeat(parkreq);
                    if (heatbeat.Code == TeltaraConfig.STATUS_SUCCESS)
                    {
                        WriteInfo("车场服务器上报心跳成功");
                    }
                    else
                    {
                        // GetUploadResult adds a readable reason only for the four codes it knows;
                        // any other code is logged with an empty reason.
                        Logger.GetRoot().Error("车场服务器上报心跳数据失败：code：" + heatbeat.Code + GetUploadResult(heatbeat.Code));
                    }
                }
                catch (Exception ex)
                {
                    // Catching inside the loop keeps the heartbeat thread alive after a
                    // serialisation, encryption or network error.
                    WriteError(message + "异常", ex);
                }
            }
        }

        //上传车场信息
        private void UploadParkLotLane()
        {
            // Converted from seconds to milliseconds like the heartbeat interval, unlike the
            // entry, exit and handover intervals, which are used as read.
            Int32 interval = TeltaraConfig.UploadParkLotInterval * 1000;
            Int32 passedtime = 0;
            bool isimmediateupload = true;
            String message = "上报监管平台车位状况通知";
            var lztccservice = ObjectFactory.GetService<TeltaraService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            while (Status != CommunicatorStatus.UnInit)
            {
                while (!isimmediateupload && Status != CommunicatorStatus.UnInit && passedtime < interval)
                {
                    Thread.Sleep(200);
                    passedtime += 200;
                }
                if (Status == CommunicatorStatus.UnInit)
                {
                    return;
                }
                passedtime = 0;
                isimmediateupload = false;
                try
                {
                    //获取车场信息
                    var areaNo = areaService.GetAreaNo(TeltaraConfig.AreaNo);
                    var parkInfo = areaService.GetAreaParkLotDetail(areaNo);
                  
                    var parklotreq = new TeltaraRequest();
                    parklotreq.MessageType = "1003";
                    var requestParkPlot = new TeltaraParkLotRequest();
                    requestParkPlot.AreaId = "1";//固定值
                    requestParkPlot.SlotCount = TeltaraConfig.Slotcount;
                    requestParkPlot.LeaseOccupiedSlotCoun = parkInfo.MCardWithoutReservePropInPark;
                    // Temporary occupancy is capped at the configured slot count. For example,
                    // with Slotcount 100, TempUsed 30 and 20 lease cars, the report shows temp
                    // "30" and occupied 50. With TempUsed 120, the report shows lease 0, temp
                    // "100" and occupied 100.
                    if (parkInfo.TempUsed < TeltaraConfig.Slotcount) {
                        requestParkPlot.TempOccupiedSlotCount = Convert.ToString(parkInfo.TempUsed);
                        requestParkPlot.OccupiedSlotCount = (parkInfo.TempUsed + parkInfo.MCardWithoutReservePropInPark);
                    } else{
                    
                        requestParkPlot.LeaseOccupiedSlotCoun = 0;
                        requestParkPlot.TempOccupiedSlotCount = Convert.ToString(TeltaraConfig.Slotcount);
                        requestParkPlot.OccupiedSlotCount = (TeltaraConfig.Slotcount);
                    }
                    // The booking count is sent as a string, like TempOccupiedSlotCount, while the
                    // slot and occupied counts stay numeric.
                    requestParkPlot.OrderedSlotCount = Convert.ToString(parkInfo.TotalBookingNot);

                    var data = ObjectFactory.JsonSerializeWithFormat(requestParkPlot);
                    parklotreq.Data = SecurityUtil.EncryptBy3DesEcb(data, TeltaraConfig.Key);
                    var parkstring = parklotreq.Version + parklotreq.MessageType + parklotreq.Data + parklotreq.MerchantCode + parklotreq.Timestamp.ToString("yyyy-MM-dd HH:mm:ss") + TeltaraConfig.Key;
                    parklotreq.Sign = TeltaraUtil.EncryptSha256(parkstring);
                    Logger.GetRoot().Info(string.Format("上报监管平台车位状况3Des加密前数据:{2},加密后的数据：{3}/r/n 上报监管平台车位状况sha256签名后数据：{1}", parkstring, parklotreq.Sign, data, parklotreq.Data));
                    var lztccresponse = lztccservice.UpLoadParkLot(parklotreq);
                    if (lztccresponse.Code == TeltaraConfig.STATUS_SUCCESS)
                    {
                        WriteInfo(message + "成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error(message + "失败：" + lztccresponse.Code + GetUploadResult(lztccresponse.Code));
                    }
                }
                catch (Exception ex)
                {
                    WriteError(message + "异常", ex);
                }
            }
        }

        //上传车辆入场数据
        private void UploadCarIn()
        {
            // Used directly as milliseconds against the 200 ms counter, with no seconds
            // conversion.
            int interval = TeltaraConfig.UploadCarInInterval;
            int passedtime = 0;
            bool isimmediateupload = true;

            // The entry-history service is resolved by the configured YktType, so the same loop
            // reads from whichever implementation that key selects.
            var yktservice = ObjectFactory.GetService<os.Pub.Sync.HstParkEnter.HstParkEnterService>(TeltaraConfig.YktType);
            TeltaraService Lztccservice = ObjectFactory.GetService<TeltaraService>();
            var carservice = ObjectFactory.GetService<CarService>();
            var controllerservice = ObjectFactory.GetService<ControllerService>();
            while (Status != CommunicatorStatus.UnInit)
            {
                while (!isimmediateupload && Status != CommunicatorStatus.UnInit && passedtime < interval)
                {
                    Thread.Sleep(200);
                    passedtime += 200;
                }
                if (Status == CommunicatorStatus.UnInit)
                {
                    // The loop is left with break rather than return, which has the same effect
                    // here because nothing follows the loop.
                    break;
                }
                passedtime = 0;
                isimmediateupload = false;

                List<os.Pub.Sync.HstParkEnter.HstParkEnterModel> nohistoryenterlist = null;
                try
                {
                    // Fetches not-yet-uploaded entry records from one year back to one day ahead.
                    // If the fetch throws, the list stays null and the second try block simply
                    // skips the upload for this cycle.
                    nohistoryenterlist = yktservice.GetUnuploadListByTime(System.DateTime.Now.AddYears(-1), System.DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库进场记录列表时出现错误。", ex);
                }
                // The controller address is looked up on every cycle, so a change to the entrance
                // mapping takes effect without a restart.
                try
                {
                    int searchControllerNum;
                    // When System is "CS", the entrance controller is resolved through the
                    // CS-specific lookup; any other value uses the general lookup.
                    if (TeltaraConfig.System == "CS")
                    {
                        searchControllerNum = controllerservice.GetControllerAddressInCs(TeltaraConfig.Enterid);
                    }
                    else
                    {
                        searchControllerNum = controllerservice.GetControllerAddress(TeltaraConfig.Enterid);
                    }
                    if (nohistoryenterlist != null && nohistoryenterlist.Count > 0)
                    {
                        foreach (var enter in nohistoryenterlist)
                        {
                            // Only records from the configured entrance controller are reported;
                            // HZentryNum must parse as an integer or Convert throws and the rest
                            // of the batch waits for the next cycle.
                            if (Convert.ToInt32(enter.HZentryNum) == searchControllerNum)
                            {
                                var parkreq = new TeltaraRequest();
                                parkreq.MessageType = "1001";
                                var pcarInReq = new TeltaraCarInRequest();
                                pcarInReq.PlateNo = enter.CarNumber;
                                pcarInReq.VehicleType = carservice.GetCarTypeName(Convert.ToInt32(enter.CarType));
                                pcarInReq.EntryId = TeltaraConfig.Enterid;
                                // ActTime must be exactly 14 digits in yyyyMMddHHmmss form. A
                                // mismatch throws FormatException, which the outer catch logs, so
                                // the remaining records in this batch are skipped until the next
                                // pass.
                                pcarInReq.EntryTime = DateUtil.GetTimestampMs(DateTime.ParseExact(enter.ActTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture));
                                // The entry photo file is turned into an encoded picture string by
                                // TeltaraUtil and embedded in the encrypted payload.
                                pcarInReq.EntryPhoto = TeltaraUtil.GetBasePic(enter.HZfile);
                                var data = ObjectFactory.JsonSerializeWithFormat(pcarInReq);
                                parkreq.Data = SecurityUtil.EncryptBy3DesEcb(data, TeltaraConfig.Key);
                                var parkinstring = parkreq.Version + parkreq.MessageType + parkreq.Data + parkreq.MerchantCode + parkreq.Timestamp.ToString("yyyy-MM-dd HH:mm:ss") + TeltaraConfig.Key;
                                parkreq.Sign = TeltaraUtil.EncryptSha256(parkinstring);

                                // The photo is shortened only after the upload has been sent, so
                                // the platform receives the full image and only the log line is
                                // trimmed.
                                var lztccresponse = Lztccservice.UpLoadCarIn(parkreq);
                                if (pcarInReq.EntryPhoto != null && pcarInReq.EntryPhoto.Length > 100)
                                    pcarInReq.EntryPhoto = pcarInReq.EntryPhoto.Substring(0, 100);//测试方便故截取前100位
                                var EntryPhoto = ObjectFactory.JsonSerializeWithFormat(pcarInReq);
                                Logger.GetRoot().Info(string.Format("上报监管平台车辆入场数据：{0}", EntryPhoto));
                                if (lztccresponse.Code == TeltaraConfig.STATUS_SUCCESS)
                                {
                                    // Marking the record uploaded only on success leaves failed
                                    // records in the unuploaded set, so they are retried on the
                                    // next cycle.
                                    yktservice.UpdateHstParkEnterSuccess(enter);
                                    WriteInfo("车场服务器上报车辆入场数据成功：" + enter.CarNumber);
                                }
                                else
                                {
                                    Logger.GetRoot().Error("车场服务器上报多辆车辆入场数据失败： code：" + lztccresponse.Code + GetUploadResult(lztccresponse.Code));
                                }
                            }
                            else
                            {
                                // Records from other controllers are also marked uploaded without
                                // being sent, so they are not fetched again on later cycles.
                                var deque = yktservice.UpdateHstParkEnterSuccess(enter);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆入场数据上传发生异常", ex);
                }
            }

        }

        //上传车辆离场数据
        private void UploadCarOut()
        {
            int interval = TeltaraConfig.UploadCarOutInterval;
            int passedtime = 0;
            bool isimmediateupload = true;

            // Mirrors the entry loop with the exit-history service, selected by the same YktType
            // key.
            var yktservice = ObjectFactory.GetService<os.Pub.Sync.HstParkLeave.HstParkLeaveService>(TeltaraConfig.YktType);
            TeltaraService Lztccservice = ObjectFactory.GetService<TeltaraService>();
            var carservice = ObjectFactory.GetService<CarService>();
            var controllerservice = ObjectFactory.GetService<ControllerService>();
            while (Status != CommunicatorStatus.UnInit)
            {
                while (!isimmediateupload && Status != CommunicatorStatus.UnInit && passedtime < interval)
                {
                    Thread.Sleep(200);
                    passedtime += 200;
                }
                if (Status == CommunicatorStatus.UnInit)
                {
                    break;
                }
                passedtime = 0;
                isimmediateupload = false;

                List<os.Pub.Sync.HstParkLeave.HstParkLeaveModel> nohistoryleavelist = null;
                try
                {
                    nohistoryleavelist = yktservice.GetUnuploadListByTime(System.DateTime.Now.AddYears(-1), System.DateTime.Now.AddDays(1d), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库离场记录列表时出现错误。", ex);
                }
                try
                {
                    int searchControllerNum;
                    if (TeltaraConfig.System == "CS")
                    {
                        searchControllerNum = controllerservice.GetControllerAddressInCs(TeltaraConfig.Exitid);
                    }
                    else
                    {
                        searchControllerNum = controllerservice.GetControllerAddress(TeltaraConfig.Exitid);
                    }
                    if (nohistoryleavelist != null && nohistoryleavelist.Count > 0)
                    {
                        foreach (var leave in nohistoryleavelist)
                        {
                            if (Convert.ToInt32(leave.HZoutNum) == searchControllerNum)
                            {
                                var parkreq = new TeltaraRequest();
                                parkreq.MessageType = "1002";
                                var pcarOutReq = new TeltaraCarOutRequest();
                                pcarOutReq.PlateNo = leave.CarNumber;
                                pcarOutReq.VehicleType = carservice.GetCarTypeName(Convert.ToInt32(leave.CarType));
                                // Looks up the matching entry and charge details by plate number
                                // to fill the entry and payment fields of the exit report.
                                var cio = LorvoViaUtil.GetCarInDetailModel(leave.CarNumber);
                                // When no matching entry is found, the entry time, entry photo,
                                // trade and toll collector fields are left at their defaults and
                                // the exit is still reported.
                                if (cio != null)
                                {
                                    pcarOutReq.EntryTime = DateUtil.GetTimestampMs(cio.InDate);
                                    pcarOutReq.EntryPhoto = TeltaraUtil.GetBasePic(cio.InPhoto);
                                    pcarOutReq.TradeType = "CASH";  //当前交易方式 CASH（现金）
                                    pcarOutReq.TradeTime = DateUtil.GetTimestampMs(cio.ChargeDate);
                                    pcarOutReq.Accounts = cio.Charge;
                                    pcarOutReq.Cash = cio.Amount;
                                    pcarOutReq.TollCollectorName = cio.OutWatcherCardNo;
                                }
                                // Uses the same strict yyyyMMddHHmmss parse as the entry loop,
                                // with the same batch-aborting behaviour on a bad value.
                                pcarOutReq.ExitTime = DateUtil.GetTimestampMs(DateTime.ParseExact(leave.ActTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture));
                                pcarOutReq.ExitId = TeltaraConfig.Exitid;
                                pcarOutReq.ExitPhoto = TeltaraUtil.GetBasePic(leave.HZfile);
                                pcarOutReq.EntryId = TeltaraConfig.Enterid;
                                var data = ObjectFactory.JsonSerializeWithFormat(pcarOutReq);
                                parkreq.Data = SecurityUtil.EncryptBy3DesEcb(data, TeltaraConfig.Key);
                                var parkoutstring = parkreq.Version + parkreq.MessageType + parkreq.Data + parkreq.MerchantCode + parkreq.Timestamp.ToString("yyyy-MM-dd HH:mm:ss") + TeltaraConfig.Key;
                                parkreq.Sign = TeltaraUtil.EncryptSha256(parkoutstring);
                                // Both photos are trimmed only after the upload, for the log line,
                                // just as in the entry loop.
                                var lztccresponse = Lztccservice.UpLoadCarOut(parkreq);
                                if (pcarOutReq.ExitPhoto != null && pcarOutReq.ExitPhoto.Length > 100)
                                    pcarOutReq.ExitPhoto = pcarOutReq.ExitPhoto.Substring(0, 100);//测试方便故截取前100位
                                if (pcarOutReq.EntryPhoto != null && pcarOutReq.EntryPhoto.Length > 100)
                                    pcarOutReq.EntryPhoto = pcarOutReq.EntryPhoto.Substring(0, 100);
                                var EntryAndExitPhoto = ObjectFactory.JsonSerializeWithFormat(pcarOutReq);
                                Logger.GetRoot().Info(string.Format("上报监管平台车辆离场数据：{0}", EntryAndExitPhoto));
                                if (lztccresponse.Code == TeltaraConfig.STATUS_SUCCESS)
                                {
                                    // Success marks the exit record uploaded; on failure it stays
                                    // pending and is sent again next cycle.
                                    yktservice.UpdateHstParkLeaveSuccess(leave);
                                    WriteInfo("车场服务器上报多辆车辆离场数据成功：" + leave.CarNumber);
                                }
                                else
                                {
                                    Logger.GetRoot().Error("车场服务器上报多辆车辆离场数据失败：code：" + lztccresponse.Code + GetUploadResult(lztccresponse.Code));
                                }
                            }
                            else
                            {
                                // Exits from other controllers are marked uploaded so they drop
                                // out of later fetches without being reported.
                                var deque = yktservice.UpdateHstParkLeaveSuccess(leave);
                            }
                        }

                    }

                }
                catch (Exception ex)
                {
                    // Covers lookup, parse, serialisation and network errors for the whole batch;
                    // the thread keeps running and retries on the next interval.
                    WriteError("车辆离入场数据上传发生异常", ex);
                }
            }

        }

        //上传收费员交班数据
        private void UploadHandOver()
        {
            // Used directly as milliseconds against the 200 ms step, with no seconds conversion.
            Int32 interval = TeltaraConfig.UploadHandOverInterval;
            Int32 passedtime = 0;
            bool isimmediateupload = true;
            var operatorservice = ObjectFactory.GetService<OperatorService>();
            // Declared outside the loop, so the list keeps its value from the previous pass until
            // GetHandOver returns again.
            List<HandOverModel> handoverList = null;
            var lztccservice = ObjectFactory.GetService<TeltaraService>();
            while (Status != CommunicatorStatus.UnInit)
            {
                while (!isimmediateupload && Status != CommunicatorStatus.UnInit && passedtime < interval)
                {
                    Thread.Sleep(200);
                    passedtime += 200;
                }
                if (Status == CommunicatorStatus.UnInit)
                {
                    break;
                }
                passedtime = 0;
                isimmediateupload = false;
                //获取收费员交班信息
                try
                {
                    //获取未上传的收费员交班记录
                    handoverList = operatorservice.GetHandOver(10);

                    // An empty or null result goes straight back to the wait loop; the continue
                    // inside try skips the upload block.
                    if (handoverList == null || handoverList.Count == 0)
                        continue;
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的收费员交班列表时出现错误。", ex);
                }
                try
                {
                    // This check matters when the fetch threw, because execution then falls
                    // through from the catch to here.
                    if (handoverList != null && handoverList.Count > 0)//有交班数据
                    {
                        foreach (var handover in handoverList)
                        {
                            var parkreq = new TeltaraRequest();
                            parkreq.MessageType = "1004";
                            var lztcchandoverreq = new TeltaraOperRequest();
                            lztcchandoverreq.HandoverPerson = handover.OperName;
                            // The receiving person is always sent as an empty string; only the
                            // person handing over comes from the record.
                            lztcchandoverreq.TransferPerson = "";
                            // The exchange date is sent as a millisecond timestamp, the same
                            // conversion used for entry and exit times.
                            lztcchandoverreq.TradeTime = DateUtil.GetTimestampMs(handover.ExchangeDate);

                            var data = ObjectFactory.JsonSerializeWithFormat(lztcchandoverreq);
                            parkreq.Data = SecurityUtil.EncryptBy3DesEcb(data, TeltaraConfig.Key);
                            var parkhandoverstring = parkreq.Version + parkreq.MessageType + parkreq.Data + parkreq.MerchantCode + parkreq.Timestamp.ToString("yyyy-MM-dd HH:mm:ss") + TeltaraConfig.Key;
                            parkreq.Sign = TeltaraUtil.EncryptSha256(parkhandoverstring);
                            Logger.GetRoot().Info(string.Format("上报监管平台收费员交班数据3Des加密前的数据：{2}，加密后的数据：{3}/r/n 上报监管平台收费员交班数据sha256签名后的数据：{1}", parkhandoverstring, parkreq.Sign, data, parkreq.Data));

                            var lztccresponse = lztccservice.UploadHandOver(parkreq);

                            if (lztccresponse.Code == TeltaraConfig.STATUS_SUCCESS)
                            {
                                // Status is updated by ExchangeWorkId only after success, so a
                                // failed handover remains pending for the next fetch.
                                operatorservice.UpdateHandOverStatus(handover.ExchangeWorkId);
                                WriteInfo("车场服务器上报收费员交班数据成功：");
                            }
                            else
                            {
                                Logger.GetRoot().Error("车场服务器上报收费员交班数据失败：code：" + lztccresponse.Code + GetUploadResult(lztccresponse.Code));
                            }

                        }
                    }

                }
                catch (Exception ex)
                {
                    WriteError("收费员交班数据上传发生异常", ex);
                    // The continue returns to the top of the loop, which would be reached anyway;
                    // the next wait and fetch follow.
                    continue;
                }

                
            }
        }

        #region 日志
        /// <summary>
        /// Writes the error both to the file logger and to the on-screen runtime log list, and does
        /// nothing when the message is blank and no exception is given.
        /// </summary>
        private void WriteError(String str, Exception ex = null) //记录日志
        {
            // A null message is turned into an empty string so the blank check and the
            // concatenations below cannot throw.
            str = str ?? "";

            if (String.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            else if (null == ex)
            {
                // Frame 1 is the caller of WriteError, so the log line is prefixed with the
                // calling method's name and source line. The line number is 0 when no symbols are
                // available.
                var st = new System.Diagnostics.StackTrace(true);
                var sf = st.GetFrame(1);
                String tempstr = String.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
                Logger.Log.Error(tempstr + str);
                LogListView.Error(LogType.LOG_RUNTIME, str);
            }
            else
            {
                // When an inner exception exists, only the inner one is logged, since it usually
                // carries the real cause under a wrapper.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.LOG_RUNTIME, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Logs an informational message to the file log with the caller's method and line prefix,
        /// and to the on-screen list under LOG_OTHER rather than LOG_RUNTIME.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (String.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // Frame 1 again refers to the method that called WriteInfo, such as the upload loop
            // that succeeded.
            var st = new System.Diagnostics.StackTrace(true);
            var sf = st.GetFrame(1);
            String tempstr = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.Log.Info(tempstr + str);
            LogListView.Info(LogType.LOG_OTHER, str);
        }

        /// <summary>
        /// Maps the platform's four known negative result codes to short Chinese reasons for the
        /// failure log lines.
        /// </summary>
        private String GetUploadResult(Int32 code)
        {
            String message = "";
            // Codes outside the four cases, including the success code, fall through with the
            // message still empty.
            switch (code)
            {
                case -100:
                    message = "无效商户";
                    break;
                case -200:
                    message = "秘钥错误";
                    break;
                case -300:
                    message = "数据异常";
                    break;
                case -400:
                    message = "停车场未注册";
                    break;
            }
            // Always returns a non-null string, so callers can append it directly to their log
            // text.
            return message;

        }
        #endregion
    }
}
