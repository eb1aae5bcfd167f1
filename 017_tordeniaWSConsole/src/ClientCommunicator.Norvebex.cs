/*
 * Runs background loops that push parking entry and exit records to the server one record at a
 * time, marking each record uploaded on success or failed (state 2) otherwise. StartProcess adds a
 * retry thread to the base threads; that thread rereads failed records of both kinds and sends
 * them through the same per-record methods, while the two normal loops skip their pass whenever
 * failed records exist. Each successful upload also pushes a parking-spot status built from the
 * record. All loops share the communicator's Status and stop once it is TERMINATED.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.WSConsole {
    public class ClientCommunicatorNorvebex : ClientCommunicatorDortavia {

        public ClientCommunicatorNorvebex(string ip, int port)
            : base(ip, port) {
        }

        /// <summary>
        /// The base threads start first, then the retry loop gets a thread of its own, which runs
        /// until Status becomes TERMINATED.
        /// </summary>
        protected override void StartProcess() {
            base.StartProcess();
            Thread threadFailed = new Thread(UploadFailedRecord);
            threadFailed.Start();
        }

        #region 上传场库进场记录

        /// <summary>
        /// The first pass runs at once because isDirect starts true; every later pass first waits
        /// out the interval in 200 ms slices, so termination is noticed within about 200 ms.
        /// Example: an interval of 30 s gives a timeout of 30000, that is 150 sleeps; a timeout of
        /// 1100 ms takes six sleeps, 1200 ms, because the check is sleepTime &lt; timeout.
        /// </summary>
        protected override void UploadParkingEnter() {
            var isDirect = true;
            var timeout = HstConfig.UploadParkingEnterInterval * 1000;
            var sleepTime = 0;
            var dataService = ObjectFactory.GetService<HstParkEnterService>();
            var uploadParkService = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.TERMINATED) {
                while (!isDirect && Status != CommunicatorStatus.TERMINATED && sleepTime < timeout) {
                    Thread.Sleep(200);
                    sleepTime += 200;
                }
                if (Status == CommunicatorStatus.TERMINATED)
                    break;
                // The wait counter is reset on every pass, including passes that then skip, so a
                // skipped pass still waits a full interval before the next check.
                sleepTime = 0;
                isDirect = false;
                // The down-time value comes from the leave service even in this entry loop; any
                // positive value skips the pass without resetting the wait. GetUuDownTime stands
                // nowhere: the count of records marked failed (state 2) holds new uploads back
                // while the retry thread below resends them.
                var uuDownTime = uploadParkService.GetUploadFailedCount();
                if (uuDownTime > 0 || Status == CommunicatorStatus.TERMINATED) {
                    continue;
                }
                // Passing false reads state 1 records and, when none are found, lets the list
                // method push the spot status instead.
                UploadParkingEnter(dataService, false);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// Reads records whose upload state is 2 when isReupload is true, otherwise 1, and sends
        /// each through the per-record overload. A failed read leaves modelList null, which is
        /// treated like an empty list. On an empty normal pass the base UploadParkingSpot overload
        /// is called with false; a non-empty pass does not call it. The returned flag is never
        /// changed from false in this method.
        /// </summary>
        private bool UploadParkingEnter(HstParkEnterService dataService, bool isReupload) {
            var modelList = default(List<HstParkEnterModel>);
            var uuDown = false;
            try {
                modelList = dataService.GetUnuploadList(isReupload ? 2 : 1);
            } catch (Exception ex) {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                LogListView.Error(LogType.SYS, "获取未上传的场库进场记录列表时出现错误。");
            }
            if (modelList == null || modelList.Count == 0) {
                if (!isReupload)
                    UploadParkingSpot(false);
                return uuDown;
            }
            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", modelList.Count));
            LogListView.Info(LogType.SYS, string.Format("正在上传场库进场记录({0})......", modelList.Count));
            var successCount = 0;
            foreach (var model in modelList) {
                successCount += UploadParkingEnter(dataService, model);
            }
            // The failed count is the list size minus the summed 0 or 1 results; for 5 records
            // with 3 successes the log shows 3 succeeded and 2 failed.
            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。", successCount, modelList.Count - successCount));
            LogListView.Info(LogType.SYS, string.Format("上传场库进场记录完成(成功={0}，失败={1})。", successCount, modelList.Count - successCount));
            return uuDown;
        }

        /// <summary>
        /// Sends one record wrapped in a one-item list, using its Version as both Version and
        /// SeqNo, and waits up to ten times the base Timeout. Returns 1 only when the reply carries
        /// SuccessFlag and the success update changes at least one row, which also triggers the
        /// spot-status push; every other outcome returns 0.
        /// </summary>
        private int UploadParkingEnter(HstParkEnterService dataService, HstParkEnterModel model) {
            var confirmResPackage = default(DortaviaConfirmDataResPackage);
            var successCount = 0;
            var reqPackage = new DortaviaParkEnterModel();
            reqPackage.BusinessLogList = new List<HstParkEnterModel>() { model };
            reqPackage.Version = model.Version;
            reqPackage.SeqNo = model.Version;
            reqPackage.Uid = model.Uid;
            try {
                confirmResPackage = SendSync(reqPackage, Timeout * 10) as DortaviaConfirmDataResPackage;
                if (confirmResPackage != null && confirmResPackage.Status == PackageConfig.SuccessFlag) {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.SYS, string.Format("上传场库进场记录[{0}]成功。", model.Version));
                } else if (confirmResPackage == null) {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.SYS, string.Format("上传场库进场记录[{0}]失败。", model.Version));
                    ReOpen();
                } else {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, confirmResPackage.CommResponse == null ? "" : confirmResPackage.CommResponse.Msg));
                    LogListView.Error(LogType.SYS, string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, confirmResPackage.CommResponse == null ? "" : confirmResPackage.CommResponse.Msg));
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, ex.Message));
                LogListView.Error(LogType.SYS, string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, ex.Message));
            }
            // The send outcome is checked again here so that the database updates run outside the
            // send try block; a database error in this branch is only logged and does not mark the
            // record failed.
            if (confirmResPackage != null && confirmResPackage.Status == PackageConfig.SuccessFlag) {
                try {
                    var result = dataService.UpdateHstParkEnterSuccess(model);
                    // Zero affected rows counts as a failure in the tally but leaves the record's
                    // upload state as this method found it.
                    if (result == 0) {
                        Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败。", model.Version));
                        LogListView.Error(LogType.SYS, string.Format("更新场库进场记录[{0}]的上传状态失败。", model.Version));
                    } else {
                        successCount++;
                        UploadParkingSpot(model);
                    }
                } catch (Exception ex) {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.SYS, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            } else {
                // Any send failure, whether a null reply, a non-success status or an exception,
                // sets state 2 by AutoId, the same value the isReupload path reads.
                try {
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                } catch (Exception ex) {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.SYS, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            return successCount;
        }

        /// <summary>
        /// Takes the first entry of the parking-spot list and writes it onto the entry record
        /// identified by AutoId. An empty or unreadable list returns without a write; a zero-row
        /// update or any exception is only logged, never thrown.
        /// </summary>
        private void SaveParkingSpot(HstParkEnterService dataService, HstParkEnterModel parkEnter) {
            try {
                var hstParkingSpotService = ObjectFactory.GetService<HstParkingSpotService>();
                var parkingSpotData = default(List<HstParkingSpotModel>);
                try {
                    parkingSpotData = hstParkingSpotService.GetList();
                } catch (Exception ex) {
                    Logger.GetRoot().Error("获取当前停车点信息列表时出现错误。", ex);
                    LogListView.Error(LogType.SYS, "获取当前停车点信息列表时出现错误。");
                }
                if (parkingSpotData == null || parkingSpotData.Count == 0)
                    return;
                var model = parkingSpotData[0];
                var result = dataService.UpdateHstParkingSpot(parkEnter.AutoId, model);
                if (result == 0) {
                    Logger.GetRoot().Error(string.Format("保存停车点信息到场库进场记录[{0}]失败。", parkEnter.AutoId));
                    LogListView.Error(LogType.SYS, string.Format("保存停车点信息到场库进场记录[{0}]失败。", parkEnter.AutoId));
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error(string.Format("保存停车点信息到场库进场记录[{0}]失败：{1}", parkEnter.AutoId, ex.Message));
                LogListView.Error(LogType.SYS, string.Format("保存停车点信息到场库进场记录[{0}]失败：{1}", parkEnter.AutoId, ex.Message));
            }
        }

        #endregion 上传场库进场记录

        #region 上传场库出场记录

        /// <summary>
        /// Same timing as the entry loop, with the exit interval; here the failed count comes from
        /// the same leave service that reads and updates the records.
        /// </summary>
        protected override void UploadParkingLeave() {
            var isDirect = true;
            var timeout = HstConfig.UploadParkingLeaveInterval * 1000;
            var sleepTime = 0;
            var dataService = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.TERMINATED) {
                while (!isDirect && Status != CommunicatorStatus.TERMINATED && sleepTime < timeout) {
                    Thread.Sleep(200);
                    sleepTime += 200;
                }
                if (Status == CommunicatorStatus.TERMINATED)
                    break;
                sleepTime = 0;
                isDirect = false;
                var uuDownTime = dataService.GetUploadFailedCount();
                if (uuDownTime > 0 || Status == CommunicatorStatus.TERMINATED) {
                    continue;
                }
                UploadParkingLeave(dataService, false);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// Unlike the entry version, an empty list returns at once without a spot-status push.
        /// After a non-empty batch it calls the base UploadParkingRecord and then, on a normal
        /// pass, the base UploadParkingSpot with true, both before the summary is logged. The
        /// returned result stays false.
        /// </summary>
        private bool UploadParkingLeave(HstParkLeaveService dataService, bool isReupload) {
            var result = false;
            var modelList = default(List<HstParkLeaveModel>);
            try {
                modelList = dataService.GetUnuploadList(isReupload ? 2 : 1);
            } catch (Exception ex) {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                LogListView.Error(LogType.SYS, "获取未上传的场库出场记录列表时出现错误。");
            }
            if (modelList == null || modelList.Count == 0)
                return false;
            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", modelList.Count));
            LogListView.Info(LogType.SYS, string.Format("正在上传场库出场记录({0})......", modelList.Count));
            var successCount = 0;
            foreach (var model in modelList) {
                successCount += UploadParkingLeave(dataService, model);
            }
            UploadParkingRecord();
            if (!isReupload)
                UploadParkingSpot(true);
            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。", successCount, modelList.Count - successCount));
            LogListView.Info(LogType.SYS, string.Format("上传场库出场记录完成(成功={0}，失败={1})。", successCount, modelList.Count - successCount));
            return result;
        }

        /// <summary>
        /// Mirrors the entry overload: a one-record package, Version used as SeqNo, ten times
        /// Timeout, ReOpen on a null reply, state 2 on any send failure, and 1 returned only when
        /// the reply succeeds and the success update changes a row.
        /// </summary>
        private int UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model) {
            var confirmResPackage = default(DortaviaConfirmDataResPackage);
            var successCount = 0;
            var reqPackage = new DortaviaParkLeaveModel();
            reqPackage.BusinessLogList = new List<HstParkLeaveModel>() { model };
            reqPackage.Version = model.Version;
            reqPackage.SeqNo = model.Version;
            reqPackage.Uid = model.Uid;
            try {
                confirmResPackage = SendSync(reqPackage, Timeout * 10) as DortaviaConfirmDataResPackage;
                if (confirmResPackage != null && confirmResPackage.Status == PackageConfig.SuccessFlag) {
                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.SYS, string.Format("上传场库出场记录[{0}]成功。", model.Version));
                } else if (confirmResPackage == null) {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.SYS, string.Format("上传场库出场记录[{0}]失败。", model.Version));
                    ReOpen();
                } else {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}", model.Version, confirmResPackage.CommResponse == null ? "" : confirmResPackage.CommResponse.Msg));
                    LogListView.Error(LogType.SYS, string.Format("上传场库出场记录[{0}]失败：{1}", model.Version, confirmResPackage.CommResponse == null ? "" : confirmResPackage.CommResponse.Msg));
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}", model.Version, ex.Message));
                LogListView.Error(LogType.SYS, string.Format("上传场库出场记录[{0}]失败：{1}", model.Version, ex.Message));
            }
            if (confirmResPackage != null && confirmResPackage.Status == PackageConfig.SuccessFlag) {
                try {
                    var result = dataService.UpdateHstParkLeaveSuccess(model);
                    if (result == 0) {
                        Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败。", model.Version));
                        LogListView.Error(LogType.SYS, string.Format("更新场库出场记录[{0}]的上传状态失败。", model.Version));
                    } else {
                        successCount++;
                        UploadParkingSpot(model);
                    }
                } catch (Exception ex) {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.SYS, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            } else {
                try {
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                } catch (Exception ex) {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.SYS, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            return successCount;
        }

        /// <summary>
        /// Same steps as the entry overload, but the first spot is written onto an exit record;
        /// parkEnter holds that exit record here.
        /// </summary>
        private void SaveParkingSpot(HstParkLeaveService dataService, HstParkLeaveModel parkEnter) {
            try {
                var hstParkingSpotService = ObjectFactory.GetService<HstParkingSpotService>();
                var parkingSpotData = default(List<HstParkingSpotModel>);
                try {
                    parkingSpotData = hstParkingSpotService.GetList();
                } catch (Exception ex) {
                    Logger.GetRoot().Error("获取当前停车点信息列表时出现错误。", ex);
                    LogListView.Error(LogType.SYS, "获取当前停车点信息列表时出现错误。");
                }
                if (parkingSpotData == null || parkingSpotData.Count == 0)
                    return;
                var model = parkingSpotData[0];
                var result = dataService.UpdateHstParkingSpot(parkEnter.AutoId, model);
                if (result == 0) {
                    Logger.GetRoot().Error(string.Format("保存停车点信息到场库出场记录[{0}]失败。", parkEnter.AutoId));
                    LogListView.Error(LogType.SYS, string.Format("保存停车点信息到场库出场记录[{0}]失败。", parkEnter.AutoId));
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error(string.Format("保存停车点信息到场库出场记录[{0}]失败：{1}", parkEnter.AutoId, ex.Message));
                LogListView.Error(LogType.SYS, string.Format("保存停车点信息到场库出场记录[{0}]失败：{1}", parkEnter.AutoId, ex.Message));
            }
        }

        #endregion 上传场库出场记录

        #region 上传车位状态

        /// <summary>
        /// Builds a spot-status model from the record with a fresh sequence number as Version, the
        /// success flag as Status and command 131, then hands it to the base overload; it is called
        /// only after the record's success update changed a row.
        /// </summary>
        protected virtual void UploadParkingSpot(HstParkEnterModel parkEnter) {
            var model = parkEnter.ToHstParkingSpot();
            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
            model.CommandID = 131;
            base.UploadParkingSpot(model);
        }

        /// <summary>
        /// Exit-record counterpart, with the same fixed Status and command values.
        /// </summary>
        protected virtual void UploadParkingSpot(HstParkLeaveModel parkLeave) {
            var model = parkLeave.ToHstParkingSpot();
            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
            model.CommandID = 131;
            base.UploadParkingSpot(model);
        }

        #endregion 上传车位状态

        #region 上传失败的记录

        /// <summary>
        /// The first pass runs at once, then each later pass waits out the exit-record interval in
        /// 200 ms slices. Each pass reads the mixed list of failed records from the leave service
        /// and reuses the per-record upload methods, so a record that fails again is marked state 2
        /// once more.
        /// </summary>
        protected virtual void UploadFailedRecord() {
            var isDirect = true;
            var timeout = HstConfig.UploadParkingLeaveInterval * 1000;
            var sleepTime = 0;
            var uploadParkService = ObjectFactory.GetService<HstParkLeaveService>();
            var enterService = ObjectFactory.GetService<HstParkEnterService>();
            while (Status != CommunicatorStatus.TERMINATED) {
                while (!isDirect && Status != CommunicatorStatus.TERMINATED && sleepTime < timeout) {
                    Thread.Sleep(200);
                    sleepTime += 200;
                }
                if (Status == CommunicatorStatus.TERMINATED)
                    break;
                sleepTime = 0;
                isDirect = false;
                var failedModels = default(List<HstUploadFailedModel>);
                try {
                    failedModels = uploadParkService.GetUploadFailedList();
                } catch (Exception ex) {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.SYS, "获取上传失败的进出记录列表时出现错误。");
                }
                if (failedModels == null || failedModels.Count == 0) {
                    continue;
                }
                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", failedModels.Count));
                LogListView.Info(LogType.SYS, string.Format("正在重传上传失败的进出记录({0})......", failedModels.Count));
                var successCount = 0;
                foreach (var failedModel in failedModels) {
                    // Records with InOutFlag 1 are sent as entry records with the entry service;
                    // every other flag value goes through the exit path, so each kind gets its own
                    // success and failure updates.
                    if (failedModel.InOutFlag == 1) // 进场记录
                    {
                        successCount += UploadParkingEnter(enterService, failedModel as HstParkEnterModel);
                    } else // 出场记录
                    {
                        successCount += UploadParkingLeave(uploadParkService, failedModel as HstParkLeaveModel);
                    }
                }
                // Same tally as the batch loops: failures are the list size minus the summed 0 or
                // 1 results.
                Logger.GetRoot().Info(string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。", successCount, failedModels.Count - successCount));
                LogListView.Info(LogType.SYS, string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。", successCount, failedModels.Count - successCount));
            }
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }

        #endregion 上传失败的记录
    }
}
