/*
 * Pushes parking data to the LorvoVia service on four worker threads that StartProcess launches
 * after the base communicator starts. Each worker loops until Status becomes Stopped. Its first
 * pass runs at once, and later passes wait in 200 ms steps until the interval is used up, so a
 * stop is noticed within about 200 ms. UploadParkLot and UploadParkLotLane send space counts and
 * lane lists, mapped to fixed park-lot codes chosen by LorvoViaConfig.RegionName. UploadCarIn and
 * UploadCarOut batch unuploaded entry and exit records, upload each record's picture through
 * UploadFile, and mark records uploaded only when the batch reply is STATUS_SUCCESS.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.LorvoVia;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using HstParkEnter = tordenia.os.Pub.Sync.HstParkEnter;
using HstParkLeave = tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.WSConsole
{
    /**
     * 轨道交通客户端通信器。
     */
    internal class ClientCommunicatorLorvoVia : ClientCommunicatorDefault
    {
        /** 设备的线程列表 */
        private List<Thread> threadList = new List<Thread>();


        /**
         * 构造方法。
         * @param ip 通信中心IP
         * @param port 端口
         */
        public ClientCommunicatorLorvoVia(string ip, int port) : base(ip, port)
        {
        }

        /// <summary>
        /// 开始线程
        /// </summary>
        protected override void StartProcess()
        {
            // Base startup runs before any upload worker is created.
            base.StartProcess();

            Thread thread = null;
            //上传停车场信息
            thread = new Thread(UploadParkLot);
            // Each worker is started and then marked as a background thread, so it does not keep
            // the process alive once the foreground threads end.
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
            //上传停车场车道信息
            thread = new Thread(UploadParkLotLane);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
            //上传入场信息
            thread = new Thread(UploadCarIn);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
            //上传出场信息
            thread = new Thread(UploadCarOut);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
        }

         /// <summary>
         /// 上传停车场信息
         /// </summary>
        private void UploadParkLot()
        {
            string threadName = "车场服务器上报停车场信息";
            bool first = true;
            // The setting is in seconds and becomes a millisecond budget; for example, 30 becomes
            // 30000 ms, which is 150 sleeps of 200 ms.
            int maxIdleTime = LorvoViaConfig.UploadParkLotInterval * 1000;
            int idleTime = 0;
            LorvoViaService lorvoViaService = ObjectFactory.GetService<LorvoViaService>();
            AreaService areaService = ObjectFactory.GetService<AreaService>();
            // One pass per interval; the thread ends only when Status is Stopped.
            while (Status != CommunicatorStatus.Stopped)
            {
                // Skipped on the first pass so the first upload happens immediately. Afterwards it
                // sleeps until idleTime reaches maxIdleTime or a stop is requested.
                while (!first && Status != CommunicatorStatus.Stopped && idleTime < maxIdleTime)
                {
                    Thread.Sleep(200);
                    idleTime += 200;
                }
                // A stop seen during the wait ends the thread without another upload.
                if (Status == CommunicatorStatus.Stopped)
                    break;

                idleTime = 0;
                first = false;
                try
                {
                    // The area parameter list and the stall count list are matched to each other
                    // by AreaNo below.
                    List<AreaParamsModel> areaParamsModel = areaService.GetAreaParamsList();
                    List<SurplusStallInfo> surplusStallInfo = areaService.GetList();
                    // A null list is logged, but the method goes on. The foreach below then
                    // throws, and the catch at the end logs it and waits for the next interval.
                    if (areaParamsModel == null)
                    {
                        WriteError(threadName + "失败，未获取到信息。");
                    }
                    // This request carries one entry, parklotRegionReq, which adds up the counts
                    // of several underground areas for the "太仓站" region.
                    LorvoViaParkLotRequest lorvoViaParkLotRequest = new LorvoViaParkLotRequest();
                    lorvoViaParkLotRequest.Code = "300040";
                    lorvoViaParkLotRequest.RegionList = new List<ParklotRegionReq>();
                    ParklotRegionReq parklotRegionReq = new ParklotRegionReq();

                    // This request is filled inside the loop, only for the "太仓南站地下停车场" region.
                    LorvoViaParkLotRequest lorvoViaParkLotRequest1 = new LorvoViaParkLotRequest();
                    lorvoViaParkLotRequest1.Code = "300041";
                    lorvoViaParkLotRequest1.RegionList = new List<ParklotRegionReq>();

                    foreach (AreaParamsModel item in areaParamsModel)
                    {
                        // The configured region name decides which areas are reported and under
                        // which fixed codes. A region name that matches neither branch builds and
                        // sends nothing.
                        if (LorvoViaConfig.RegionName == "太仓站")
                        {
                            // The ground area is sent on its own request right away, inside the
                            // loop, rather than after it.
                            if (item.AreaNo == "地面")
                            {
                                LorvoViaParkLotRequest lorvoViaParkLotRequest2 = new LorvoViaParkLotRequest();
                                lorvoViaParkLotRequest2.RegionList = new List<ParklotRegionReq>();
                                ParklotRegionReq parklotRegionReq1 = new ParklotRegionReq();
                                lorvoViaParkLotRequest2.Code = "300039";
                                parklotRegionReq1.RegionId = 1;
                                parklotRegionReq1.RegionName = "太仓站地上停车场";
                                parklotRegionReq1.ParklotsCode = "300039";

                                // Values are assigned rather than added, so if several stall rows
                                // share this AreaNo, the last one wins.
                                foreach (SurplusStallInfo item1 in surplusStallInfo)
                                {
                                    SurplusStallInfo surplusStallInfoModel = item1;
                                    if (surplusStallInfoModel.AreaNo == item.AreaNo)
                                    {
                                        parklotRegionReq1.TotalLots = surplusStallInfoModel.Total;
                                        parklotRegionReq1.CurrentLots = surplusStallInfoModel.OverSpace;
                                    }
                                }
                                lorvoViaParkLotRequest2.RegionList.Add(parklotRegionReq1);
                                LorvoViaResponse res1 = lorvoViaService.UpLoadParkLot(lorvoViaParkLotRequest2);
                                if (res1.Code == LorvoViaConfig.STATUS_SUCCESS)
                                {
                                    WriteInfo(threadName + "成功" + lorvoViaParkLotRequest2.Code);
                                }
                                else
                                {
                                    WriteError(threadName + "失败：" + lorvoViaParkLotRequest2.Code + res1.Msg);
                                }
                            }
                            // Areas A, B and C are summed into the single underground entry. For
                            // example, totals of 100, 80 and 50 give TotalLots 230, and
                            // CurrentLots adds up OverSpace the same way.
                            if (item.AreaNo == "A" || item.AreaNo == "B" || item.AreaNo == "C")
                            {
                                parklotRegionReq.RegionId = 1;
                                parklotRegionReq.RegionName = "太仓站地下停车场";
                                parklotRegionReq.ParklotsCode = "300040";
                                foreach (SurplusStallInfo item1 in surplusStallInfo)
                                {
                                    SurplusStallInfo surplusStallInfoModel = item1;
                                    if (surplusStallInfoModel.AreaNo == item.AreaNo)
                                    {
                                        parklotRegionReq.TotalLots += surplusStallInfoModel.Total;
                                        parklotRegionReq.CurrentLots += surplusStallInfoModel.OverSpace;
                                    }
                                }
                            }
                        }
                        // For this region only the area "A地库" is reported, with its counts taken
                        // from the stall row of the same AreaNo.
                        if (LorvoViaConfig.RegionName == "太仓南站地下停车场")
                        {
                            if (item.AreaNo == "A地库")
                            {
                                ParklotRegionReq parklotRegionReq3 = new ParklotRegionReq();
                                parklotRegionReq3.ParklotsCode = LorvoViaConfig.ParklotCode;
                                lorvoViaParkLotRequest.Code = "300041";
                                lorvoViaParkLotRequest.TotalRegion = 1;
                                parklotRegionReq3.RegionId = 1;
                                // This later assignment replaces the configured ParklotCode set
                                // above, so the entry carries "300041".
                                parklotRegionReq3.ParklotsCode = "300041";
                                parklotRegionReq3.RegionName = LorvoViaConfig.RegionName;
                                foreach (SurplusStallInfo item1 in surplusStallInfo)
                                {
                                    SurplusStallInfo surplusStallInfoModel = item1;
                                    if (surplusStallInfoModel.AreaNo == "A地库")
                                    {
                                        parklotRegionReq3.TotalLots = surplusStallInfoModel.Total;
                                        parklotRegionReq3.CurrentLots = surplusStallInfoModel.OverSpace;
                                    }
                                }
                                lorvoViaParkLotRequest1.RegionList.Add(parklotRegionReq3);
                            }
                        }
                    }
                    // The combined underground entry is sent once, after every area has been added
                    // to it.
                    if (LorvoViaConfig.RegionName == "太仓站")
                    {
                        lorvoViaParkLotRequest.RegionList.Add(parklotRegionReq);
                        LorvoViaResponse res2 = lorvoViaService.UpLoadParkLot(lorvoViaParkLotRequest);
                        if (res2.Code == LorvoViaConfig.STATUS_SUCCESS)
                        {
                            WriteInfo(threadName + "成功" + lorvoViaParkLotRequest.Code);
                        }
                        else
                        {
                            WriteError(threadName + "失败：" + lorvoViaParkLotRequest.Code + res2.Msg);
                        }
                    }
                    else if (LorvoViaConfig.RegionName == "太仓南站地下停车场")
                    {
                        LorvoViaResponse res2 = lorvoViaService.UpLoadParkLot(lorvoViaParkLotRequest1);
                        if (res2.Code == LorvoViaConfig.STATUS_SUCCESS)
                        {
                            // The log shows lorvoViaParkLotRequest.Code, not the code of the
                            // request that was actually sent.
                            WriteInfo(threadName + "成功" + lorvoViaParkLotRequest.Code);
                        }
                        else
                        {
                            WriteError(threadName + "失败：" + lorvoViaParkLotRequest.Code + res2.Msg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from a service call, is logged, and the loop
                    // continues after the next wait.
                    WriteError(threadName + "异常", ex);
                }
            }
        }
        /// <summary>
        /// Periodically sends the lane list in one call, built from every channel that
        /// ControllerService returns. The wait loop works as in UploadParkLot.
        /// </summary>
        private void UploadParkLotLane()
        {
            int maxIdleTime = LorvoViaConfig.UploadParkLotLaneInterval * 1000;
            int idleTime = 0;
            bool first = true;
            string threadName = "车场服务器上报车道信息";
            LorvoViaService lorvoViaService = ObjectFactory.GetService<LorvoViaService>();
            ControllerService controllerService = ObjectFactory.GetService<ControllerService>();

            while (Status != CommunicatorStatus.Stopped)
            {
                while (!first && Status != CommunicatorStatus.Stopped && idleTime < maxIdleTime)
                {
                    Thread.Sleep(200);
                    idleTime += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                    break;

                idleTime = 0;
                first = false;
                try
                {
                    List<ControllerModel> allWorkStation = controllerService.GetAllChannels();
                    List<LorvoViaParkLotLaneRequest> lorvoViaParkLotLaneRequestList = new List<LorvoViaParkLotLaneRequest>();
                    foreach (ControllerModel item in allWorkStation)
                    {
                        LorvoViaParkLotLaneRequest laneRequest = new LorvoViaParkLotLaneRequest();
                        // For "太仓站", only channels of workstations WS000001 and WS000002 are sent,
                        // each under its own code, and channels of other workstations are left
                        // out. Any other region name sends every channel under "300041".
                        if (LorvoViaConfig.RegionName == "太仓站")
                        {
                            if (item.WorkStationNo == "WS000001")
                            {
                                laneRequest.ParklotCode = "300040";
                                laneRequest.LaneCode = item.ControllerNo;
                                laneRequest.LaneName = item.FullName;
                                // An InOutFlag of 1 gives LaneType 1; any other value, such as 2,
                                // gives 3.
                                laneRequest.LaneType = item.InOutFlag != 1 ? 3 : 1;
                                laneRequest.ReleaseMode = "1";
                                laneRequest.AutoRelease = "3";
                                lorvoViaParkLotLaneRequestList.Add(laneRequest);
                            }
                            if (item.WorkStationNo == "WS000002")
                            {
                                laneRequest.ParklotCode = "300039";
                                laneRequest.LaneCode = item.ControllerNo;
                                laneRequest.LaneName = item.FullName;
                                laneRequest.LaneType = item.InOutFlag != 1 ? 3 : 1;
                                laneRequest.ReleaseMode = "1";
                                laneRequest.AutoRelease = "3";
                                lorvoViaParkLotLaneRequestList.Add(laneRequest);
                            }
                        }
                        else
                        {
                            laneRequest.ParklotCode = "300041";
                            laneRequest.LaneCode = item.ControllerNo;
                            laneRequest.LaneName = item.FullName;
                            laneRequest.LaneType = item.InOutFlag != 1 ? 3 : 1;
                            laneRequest.ReleaseMode = "1";
                            laneRequest.AutoRelease = "3";
                            lorvoViaParkLotLaneRequestList.Add(laneRequest);
                        }
                    }
                    // The list is sent even when it is empty, for example when no channel matches.
                    LorvoViaResponse res = lorvoViaService.UpLoadParkLotLane(lorvoViaParkLotLaneRequestList);

                    if (res.Code == LorvoViaConfig.STATUS_SUCCESS)
                    {
                        // The log names the configured ParklotCode, not the per-lane codes that
                        // were sent.
                        WriteInfo(threadName + "成功" + LorvoViaConfig.ParklotCode);
                    }
                    else
                    {
                        WriteError(threadName + "失败：" + LorvoViaConfig.ParklotCode + res.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(threadName + "异常", ex);
                }
            }
        }

        /// <summary>
        /// 定时上报入场流水
        /// </summary>
        private void UploadCarIn()
        {
            // Unlike the two park-lot workers, this setting is not multiplied by 1000; it is
            // compared directly with the milliseconds slept.
            int maxIdleTime = LorvoViaConfig.UploadCarInInterval;
            int idleTime = 0;
            bool first = true;
            HstParkEnter.HstParkEnterService hstParkEnterService = ObjectFactory.GetService<HstParkEnter.HstParkEnterService>();
            LorvoViaService lorvoViaService = ObjectFactory.GetService<LorvoViaService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                while (!first && Status != CommunicatorStatus.Stopped && idleTime < maxIdleTime)
                {
                    Thread.Sleep(200);
                    idleTime += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                    break;

                idleTime = 0;
                first = false;

                //定义入场流水列表
                List<HstParkEnter.HstParkEnterModel> hstParkEnterModels = null;
                try
                {
                    // Fetches records not yet uploaded whose times fall between one year ago and
                    // one day ahead. If the fetch throws, the list stays null and this pass sends
                    // nothing.
                    hstParkEnterModels = hstParkEnterService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库进场记录列表时出现错误。", ex);
                }

                try
                {
                    List<LorvoViaPassRecordInRequest> lorvoViaPassRecordInRequestList = new List<LorvoViaPassRecordInRequest>();
                    if (hstParkEnterModels != null && hstParkEnterModels.Count > 0)
                    {
                        foreach (HstParkEnter.HstParkEnterModel item in hstParkEnterModels)
                        {
                            LorvoViaPassRecordInRequest lorvoViaPassRecord = new LorvoViaPassRecordInRequest();
                            // Each record gets a fresh id made from the first 30 characters of a
                            // 36-character GUID string. The id is saved to the store before the
                            // upload, so a record retried on a later pass gets a new id again.
                            string uid = Guid.NewGuid().ToString();
                            uid = uid.Substring(0, 30);
                            hstParkEnterService.UpdateHzUidToUUid(item.HZuId, uid);
                            item.HZuId = uid;
                            lorvoViaPassRecord.UniqueNo = uid;
                            lorvoViaPassRecord.Plate = item.CarNumber;
                            lorvoViaPassRecord.PlateColor = GetPlateColor(LorvoViaUtil.GetCarColor(item.CarNumber));
                            lorvoViaPassRecord.PassTime = item.ActTime;
                            // Lane and park-lot code come from the controller the car entered
                            // through. If no controller model is found, LaneCode stays unset, and
                            // so does ParklotCode in the "太仓站" region.
                            string inControllerNo = LorvoViaUtil.GetInControllerNo(item.CarNumber);
                            ControllerModel model = LorvoViaUtil.GetControllerModel(inControllerNo);
                            if (model != null)
                            {
                                lorvoViaPassRecord.LaneCode = model.ControllerNo;
                                if (LorvoViaConfig.RegionName == "太仓站")
                                {
                                    if (model.WorkStationNo == "WS000001")
                                    {
                                        lorvoViaPassRecord.ParklotCode = "300040";
                                    }
                                    if (model.WorkStationNo == "WS000002")
                                    {
                                        lorvoViaPassRecord.ParklotCode = "300039";
                                    }
                                }
                            }
                            // In this region the code is set whatever controller was found.
                            if (LorvoViaConfig.RegionName == "太仓南站地下停车场")
                            {
                                lorvoViaPassRecord.ParklotCode = "300041";
                            }
                            lorvoViaPassRecord.PassTypeCode = "50";
                            // The picture name is "05", then six characters of ActTime starting at
                            // index 2 (the yyMMdd part of a yyyyMMddHHmmss time), then the
                            // park-lot code, then the full ActTime, then ".jpg". An ActTime
                            // shorter than 8 characters throws, and the catch below abandons the
                            // whole batch.
                            lorvoViaPassRecord.PicPath = "05" + item.ActTime.Substring(2, 6) + lorvoViaPassRecord.ParklotCode + item.ActTime + ".jpg";
                            lorvoViaPassRecord.PlatePicPath = "";
                            lorvoViaPassRecord.OpUser = item.Uid;
                            // The picture is uploaded before the batch call. UploadFile catches
                            // its own failures, so a missing or rejected picture does not stop the
                            // record from being sent.
                            UploadFile(item.HZfile, item.ActTime, lorvoViaPassRecord.ParklotCode);
                            lorvoViaPassRecordInRequestList.Add(lorvoViaPassRecord);
                        }
                        // All records go in one call. On success each record is marked uploaded;
                        // on failure none is, so the same records are fetched again on the next
                        // pass.
                        LorvoViaResponse res2 = lorvoViaService.UpLoadPassRecordIn(lorvoViaPassRecordInRequestList);
                        if (res2.Code == LorvoViaConfig.STATUS_SUCCESS)
                        {
                            foreach (HstParkEnter.HstParkEnterModel item in hstParkEnterModels)
                            {
                                int effect = hstParkEnterService.UpdateHstParkEnterSuccess(item);
                                WriteInfo("车场服务器上报多辆车辆入场数据成功：" + item.CarNumber);
                            }
                        }
                        else
                        {
                            WriteError("车场服务器上报多辆车辆入场数据失败：code：" + res2.Code + "Msg:" + res2.Msg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆到达记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 车辆离场记录上传
        /// </summary>
        private void UploadCarOut()
        {
            bool first = true;
            // Used as milliseconds as it stands, as in UploadCarIn.
            int maxIdleTime = LorvoViaConfig.UploadCarOutInterval;
            int idleTime = 0;
            // Declared outside the loop, so if a later fetch throws, the list from the previous
            // pass is kept and processed again.
            List<HstParkLeave.HstParkLeaveModel> hstParkLeaveModels = null;
            LorvoViaService lorvoViaService = ObjectFactory.GetService<LorvoViaService>();
            HstParkLeave.HstParkLeaveService hstParkLeaveService = ObjectFactory.GetService<HstParkLeave.HstParkLeaveService>();

            while (Status != CommunicatorStatus.Stopped)
            {
                while (!first && Status != CommunicatorStatus.Stopped && idleTime < maxIdleTime)
                {
                    Thread.Sleep(200);
                    idleTime += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                    break;

                idleTime = 0;
                first = false;
                //获取出场流水列表
                try
                {
                    hstParkLeaveModels = hstParkLeaveService.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库出场记录列表时出现错误。", ex);
                }

                try
                {
                    if (hstParkLeaveModels != null && hstParkLeaveModels.Count > 0)
                    {
                        List<LorvoViaPassRecordOutRequest> lorvoViaPassRecordInRequestList = new List<LorvoViaPassRecordOutRequest>();
                        foreach (var item in hstParkLeaveModels)
                        {
                            LorvoViaPassRecordOutRequest lorvoViaPassRecord = new LorvoViaPassRecordOutRequest();
                            string uid = Guid.NewGuid().ToString();
                            uid = uid.Substring(0, 30);
                            hstParkLeaveService.UpdateHzUidToUUid(item.HZuId, uid);
                            item.HZuId = uid;
                            lorvoViaPassRecord.UniqueNo = uid;
                            lorvoViaPassRecord.Plate = item.CarNumber;
                            lorvoViaPassRecord.PlateColor = GetPlateColor(LorvoViaUtil.GetCarColor(item.CarNumber));
                            lorvoViaPassRecord.PassTime = item.ActTime;
                            // The exit lane is looked up from the car's stored out controller
                            // number, then resolved to a controller model as on entry.
                            string outControllerNo = LorvoViaUtil.GetOutControllerNo(item.CarNumber, "OutControllerNo");
                            ControllerModel model = LorvoViaUtil.GetControllerModel(outControllerNo);
                            if (model != null)
                            {
                                lorvoViaPassRecord.LaneCode = model.ControllerNo;
                                if (LorvoViaConfig.RegionName == "太仓站")
                                {
                                    if (model.WorkStationNo == "WS000001")
                                    {
                                        lorvoViaPassRecord.ParklotCode = "300040";
                                    }
                                    if (model.WorkStationNo == "WS000002")
                                    {
                                        lorvoViaPassRecord.ParklotCode = "300039";
                                    }
                                }
                            }
                            if (LorvoViaConfig.RegionName == "太仓南站地下停车场")
                            {
                                lorvoViaPassRecord.ParklotCode = "300041";
                            }
                            lorvoViaPassRecord.PassTypeCode = "50";
                            lorvoViaPassRecord.ExtPassDesc = "";
                            lorvoViaPassRecord.PicPath = "05" + item.ActTime.Substring(2, 6) + lorvoViaPassRecord.ParklotCode + item.ActTime + ".jpg";
                            lorvoViaPassRecord.PlatePicPath = "";
                            // An empty string gives 0, and so does null, because Convert.ToInt32
                            // of a null string returns 0. Any other value must parse as a whole
                            // integer, or the exception abandons the batch.
                            lorvoViaPassRecord.ShouldPay = item.Aeceivable == "" ? 0 : Convert.ToInt32(item.Aeceivable);
                            lorvoViaPassRecord.ActualPay = item.PayMoney == "" ? 0 : Convert.ToInt32(item.PayMoney);
                            CarInDetailModel carInDetailModel = LorvoViaUtil.GetCarInDetailModel(item.CarNumber);
                            if (carInDetailModel != null)
                            {
                                // Set only when entry details for the plate are found; otherwise
                                // InPassTime stays unset.
                                lorvoViaPassRecord.InPassTime = carInDetailModel.InDate.ToString("yyyyMMddHHmmss");
                            }
                            // The entry id sent with the exit record is looked up from the
                            // record's BizSn.
                            string hzidByBizsn = hstParkLeaveService.GetHzidByBizsn(Convert.ToString(item.BizSn));
                            lorvoViaPassRecord.InUniqueNo = hzidByBizsn;
                            lorvoViaPassRecord.OpUser = item.Uid;
                            UploadFile(item.HZfile, item.ActTime, lorvoViaPassRecord.ParklotCode);
                            lorvoViaPassRecordInRequestList.Add(lorvoViaPassRecord);
                        }
                        // As with entries, all records are marked uploaded only when the reply is
                        // STATUS_SUCCESS.
                        LorvoViaResponse res = lorvoViaService.UpLoadPassRecordOut(lorvoViaPassRecordInRequestList);
                        if (res.Code == LorvoViaConfig.STATUS_SUCCESS)
                        {
                            foreach (var item in hstParkLeaveModels)
                            {
                                int effect = hstParkLeaveService.UpdateHstParkLeaveSuccess(item);
                                WriteInfo("车场服务器上报多辆车辆出场数据成功：" + item.CarNumber);
                            }
                        }
                        else
                        {
                            WriteError("车场服务器上报多辆车辆出场数据失败：code：" + res.Code + "msg:" + res.Msg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车场服务器上报多辆车辆出场数据发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 文件上传
        /// </summary>
        private void UploadFile(string imagePath, string passTime, string parkLaneCode)
        {
            string threadName = "停车场过车图片、pda取证图片上传";
            LorvoViaService lorvoViaService = ObjectFactory.GetService<LorvoViaService>();
            // Once a stop is requested, pictures are skipped without logging.
            if (Status != CommunicatorStatus.Stopped)
            {
                try
                {
                    // A missing file is logged as an error, and the record is still sent by the
                    // caller.
                    if (File.Exists(imagePath))
                    {
                        WriteInfo(threadName + imagePath);
                        // passTime must match yyyyMMddHHmmss; otherwise ParseExact throws and the
                        // catch below logs it.
                        LorvoViaUploadFileResponse res = lorvoViaService.UploadFile(imagePath, DateTime.ParseExact(passTime, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture), parkLaneCode);
                        // Picture uploads treat the reply code "00" as success, not
                        // STATUS_SUCCESS.
                        if (res.Code != "00")
                        {
                            WriteError("车场服务器上报停车场入场图片失败：code：" + res.Code + "msg:" + res.Msg);
                            // The failure is also written to the root logger with the file path.
                            Logger.GetRoot().Info(string.Format("上传{0}-图片失败,code:{1},msg:{2}", imagePath, res.Code, res.Msg));
                        }
                        else
                        {
                            WriteInfo("停车场过车图片、pda取证图片上传成功：" + imagePath);
                        }
                    }
                    else
                    {
                        WriteError("车场服务器上报过车图片失败,图片不存在。imagePath：" + imagePath);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged here and never reach the upload loops.
                    WriteError("停车场出场图片上传异常:", ex);
                }
            }
        }

        /**
         * 写入错误日志
         * @param str 日志字符串
         * @param ex 异常类
         */
        private void WriteError(string str, Exception ex = null)
        {
            // A null message becomes empty; an empty message with no exception logs nothing.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;
            if (ex == null)
            {
                // Frame 1 is the caller, so the log prefix reads like "(UploadParkLot:n)". The
                // line part is 0 when no debug symbols are available.
                StackFrame sf = new StackTrace(true).GetFrame(1);
                string location = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
                Logger.Log.Error(location + str);
                LogListView.Error(LogType.ERROR, str);
            }
            else
            {
                // When the exception has an inner exception, that one is logged instead.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.ERROR, str + " : ", ex.InnerException ?? ex);
            }
        }

        /**
         * 写入信息日志
         * @param str 日志字符串
         */
        private void WriteInfo(string str)
        {
            // Blank messages are dropped; otherwise the caller's method and line are prefixed as
            // in WriteError.
            if (string.IsNullOrWhiteSpace(str))
                return;
            StackFrame sf = new StackTrace(true).GetFrame(1);
            string location = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.Log.Info(location + str);
            LogListView.Info(LogType.INFO, str);
        }

        /// <summary>
        /// 底层车牌颜色转化统一颜色
        /// </summary>
        private string GetPlateColor(string plateColor)
        {
            // An unlisted color, including null, returns an empty string.
            string plateColorCode = "";
            switch (plateColor)
            {
                case "蓝":
                    plateColorCode = "0";
                    break;
                case "黄":
                    plateColorCode = "1";
                    break;
                case "黑":
                    plateColorCode = "2";
                    break;
                case "白":
                    plateColorCode = "3";
                    break;
                case "绿":
                    plateColorCode = "4";
                    break;
            }
            return plateColorCode;
        }
    }
}
