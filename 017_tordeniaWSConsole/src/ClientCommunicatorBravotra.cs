/*
 * Pushes parking-facility data from local services to the Bravotra platform through
 * BravotraService, with identifiers and fixed fields taken from BravotraConfig. At start-up it
 * sends park info and the factory relation once, on the calling thread. It then starts thirteen
 * background threads. Each thread repeats a cycle of sleep, read, build requests, send and log for
 * one area. Most threads then tell the source service to mark what was read, but only on a success
 * code. Several threads read pending-change records from UploadService by table name and PKV, and
 * the others read and mark through their own services. The only state the threads share is the
 * inherited Status and the PrintLog helper.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Bravotra;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using tordenia.os.WSModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Park.Area;
using tordenia.os.Park.Berth;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.Car;
using tordenia.os.Park.Card;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Deal;
using tordenia.os.Park.DeviceStatus;
using tordenia.os.Park.Operator;
using tordenia.os.Park.VideoSet;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Uploads this facility's data to the Bravotra platform. Each upload type runs in its own loop
    /// until the communicator reports Closed. A pass reads at most 10 pending records and sends
    /// them in one batch. The local records are marked as uploaded only when the platform answers
    /// with 请求成功.
    /// </summary>
    class ClientCommunicatorBravotra : ClientCommunicatorDefault
    {
        #region Constructors

        /// <summary>
        /// Only hands the address to the base communicator. No Bravotra state is prepared here,
        /// because each upload method fetches its own services when it runs.
        /// </summary>
        public ClientCommunicatorBravotra(string ip, int port)
            : base(ip, port)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the base start-up first, then the two one-shot uploads, so the polling threads
        /// start only after both have returned. An exception from either one leaves StartProcess
        /// before any thread is created. The threads are background threads, so they do not keep
        /// the process alive at shutdown. No reference to them is kept, so they stop only by
        /// reading Status.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();

            UploadParkInfo();
            UploadParkRelation();

            var thr1 = new Thread(UploadLaneInfo) { IsBackground = true };
            thr1.Start();
            var thr2 = new Thread(UploadDeviceInfo) { IsBackground = true };
            thr2.Start();
            var thr3 = new Thread(UploadDeviceStatus) { IsBackground = true };
            thr3.Start();
            var thr4 = new Thread(UploadCarLot) { IsBackground = true };
            thr4.Start();
            var thr5 = new Thread(UploadCarLotCount) { IsBackground = true };
            thr5.Start();
            var thr6 = new Thread(UploadCarOwners) { IsBackground = true };
            thr6.Start();
            var thr7 = new Thread(UploadCertificatesReg) { IsBackground = true };
            thr7.Start();
            var thr8 = new Thread(UploadCarLockInfos) { IsBackground = true };
            thr8.Start();
            var thr9 = new Thread(UploadShiftChangeInfos) { IsBackground = true };
            thr9.Start();
            var thr10 = new Thread(UploadCarInInfos) { IsBackground = true };
            thr10.Start();
            var thr11 = new Thread(UploadCarOutInfos) { IsBackground = true };
            thr11.Start();
            var thr12 = new Thread(UploadChargeInfo) { IsBackground = true };
            thr12.Start();
            var thr13 = new Thread(UploadCardPaymentList) { IsBackground = true };
            thr13.Start();
        }

        /// <summary>
        /// Only delegates to the base. The upload threads are neither joined nor interrupted here.
        /// Each one leaves its loop only when it next checks Status at the top of a pass.
        /// </summary>
        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Writes one result to two sinks. txtContent, the serialized request, goes to the root
        /// logger. viewCotent, a short label such as a plate or a name, goes to LogListView under
        /// LogType.ToBravotra. The callers pass the same batch result for every entry, so a batch
        /// of 10 gives 10 line pairs that share one msg and one level.
        /// </summary>
        private void PrintLog(BravotraResult result, string name, string txtContent, string viewCotent)
        {
            var log = string.Format("{0}{1}。param:【{2}】", name, result.msg, txtContent);
            var view = string.Format("{0}{1}。param【{2}】", name, result.msg, viewCotent);

            // Only the 请求成功 code counts as success. Any other code is written at Error level to
            // both sinks.
            if (result.code == (int)BravotraResultType.请求成功)
            {
                Logger.GetRoot().Info(log);
                LogListView.Info(LogType.ToBravotra, view);
            }
            else
            {
                Logger.GetRoot().Error(log);
                LogListView.Error(LogType.ToBravotra, view);
            }
        }

        /// <summary>
        /// The flag 'Parking/BravotraParking' in SysInfoSet records whether the park has been reported
        /// before. On the first run it is missing, so operatiorType 0 is sent and the flag is
        /// written once that upload succeeds. On every later start operatiorType 1 is sent.
        /// </summary>
        private void UploadParkInfo()
        {
            var operatiorType = 0;

            var service = ObjectFactory.GetService<BravotraService>();
            var svrs = ObjectFactory.GetService<SysInfoSetService>();

            if (!string.IsNullOrEmpty(svrs.GetItemValue("Parking", "BravotraParking")))
            {
                operatiorType = 1;
            }

            // Convert.ToInt32 on the three configured numbers runs outside any try. A value it
            // cannot convert therefore throws out of StartProcess before the upload threads exist.
            var info = new BravotraParkInfoReq
            {
                yardUuid = BravotraConfig.ParkId,
                orgUuid = BravotraConfig.ParkOrgGuuid,
                yardName = BravotraConfig.ParkName,
                yardParkNum = Convert.ToInt32(BravotraConfig.ParkLotNum),
                yardFreeMinute = Convert.ToInt32(BravotraConfig.ParkFreeMin),
                chargeLeaveMinute = Convert.ToInt32(BravotraConfig.ParkLeaveMin),
                factoryCode = BravotraConfig.FactoryCode,
                dataSource = BravotraConfig.FactoryName,
                operatiorType = operatiorType
            };

            // The request is sent on every start. Only operatiorType differs between the first run
            // and later ones, and the platform receives a one-element list.
            var result = service.UploadParkInfo("车场信息上报", new List<BravotraParkInfoReq> { info });
            PrintLog(result, "车场信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.yardName);

            // The flag is written only after the first upload succeeds.
            if (operatiorType == 0 && result.code == (int)BravotraResultType.请求成功)
            {
                svrs.InsertItemValue("Parking", "BravotraParking", "1");
            }
        }

        /// <summary>
        /// Turns each pending Park_Controller record into two requests for the same controller, a
        /// lane and a device. The lane batch is sent first and only logged. result is then
        /// reassigned, so the device upload's code alone decides whether the records are marked.
        /// </summary>
        private void UploadLaneInfo()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var ctrservice = ObjectFactory.GetService<ControllerService>();
            var uservice = ObjectFactory.GetService<UploadService>();

            try
            {
                // Status is checked only at the top of a pass. A pass already under way, sleep
                // included, runs to its end after Close.
                while (Status != CommunicatorStatus.Closed)
                {
                    // The wait comes before the read, so the first lane upload happens about 10
                    // seconds after start.
                    Thread.Sleep(10 * 1000);

                    // PKV holds the ControllerNo. ctrmodels is fetched once for all PKVs, and each
                    // record is then matched with Find.
                    var models = uservice.GetUnuploadInfos("Park_Controller", 10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var ctrmodels = ctrservice.GetUploadControllers(models.Select(p => p.PKV));

                    var lanelist = new List<BravotraLaneInfoReq>();
                    foreach (var model in models)
                    {
                        // For the 解除等待上传 action the controller is rebuilt from the JSON in the
                        // record's Data instead of the live table. For every other action it must
                        // be found in ctrmodels. A null is logged and skipped, but the record
                        // stays in models, so a successful batch marks it too.
                        var ctr = model.Action != (int)UploadActionType.解除等待上传 ? ctrmodels.Find(p => string.Equals(p.ControllerNo, model.PKV)) : Newtonsoft.Json.JsonConvert.DeserializeObject<ControllerModel>(model.Data);
                        if (ctr == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:找不到车道[{1}]", "车道信息上报", model.PKV));
                            continue;
                        }

                        // laneUuid is GetGuidByNo(ParkId, ControllerNo). The device below,
                        // cameras, shift changes and vehicle in/out records all build their
                        // laneUuid with this same call, which is how they refer to this lane.
                        // InOutFlag passes through as laneRunMode, and laneMode and laneType are
                        // fixed.
                        var info = new BravotraLaneInfoReq
                        {
                            laneUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, ctr.ControllerNo),
                            yardUuid = BravotraConfig.ParkId,
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            laneName = ctr.FullName,
                            laneAddress = ctr.Address,
                            laneNumber = ctr.ControllerNo,
                            laneRunMode = ctr.InOutFlag,
                            laneMode = "车牌",
                            laneType = 0,
                            factoryCode = BravotraConfig.FactoryCode,
                            remark = ctr.Remark,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = model.Action
                        };
                        lanelist.Add(info);
                    }

                    // When every record was skipped, lanelist is empty and the empty list is still
                    // sent.
                    var result = service.UploadLaneInfo("车道信息上报", lanelist);

                    foreach (var req in lanelist)
                    {
                        var info = req;
                        PrintLog(result, "车道信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.laneName);
                    }

                    var devlist = new List<BravotraDeviceInfoReq>();
                    foreach (var model in models)
                    {
                        // The same resolution as in the lane loop is done again, so a controller
                        // skipped there is skipped here as well and both lists hold the same
                        // controllers.
                        var ctr = model.Action != (int)UploadActionType.解除等待上传 ? ctrmodels.Find(p => string.Equals(p.ControllerNo, model.PKV)) : Newtonsoft.Json.JsonConvert.DeserializeObject<ControllerModel>(model.Data);
                        if (ctr == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:找不到控制器[{1}]", "车道信息上报", model.PKV));
                            continue;
                        }

                        // deviceUuid and laneUuid are built from the same arguments as the lane's
                        // laneUuid, so the controller device points at its own lane. deviceType 1
                        // is fixed.
                        var info = new BravotraDeviceInfoReq
                        {
                            deviceUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, ctr.ControllerNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            laneUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, ctr.ControllerNo),
                            deviceName = ctr.DeviceName,
                            deviceModel = ctr.DeviceType,
                            remark = ctr.Remark,
                            dataSource = BravotraConfig.FactoryName,
                            deviceType = 1,
                            operatiorType = model.Action,
                            factoryCode = BravotraConfig.FactoryCode,
                        };
                        devlist.Add(info);
                    }

                    result = service.UploadDeviceInfo("车道信息上报", devlist);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        uservice.UpdateUploadSuccess(models);
                    }

                    foreach (var req in devlist)
                    {
                        var info = req;
                        PrintLog(result, "设备信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.deviceName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the stack trace under this upload's label and rethrows. Leaving a thread's
                // start method, the exception is unhandled, and by default .NET ends the process
                // for an unhandled exception on any thread, background ones included.
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "车道信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Reports cameras from pending Park_VideoSet records. PKV holds the camera's AutoID as
        /// text and is converted with Convert.ToInt32 both for the query and for the match. A
        /// non-numeric PKV therefore throws into the catch below.
        /// </summary>
        private void UploadDeviceInfo()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var vsservice = ObjectFactory.GetService<VideoSetService>();
            var uservice = ObjectFactory.GetService<UploadService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(10 * 1000);

                    var models = uservice.GetUnuploadInfos("Park_VideoSet", 10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var vsmodels = vsservice.GetVideoSets(models.Select(p => Convert.ToInt32(p.PKV)).ToList());
                    // A null list skips the pass without marking, so the same records are read
                    // again after the next sleep. An empty list goes on, and every record not in
                    // the 解除等待上传 action is logged as not found.
                    if (vsmodels == null)
                    {
                        continue;
                    }

                    var devlist = new List<BravotraDeviceInfoReq>();
                    foreach (var model in models)
                    {
                        // Records in the 解除等待上传 action take the camera from their stored Data
                        // JSON. All others must match a live VideoSet by AutoID.
                        var vs = model.Action != (int)UploadActionType.解除等待上传 ? vsmodels.Find(p => p.AutoID == Convert.ToInt32(model.PKV)) : Newtonsoft.Json.JsonConvert.DeserializeObject<VideoSetModel>(model.Data);
                        if (vs == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:找不到相机{1}]", "设备信息上报", model.PKV));
                            continue;
                        }

                        // deviceUuid uses GetGuidById with the camera's AutoID. laneUuid uses
                        // GetGuidByNo with ControllerNo1, the call UploadLaneInfo makes for that
                        // controller's lane. deviceName joins the two, so AutoID 7 on controller
                        // "02" gives "7_02".
                        var info = new BravotraDeviceInfoReq
                        {
                            deviceUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, vs.AutoID),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            laneUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, vs.ControllerNo1),
                            deviceName = string.Format("{0}_{1}", vs.AutoID, vs.ControllerNo1),
                            deviceModel = "网络摄像机",
                            remark = vs.Remark,
                            dataSource = BravotraConfig.FactoryName,
                            deviceType = 1,
                            operatiorType = model.Action,
                            factoryCode = BravotraConfig.FactoryCode,
                        };
                        devlist.Add(info);
                    }

                    // The batch is sent even when every camera was skipped. On success, all
                    // records read in this pass are marked.
                    var result = service.UploadDeviceInfo("设备信息上报", devlist);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        uservice.UpdateUploadSuccess(models);
                    }

                    foreach (var req in devlist)
                    {
                        var info = req;
                        PrintLog(result, "设备信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.deviceName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "设备信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Sends current device states every 10 seconds and marks nothing afterwards. Whatever
        /// GetDeviceStatus returns is sent again on each pass, and no count limit is passed to it.
        /// Each row becomes one entry for the device. When its ControllerNo matches a controller,
        /// it adds a second entry with the controller's uuid and the same time and state. So 3 rows
        /// whose controllers are all found give 6 entries.
        /// </summary>
        private void UploadDeviceStatus()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var ctrservice = ObjectFactory.GetService<ControllerService>();
            var dservice = ObjectFactory.GetService<DeviceStatusService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(10 * 1000);

                    var models = dservice.GetDeviceStatus();
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var ctrmodels = ctrservice.GetUploadControllers(models.Select(p => p.ControllerNo));
                    // A null controller list skips the whole pass, device entries included. An
                    // empty list still lets the device entries through without controller entries.
                    if (ctrmodels == null)
                    {
                        continue;
                    }

                    var lanelist = new List<BravotraDeviceStatusReq>();
                    foreach (var video in models)
                    {
                        // lastSyncStatuTime is DateTime.Ticks, the count of 100-nanosecond
                        // intervals since 0001-01-01, so one second equals 10,000,000 ticks. Every
                        // time field set in this class uses the same unit.
                        var info = new BravotraDeviceStatusReq
                        {
                            deviceUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, video.AutoId),
                            lastSyncStatuTime = video.StatusTime.Ticks,
                            deviceStatus = video.DeviceStatus
                        };
                        lanelist.Add(info);

                        var ctr = ctrmodels.Find(p => string.Equals(p.ControllerNo, video.ControllerNo));
                        if (ctr != null)
                        {
                            var req = new BravotraDeviceStatusReq
                            {
                                deviceUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, ctr.ControllerNo),
                                lastSyncStatuTime = video.StatusTime.Ticks,
                                deviceStatus = video.DeviceStatus
                            };
                            lanelist.Add(req);
                        }
                    }

                    var result = service.UploadDeviceStatus("设备状态上报", lanelist);
                    foreach (var req in lanelist)
                    {
                        // Only a deviceStatus of 1 is labelled 在线. Every other value shows as 离线
                        // in the view.
                        var str = req.deviceStatus == 1 ? "在线" : "离线";
                        PrintLog(result, "设备状态上报", Newtonsoft.Json.JsonConvert.SerializeObject(req), string.Format("{0}:{1}", req.deviceUuid, str));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "设备状态上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Reports berths from pending PLS_ParkLotInfo records every 3 seconds. PKV is the
        /// ParkLotNo, used both to query BerthService and to match its result.
        /// </summary>
        private void UploadCarLot()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var bservice = ObjectFactory.GetService<BerthService>();
            var uservice = ObjectFactory.GetService<UploadService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(3 * 1000);

                    var models = uservice.GetUnuploadInfos("PLS_ParkLotInfo", 10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var bmodels = bservice.GetBerths(models.Select(p => p.PKV).ToList());
                    if (bmodels == null)
                    {
                        continue;
                    }

                    var infos = new List<BravotraCarLotReq>();
                    foreach (var model in models)
                    {
                        // Records in the 解除等待上传 action use the berth stored in Data. Others need a
                        // live berth with the same ParkLotNo.
                        var lot = model.Action != (int)UploadActionType.解除等待上传 ? bmodels.Find(p => string.Equals(model.PKV, p.ParkLotNo)) : Newtonsoft.Json.JsonConvert.DeserializeObject<ParkLotModel>(model.Data);
                        if (lot == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:找不到车位[{1}]", "车位信息上报", model.PKV));
                            continue;
                        }

                        // Every berth goes out as type 1 with the fixed text 月租车位 and an empty
                        // personUuid. Only the lot number and the uuid built from it vary per lot.
                        var info = new BravotraCarLotReq
                        {
                            lotUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, lot.ParkLotNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            lotTypeValue = 1,
                            lotTypeText = "月租车位",
                            lotNo = lot.ParkLotNo,
                            personUuid = "",
                            factoryCode = BravotraConfig.FactoryCode,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = model.Action
                        };
                        infos.Add(info);
                    }

                    var result = service.UploadCarLotList("车位信息上报", infos);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        uservice.UpdateUploadSuccess(models);
                    }

                    foreach (var req in infos)
                    {
                        var info = req;
                        PrintLog(result, "车位信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.lotNo);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "车位信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Sends the remaining space count every 3 seconds, read fresh from GetRealtimeStallInfo.
        /// Nothing is marked, so a value is sent on each pass even when it has not changed. A null
        /// result skips the pass.
        /// </summary>
        private void UploadCarLotCount()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var dservice = ObjectFactory.GetService<tordenia.os.Park.Area.AreaService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(3 * 1000);

                    var model = dservice.GetRealtimeStallInfo();
                    if (model == null)
                    {
                        continue;
                    }

                    // A negative Available is sent as 0: Available -3 gives remainParkNum 0, while
                    // 12 stays 12. syncTime comes from the local DateTime.Now, not UTC, in ticks.
                    var info = new BravotraCarLotCountReq
                    {
                        yardUuid = BravotraConfig.ParkId,
                        remainParkNum = model.Available < 0 ? 0 : model.Available,
                        syncTime = DateTime.Now.Ticks
                    };

                    var result = service.UploadCarLotCount("车位数上报", new List<BravotraCarLotCountReq> { info });
                    PrintLog(result, "车位数上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), string.Format("{0}:[{1}]", info.yardUuid, info.remainParkNum));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "车位数上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Polls pending Pub_HR_User records every second. PKV is the UserNo used both to query
        /// UserService and to match the returned users.
        /// </summary>
        private void UploadCarOwners()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var uservice = ObjectFactory.GetService<UploadService>();
            var userservice = ObjectFactory.GetService<UserService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(1 * 1000);

                    var models = uservice.GetUnuploadInfos("Pub_HR_User", 10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var umodels = userservice.GetUsers(models.Select(p => p.PKV).ToList());
                    if (umodels == null)
                    {
                        continue;
                    }

                    var infos = new List<BravotraCarOwerReq>();
                    foreach (var model in models)
                    {
                        var user = model.Action != (int)UploadActionType.解除等待上传 ? umodels.Find(p => string.Equals(model.PKV, p.UserNo)) : Newtonsoft.Json.JsonConvert.DeserializeObject<UserModel>(model.Data);
                        if (user == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:找不到车主[{1}]", "车主信息上报", model.PKV));
                            continue;
                        }

                        // personUuid comes from GetGuidByNo(ParkId, UserNo). UploadCertificatesReg
                        // builds a card's personUuid from ParkId and the card's UserNo with the
                        // same call, which links an owner to their certificates. The person type
                        // is fixed at 0 业主, and the driving-licence fields are blank.
                        var info = new BravotraCarOwerReq
                        {
                            personUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, user.UserNo),
                            personNo = user.UserNo,
                            orgUuid = BravotraConfig.ParkId,
                            personName = user.FstName,
                            personCard = user.IdentityNo,
                            personPhone = user.Mobile,
                            personTypeValue = 0,
                            personTypeText = "业主",
                            address = user.HomeAddr,
                            drivingLicensePic = "",
                            drivingLicense = "",
                            factoryCode = BravotraConfig.FactoryCode,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = model.Action
                        };
                        infos.Add(info);
                    }

                    var result = service.UploadCarOwers("车主信息上报", infos);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        uservice.UpdateUploadSuccess(models);
                    }

                    foreach (var req in infos)
                    {
                        var info = req;
                        PrintLog(result, "车主信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.personName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "车主信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Reports each pending Pub_CardInfo record twice, as a certificate registration and as a
        /// release record. A card must pass three lookups in order: the card, a car bound to its
        /// CardNo, and the operator with its IssueOperID. Failing any lookup logs the card and
        /// leaves it out of both lists. Both uploads are always sent, even when the first fails.
        /// The records are marked only if both codes are 请求成功.
        /// </summary>
        private void UploadCertificatesReg()
        {
            var log = "凭证上报";
            var service = ObjectFactory.GetService<BravotraService>();
            var uservice = ObjectFactory.GetService<UploadService>();
            var cservice = ObjectFactory.GetService<CarService>();
            var csrvice = ObjectFactory.GetService<CardService>();
            var oservice = ObjectFactory.GetService<tordenia.os.Pub.Operator.OperatorService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(1 * 1000);

                    var models = uservice.GetUnuploadInfos("Pub_CardInfo", 10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    // A null from the card query or the car query skips the pass unmarked, so the
                    // same records come back on the next read.
                    var cmodels = csrvice.GetCards(models.Select(p => p.PKV).ToList());
                    if (cmodels == null)
                    {
                        continue;
                    }

                    var carcards = cservice.GetCarsByCardNos(cmodels.Select(p => p.CardNo).ToList());
                    if (carcards == null)
                    {
                        continue;
                    }

                    var certificateregs = new List<BravotraCertificateRegReq>();
                    var retificatepubs = new List<BravotraCertificatePubReq>();
                    foreach (var model in models)
                    {
                        var card = model.Action != (int)UploadActionType.解除等待上传 ? cmodels.Find(p => string.Equals(model.PKV, p.CardNo)) : Newtonsoft.Json.JsonConvert.DeserializeObject<CardModel>(model.Data);
                        if (card == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:卡找不到[{1}]", log, model.PKV));
                            continue;
                        }

                        var carcard = carcards.Find(p => string.Equals(p.CardNo, card.CardNo));
                        if (carcard == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:车辆找不到[{1}]", log, model.PKV));
                            continue;
                        }

                        // The operator is fetched one card at a time inside the loop, so a pass
                        // makes up to 10 GetOperatorByID calls.
                        var op = oservice.GetOperatorByID(card.IssueOperID);
                        if (op == null)
                        {
                            Logger.GetRoot().Info(string.Format("{0}:操作员找不到[{1}]", log, carcard.CreateOperID));
                            continue;
                        }

                        // certificateUuid is GetGuidByNo(ParkId, CardNo) in both requests, which
                        // ties a release to its registration. The vehicle fields come from the
                        // bound car, and EngineCapacity is sent as its ToString text.
                        var info = new BravotraCertificateRegReq
                        {
                            certificateUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, card.CardNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            factoryCode = BravotraConfig.FactoryCode,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = model.Action,
                            personUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, card.UserNo),
                            certificateNo = card.CardNo,
                            certificateTypeValue = 1,
                            certificateTypeText = card.ParkCardType,
                            vehicleNo = carcard.LicensePlate,
                            vehicleType = carcard.CarType,
                            vehicleBrand = carcard.BrandName,
                            vehicleColor = carcard.PlateColor,
                            vehicleEmissions = carcard.EngineCapacity.ToString(),
                            operUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, op.UserNo),
                            operName = op.OperName
                        };
                        certificateregs.Add(info);

                        // The release's own uuid uses GetGuidById with the card's AutoId.
                        // beginTime and endTime are StartDate and SuspendDate in ticks.
                        // ConvertCardStatus is called twice on the same Status, once for the value
                        // (Item1) and once for the text (Item2).
                        var certificatepub = new BravotraCertificatePubReq
                        {
                            certificateReleaseUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, card.AutoId),
                            certificateUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, card.CardNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            factoryCode = BravotraConfig.FactoryCode,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = model.Action,
                            beginTime = card.StartDate.Ticks,
                            endTime = card.SuspendDate.Ticks,
                            billingCategoryRid = card.ParkCardTypeID.ToString(),
                            billingCategoryName = card.ParkCardType,
                            regAutoPlate = card.CarInfo.LicensePlate,
                            certificateTypeValue = BravotraUtil.ConvertCardStatus(card.Status).Item1,
                            certificateTypeText = BravotraUtil.ConvertCardStatus(card.Status).Item2
                        };
                        retificatepubs.Add(certificatepub);
                    }

                    var rresult = service.UploadCertificatesReg(log, certificateregs);
                    foreach (var req in certificateregs)
                    {
                        PrintLog(rresult, log, Newtonsoft.Json.JsonConvert.SerializeObject(req), req.vehicleNo);
                    }

                    log = "凭证发行记录上报";
                    var ppresult = service.UploadCertificatesPub(log, retificatepubs);
                    foreach (var req in retificatepubs)
                    {
                        PrintLog(ppresult, log, Newtonsoft.Json.JsonConvert.SerializeObject(req), req.certificateUuid);
                    }

                    // Marking needs both results, so a failed release upload leaves the records
                    // pending. The next pass then sends their registrations again.
                    if (rresult.code == (int)BravotraResultType.请求成功 && ppresult.code == (int)BravotraResultType.请求成功)
                    {
                        uservice.UpdateUploadSuccess(models);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", log, ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Each 3-second pass sends two separate batches through UploadLockCarList: cars from
        /// GetLockCars, then cars from GetUnLockCars. No count limit is passed to either query. On
        /// success, that batch's AutoIds go to UpdateUploadStatus with the matching
        /// LockCarActionType, 上锁 or 解锁. One batch can therefore succeed while the other fails.
        /// </summary>
        private void UploadCarLockInfos()
        {
            var log = "锁车上报";
            var service = ObjectFactory.GetService<BravotraService>();
            var dservice = ObjectFactory.GetService<CarService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(3 * 1000);

                    // log is reset at each pass because the unlock batch changes it. The catch
                    // reports whichever label was set last.
                    log = "锁车上报";
                    var lockmodels = dservice.GetLockCars();
                    if (lockmodels != null && lockmodels.Count > 0)
                    {
                        var lockinfo = new List<BravotraLockCarReq>();
                        foreach (var model in lockmodels)
                        {
                            var info = new BravotraLockCarReq();
                            info.FromLockCarModel(model);
                            lockinfo.Add(info);
                        }

                        var lresult = service.UploadLockCarList(log, lockinfo);
                        if (lresult.code == (int)BravotraResultType.请求成功)
                        {
                            dservice.UpdateUploadStatus(lockmodels.Select(p => p.AutoId).ToList(), (int)LockCarActionType.上锁);
                        }

                        foreach (var info in lockinfo)
                        {
                            var req = info;
                            PrintLog(lresult, log, Newtonsoft.Json.JsonConvert.SerializeObject(req), req.plateNo);
                        }
                    }

                    var unlockmodels = dservice.GetUnLockCars();
                    if (unlockmodels != null && unlockmodels.Count > 0)
                    {
                        log = "解锁上报";
                        var lockinfo = new List<BravotraLockCarReq>();
                        foreach (var model in unlockmodels)
                        {
                            var info = new BravotraLockCarReq();
                            info.FromLockCarModel(model);
                            lockinfo.Add(info);
                        }

                        var lresult = service.UploadLockCarList(log, lockinfo);
                        if (lresult.code == (int)BravotraResultType.请求成功)
                        {
                            dservice.UpdateUploadStatus(unlockmodels.Select(p => p.AutoId).ToList(), (int)LockCarActionType.解锁);
                        }

                        foreach (var info in lockinfo)
                        {
                            var req = info;
                            PrintLog(lresult, log, Newtonsoft.Json.JsonConvert.SerializeObject(req), req.plateNo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", log, ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Reports finished shifts every second from GetWorkOutList(10). On success their
        /// ExchangeWorkIDs are passed to UpdateStatus. Every entry has operatiorType 0, blank
        /// take-over operator fields, and zero manual and illegal gate openings. Only the values
        /// read from the shift vary.
        /// </summary>
        private void UploadShiftChangeInfos()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var oservice = ObjectFactory.GetService<tordenia.os.Park.Operator.OperatorService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(1 * 1000);

                    var models = oservice.GetWorkOutList(10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var infos = new List<BravotraShiftChangeReq>();
                    foreach (var model in models)
                    {
                        // workTimeBtime is WorkDate and shiftWorkTime is SignOutDate, both in
                        // ticks. inVehicleNum takes InCardCount and outVehicleNum takes CarCount.
                        // The money fields copy ReceivableAmount, RealAmount, FreeAmount and
                        // DiscountReality as they are.
                        var info = new BravotraShiftChangeReq
                        {
                            shiftUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.ExchangeWorkID),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            factoryCode = BravotraConfig.FactoryCode,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = 0,
                            laneUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, model.ControllerNo),
                            currentOperUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.OperId),
                            currerntOperName = model.OperName,
                            takeOverOperUuid = "",
                            takeOverOperName = "",
                            workTimeBtime = model.WorkDate.Ticks,
                            shiftWorkTime = model.SignOutDate.Ticks,
                            totalMoney = model.ReceivableAmount,
                            actualMoney = model.RealAmount,
                            freeMoney = model.FreeAmount,
                            deductibleMoney = model.DiscountReality,
                            manualOpenGateNum = 0,
                            illegalOpenGateNum = 0,
                            inVehicleNum = model.InCardCount,
                            outVehicleNum = model.CarCount
                        };
                        infos.Add(info);
                    }

                    var result = service.UploadShiftChangeList("换班信息上报", infos);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        oservice.UpdateStatus(models.Select(p => p.ExchangeWorkID).ToList());
                    }

                    foreach (var info in infos)
                    {
                        var req = info;
                        PrintLog(result, "换班信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(req), req.shiftUuid);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "换班信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Every 3 seconds reads up to 10 entry records selected by their send flag. On success
        /// their InSeqNo values go to UpdateCarInDetailUploadStatus. inUuid is GetGuidById(ParkId,
        /// InSeqNo), the same call UploadCarOutInfos makes for a departure's inUuid, and this pairs
        /// an exit with its entry.
        /// </summary>
        private void UploadCarInInfos()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var cservice = ObjectFactory.GetService<CarService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(3 * 1000);

                    var models = cservice.GetUploadCarInDetailListBySendFlag(10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var infos = new List<BravotraCarInReq>();
                    foreach (var model in models)
                    {
                        // IsHandIn selects both the OperMode value and its text, so the two always
                        // agree. billingCategoryName is 月租卡 only when CardStatus equals 月租卡未过期,
                        // and any other status is sent as 临时卡. autoPlate and regautoPlate both
                        // carry InLicensePlate. The operator fields are blank.
                        var info = new BravotraCarInReq
                        {
                            inUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.InSeqNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            factoryCode = BravotraConfig.FactoryCode,
                            laneUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, model.InControllerNo),
                            yardUuid = BravotraConfig.ParkId,
                            typeValue = model.IsHandIn ? (int)OperMode.HandOpen : (int)OperMode.AUTO,
                            typeText = model.IsHandIn ? "手动开闸" : "正常开闸",
                            certificateText = "车牌",
                            billingCategoryName = model.CardStatus == (int)CardStatus.月租卡未过期 ? "月租卡" : "临时卡",
                            inTime = model.InDate.Ticks,
                            autoPlate = model.InLicensePlate,
                            regautoPlate = model.InLicensePlate,
                            vehicleBigpic = model.InPhoto,
                            vehiclePicFull = model.InPlatePhoto,
                            vehicleSmallpic = model.PhotoCertificate,
                            personName = model.InInCanvas,
                            vehicleAttributes = model.PlateColor,
                            certificateProperty = "",
                            operUuid = "",
                            operName = "",
                            remark = "",
                            dataSource = BravotraConfig.FactoryName
                        };
                        infos.Add(info);
                    }

                    var result = service.UploadCarInList("车辆入场信息上报", infos);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        cservice.UpdateCarInDetailUploadStatus(models.Select(p => p.InSeqNo).ToList());
                    }

                    foreach (var info in infos)
                    {
                        var req = info;
                        PrintLog(result, "车辆入场信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(req), req.autoPlate);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "车辆入场信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Reads up to 10 exit records every 3 seconds. A record without an exit time or an exit
        /// plate is left out of the batch. Its CardInOutID is still among those passed to
        /// UpdateParkOutDetailStatus when the batch succeeds.
        /// </summary>
        private void UploadCarOutInfos()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var cservice = ObjectFactory.GetService<CarService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(3 * 1000);

                    var models = cservice.GetParkOutDetailList(10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var infos = new List<BravotraCarOutReq>();
                    foreach (var model in models)
                    {
                        if (!model.OutDateTime.HasValue || string.IsNullOrEmpty(model.OutLicensePlate))
                        {
                            continue;
                        }

                        // outUuid comes from CardInOutID and inUuid from InSeqNo, so an exit
                        // refers to the entry uuid that UploadCarInInfos built. A missing
                        // InDateTime is sent as 0. outTime cannot be 0 here, because records
                        // without OutDateTime were skipped above.
                        var info = new BravotraCarOutReq
                        {
                            outUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.CardInOutID),
                            inUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.InSeqNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            laneUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, model.OutControllerNo),
                            yardUuid = BravotraConfig.ParkId,
                            factoryCode = BravotraConfig.FactoryCode,
                            typeValue = model.IsHandIn ? (int)OperMode.HandOpen : (int)OperMode.AUTO,
                            typeText = model.IsHandIn ? "手动开闸" : "正常开闸",
                            regAutoPlate = model.InLicensePlate,
                            outAutoPlate = model.OutLicensePlate,
                            certificateText = "车牌",
                            billingCategoryName = model.CardStatus == (int)CardStatus.月租卡未过期 ? "月租卡" : "临时卡",
                            inTime = model.InDateTime == null ? 0 : model.InDateTime.Value.Ticks,
                            outTime = model.OutDateTime == null ? 0 : model.OutDateTime.Value.Ticks,
                            vehicleBigpic = model.OutPhoto,
                            outPlatepic = model.PlatePhotoOut,
                            vehicleSmallpic = model.OutInCanvas,
                            personUuid = "",
                            personName = "",
                            vehicleAttributes = model.PlateColor,
                            staylasts = "",
                            remark = "",
                            operName = "",
                            dataSource = BravotraConfig.FactoryName,
                            operUuid = ""
                        };
                        infos.Add(info);
                    }

                    var result = service.UploadCarOutList("车辆出场信息上报", infos);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        cservice.UpdateParkOutDetailStatus(models.Select(p => p.CardInOutID).ToList());
                    }

                    foreach (var info in infos)
                    {
                        var req = info;
                        PrintLog(result, "车辆出场信息上报", Newtonsoft.Json.JsonConvert.SerializeObject(req), req.outAutoPlate);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "车辆出场信息上报", ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Each second runs two independent phases that both send BravotraChargeReq lists through
        /// UploadChargeList: central payments made after exit, then payments taken at the exit.
        /// Each phase reads up to 10 rows and marks them through its own service only when its own
        /// upload succeeds. A failure in one phase therefore does not hold back the other.
        /// </summary>
        private void UploadChargeInfo()
        {
            var log = "车辆缴费记录上报";
            var service = ObjectFactory.GetService<BravotraService>();
            var dservice = ObjectFactory.GetService<DealService>();
            var cservice = ObjectFactory.GetService<CarService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(1 * 1000);

                    log = "出场后中央缴费记录";
                    var lst1 = new List<BravotraChargeReq>();
                    var results = dservice.GetUploadInOutChargeCenterDataList(10);
                    if (results != null && results.Count > 0)
                    {
                        // CardInId is converted with Convert.ToInt32 to query car-out rows by
                        // OutSeqNo. Each payment then takes as tokenId the plate of the row whose
                        // OutSeqNo equals its CardInId. When no car-out rows come back, nothing is
                        // sent or marked, and the same payments are read again on the next pass.
                        var carcards = cservice.GetCarOutByOutSeqNo(results.Select(p => Convert.ToInt32(p.CardInId)).ToList());
                        if (carcards != null && carcards.Count > 0)
                        {
                            foreach (var model in results)
                            {
                                var carcard = carcards.Find(p => p.OutSeqNo == model.CardInId);
                                if (carcard == null)
                                {
                                    continue;
                                }

                                var charge = new BravotraChargeReq();
                                charge.FromInOutChargeCenterModel(model);
                                charge.tokenId = carcard.LicensePlate;

                                lst1.Add(charge);
                            }

                            // Payments with no matching car-out row are absent from lst1. Their
                            // AutoIds are still in results, so they are marked with the rest on
                            // success.
                            var result = service.UploadChargeList(log, lst1);
                            if (result.code == (int)BravotraResultType.请求成功)
                            {
                                dservice.UpdateUploadInOutChargeCenterStatus(results.Select(p => p.AutoId).ToList());
                            }

                            foreach (var req in lst1)
                            {
                                var info = req;
                                PrintLog(result, log, Newtonsoft.Json.JsonConvert.SerializeObject(info), string.Format("{0}:{1}", info.tradingNo, info.tranamount));
                            }
                        }
                    }

                    log = "出口缴费记录";
                    var lst2 = new List<BravotraChargeReq>();
                    // Exit payments without an OutControllerNo are left out of the request. On
                    // success, the AutoID of every row read, including the ones left out, is
                    // passed to GetParkInOutDetailStatus.
                    var datas = cservice.GetParkInOutDetailList(10);
                    if (datas != null && datas.Count > 0)
                    {
                        foreach (var model in datas)
                        {
                            if (string.IsNullOrEmpty(model.OutControllerNo))
                            {
                                continue;
                            }

                            var charge = new BravotraChargeReq();
                            charge.FromCarOutDetailModel(model);
                            lst2.Add(charge);
                        }

                        var result = service.UploadChargeList(log, lst2);
                        if (result.code == (int)BravotraResultType.请求成功)
                        {
                            cservice.GetParkInOutDetailStatus(datas.Select(p => p.AutoID).ToList());
                        }

                        foreach (var req in lst2)
                        {
                            var info = req;
                            PrintLog(result, log, Newtonsoft.Json.JsonConvert.SerializeObject(info), string.Format("{0}:{1}", info.tradingNo, info.tranamount));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", log, ex.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// Sends only release records for pending Pub_CardInfo records every 10 seconds, matching
        /// cards by CardNo. Its requests carry the same fields as the release half of
        /// UploadCertificatesReg.
        /// </summary>
        private void UploadCertificatesPub()
        {
            var service = ObjectFactory.GetService<BravotraService>();
            var uservice = ObjectFactory.GetService<UploadService>();
            var cservice = ObjectFactory.GetService<CardService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(10 * 1000);

                    var models = uservice.GetUnuploadInfos("Pub_CardInfo", 10);
                    if (models == null || models.Count == 0)
                    {
                        continue;
                    }

                    var cmodels = cservice.GetCards(models.Select(p => p.PKV).ToList());
                    if (cmodels == null || cmodels.Count == 0)
                    {
                        return;
                    }

                    var infos = new List<BravotraCertificatePubReq>();
                    foreach (var model in models)
                    {
                        var card = cmodels.Find(p => string.Equals(p.CardNo, model.PKV));

                        var info = new BravotraCertificatePubReq
                        {
                            certificateReleaseUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, card.AutoId),
                            certificateUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, card.CardNo),
                            orgUuid = BravotraConfig.ParkOrgGuuid,
                            yardUuid = BravotraConfig.ParkId,
                            factoryCode = BravotraConfig.FactoryCode,
                            dataSource = BravotraConfig.FactoryName,
                            operatiorType = model.Action,
                            beginTime = card.StartDate.Ticks,
                            endTime = card.SuspendDate.Ticks,
                            billingCategoryRid = card.ParkCardTypeID.ToString(),
                            billingCategoryName = card.ParkCardType,
                            regAutoPlate = card.CarInfo.LicensePlate,
                            certificateTypeValue = BravotraUtil.ConvertCardStatus(card.Status).Item1,
                            certificateTypeText = BravotraUtil.ConvertCardStatus(card.Status).Item2
                        };
                        infos.Add(info);
                    }

                    var result = service.UploadCertificatesPub("凭证发行记录上报", infos);
                    if (result.code == (int)BravotraResultType.请求成功)
                    {
                        uservice.UpdateUploadSuccess(models);
                    }

                    foreach (var req in infos)
                    {
                        var info = req;
                        PrintLog(result, "凭证发行记录上报", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.certificateUuid);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", "凭证发行记录上报", ex.StackTrace));
                throw;
            }
        }

        private void UploadGateOpenStatistics()
        {
        }

        private void UploadGroundSenseRecords()
        {
        }

        /// <summary>
        /// Sends the factory-to-park relation once at start. It uses the same first-run rule as
        /// park info, with the flag 'Parking/BravotraFactory': operatiorType 0 on the first run and 1
        /// afterwards.
        /// </summary>
        private void UploadParkRelation()
        {
            var operatiorType = 0;

            var service = ObjectFactory.GetService<BravotraService>();
            var svrs = ObjectFactory.GetService<SysInfoSetService>();

            if (!string.IsNullOrEmpty(svrs.GetItemValue("Parking", "BravotraFactory")))
            {
                operatiorType = 1;
            }

            // matchUuid and remark are sent empty. The location fields come straight from
            // BravotraConfig. As with park info, the call is outside any try, so an exception here
            // leaves StartProcess before the threads start.
            var info = new BravotraFactoryReq
            {
                matchUuid = "",
                orgUuid = BravotraConfig.ParkOrgGuuid,
                yardUuid = BravotraConfig.ParkId,
                factoryCode = BravotraConfig.FactoryCode,
                factoryName = BravotraConfig.FactoryName,
                province = BravotraConfig.ParkProvince,
                city = BravotraConfig.ParkCity,
                area = BravotraConfig.ParkDistrict,
                address = BravotraConfig.ParkAddress,
                mapCoordinate = BravotraConfig.ParkCoordinate,
                remark = "",
                dataSource = BravotraConfig.FactoryName,
                operatiorType = operatiorType
            };

            // The request goes out as a one-element list, and the log view shows the factory name.
            var result = service.UploadFactoryRela("厂家和安心加车场匹配关系", new List<BravotraFactoryReq> { info });
            PrintLog(result, "厂家和安心加车场匹配关系", Newtonsoft.Json.JsonConvert.SerializeObject(info), info.factoryName);

            // The flag is written only after the first call succeeds.
            if (operatiorType == 0 && result.code == (int)BravotraResultType.请求成功)
            {
                svrs.InsertItemValue("Parking", "BravotraFactory", "1");
            }
        }

        /// <summary>
        /// Each second sends two kinds of card payment through UploadCardPaymentList: monthly-card
        /// payments, then stored-value recharges. Each kind has its own batch and is marked by
        /// SeqNo through its own update call. Rows without a LicensePlate are left out of the
        /// request, but their SeqNo is still passed to the update call when the batch succeeds.
        /// </summary>
        private void UploadCardPaymentList()
        {
            var log = "车位信息上报";
            var service = ObjectFactory.GetService<BravotraService>();
            var dservice = ObjectFactory.GetService<DealService>();

            try
            {
                while (Status != CommunicatorStatus.Closed)
                {
                    Thread.Sleep(1 * 1000);

                    //月结
                    log = "车场收费记录(月卡)";
                    // Monthly payments are read up to 10 at a time. The recharge query below is
                    // called with the variable charge, set to 1, instead.
                    var monthlydata = dservice.GetMonthlyPaymentList(10);
                    if (monthlydata != null && monthlydata.Count > 0)
                    {
                        var infos = new List<BravotraPaymentReq>();
                        foreach (var model in monthlydata)
                        {
                            if (string.IsNullOrEmpty(model.LicensePlate))
                            {
                                continue;
                            }

                            var info = new BravotraPaymentReq();
                            info.FromMonthlyPaymentModel(model);
                            infos.Add(info);
                        }

                        // When every row lacks a plate, infos is empty and the empty list is still
                        // sent.
                        var result = service.UploadCardPaymentList(log, infos);
                        if (result.code == (int)BravotraResultType.请求成功)
                        {
                            dservice.UpdateMonthlyPaymentStatus(monthlydata.Select(p => p.SeqNo).ToList());
                        }

                        foreach (var info in infos)
                        {
                            var req = info;
                            PrintLog(result, log, Newtonsoft.Json.JsonConvert.SerializeObject(req), string.Format("{0}:{1}", req.payUuid, req.actualMoney));
                        }
                    }

                    //储值卡
                    log = "车场收费记录(储值卡)";
                    var charge = 1;
                    var storedvalueList = dservice.GetUploadRechargeData(charge);
                    if (storedvalueList != null && storedvalueList.Count > 0)
                    {
                        var infos = new List<BravotraPaymentReq>();
                        foreach (var model in storedvalueList)
                        {
                            if (string.IsNullOrEmpty(model.LicensePlate))
                            {
                                continue;
                            }

                            var info = new BravotraPaymentReq();
                            info.FromRechargeModel(model);
                            infos.Add(info);
                        }

                        // Recharges are sent and marked on their own, so a failed monthly batch
                        // above does not stop this one.
                        var result = service.UploadCardPaymentList(log, infos);
                        if (result.code == (int)BravotraResultType.请求成功)
                        {
                            dservice.UpdateRechargeDataStatus(storedvalueList.Select(p => p.SeqNo).ToList());
                        }

                        foreach (var info in infos)
                        {
                            var req = info;
                            PrintLog(result, log, Newtonsoft.Json.JsonConvert.SerializeObject(req), string.Format("{0}:{1}", req.payUuid, req.actualMoney));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}:{1}]", log, ex.StackTrace));
                throw;
            }
        }

        #endregion
    }
}
