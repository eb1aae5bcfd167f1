/*
 * Runs background worker steps that move parking-space and space-group status reports from
 * in-memory queues into the database through BLL singletons and on to the CaCenter upload API, and
 * serves stored images to clients. The public parameterless update worker takes one report at a
 * time from _parkLotStatusUpdateQueue. It writes that report either with a plain Update or through
 * the two-phase private overload, then, when uploading is enabled, hands it to
 * _parkLotStatusUploadQueue, which the upload worker drains. The private overload shares per-space
 * cache entries in _parkLotStatusList and a plate-to-entry map in _licensePlateList across calls,
 * and uses them to choose between updating and inserting records. Each worker clears its
 * IsFinished flag as it starts and sets it again on its regular exit path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.FileServer.REST.Interface;
using TordeNia.ParkLotSystem.FileServer.REST.Model;
using TordeNia.ParkLotSystem.Server.SDK.CaCenter;
using ResJsonPacket = TordeNia.ParkLotSystem.Server.SDK.CaCenter.ResJsonPacket;
using TordeNia.ParkLotSystem.Server;

namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    public partial class FileServices : IFileServices
    {
        #region 工作线程

        //更新车位状态
        private static bool DoWorkForUpdateParkLotStatus(PLS_ParkLotStatus model)
        {
            //==================================================================
            PLS_ParkLotStatusCache t = _parkLotStatusList[model.ParkLotNo] as PLS_ParkLotStatusCache;

            // Writes one report in two phases. Occupancy reports (status 1 or 4) first go through
            // a "Fix" phase that reconciles the plate log against the cached entry t. Every report
            // then goes through UpdateStatus against t.ParkLotStatus. Both phases retry every 5
            // seconds until no exception is thrown, and the method returns true whatever was
            // written.
            Int64 updateNumber = -1;
            // insertNumber holds the serial returned by UpdateStatusFix or AddStatusFix; a nonzero
            // serial is what turns an insert into a success.
            Int64 insertNumber = 0;
            // Set by the catch blocks to repeat the surrounding do-loop; each phase resets it
            // before use.
            bool isRetry = false;
            // The cache entry is created once per space number and reused by every later report
            // for that space.
            if (t == null)
            {
                // The first report for a space seeds its cache entry with that report's InDate.
                // A report with no InDate seeds it with the current time, as the upload path does.
                t = new PLS_ParkLotStatusCache(model.ParkLotNo, model.InDate ?? DateTime.Now);
                _parkLotStatusList.Add(t.ParkLotNo,t);
            }
            // Status 4 is folded into 1 for the Fix phase, so both compare equal with the cached
            // fix status; the original value is put back once the phase ends.
            if (model.Status == 1 || model.Status == 4)
            {
                int status = model.Status;
                model.Status = 1;
                do
                {
                    // Reset on every attempt: -1 means no branch wrote anything, 0 means a branch
                    // ran but matched no row (which triggers AddStatusFix), and a positive value
                    // means success and refreshes the cache.
                    updateNumber = -1;
                    try
                    {
                        if (isRetry)
                        {
                            isRetry = false;
                            Log.Info(string.Format("Fix-准备重新更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}......",
                                _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo, model.Status));
                        }

                        //先尝试兼容
                        if (!string.IsNullOrEmpty(model.LicensePlateNo))
                        {
                            // If the plate is unmapped or mapped to another space,
                            // ClearOtherLicensePlateFix detaches it elsewhere in the database and
                            // the map is pointed at this space. A plate already mapped to this
                            // space skips the database call.
                            if (!(_licensePlateList[model.LicensePlateNo] is PLS_ParkLotStatusCache p))
                            {
                                BLL.PLS_ParkLotStatus.Instance().ClearOtherLicensePlateFix(model.ParkLotNo, model.LicensePlateNo);
                                _licensePlateList[model.LicensePlateNo] = t;
                            }
                            else if (p.ParkLotNo != t.ParkLotNo)
                            {
                                BLL.PLS_ParkLotStatus.Instance().ClearOtherLicensePlateFix(model.ParkLotNo, model.LicensePlateNo);

                                //修正缓存
                                _licensePlateList.Remove(model.LicensePlateNo);
                                _licensePlateList[model.LicensePlateNo] = t;
                            }
                        }
                        // The space is reported occupied again with the same status as the last
                        // fix record. The same plate only refreshes the image, and a different,
                        // non-empty plate starts a new record. An empty plate here, when the
                        // cached plate differs, writes nothing and leaves updateNumber at -1.
                        if (t.ParkLotStatusFix!=null && t.ParkLotStatusFix.Status == model.Status)
                        {
                            if (t.ParkLotStatusFix.LicensePlateNo == model.LicensePlateNo)
                            {

                                updateNumber =
                                    BLL.PLS_ParkLotStatus.Instance().UpdateImageFix(model);
                                Log.Info(string.Format(
                                    "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(更新图片[更新数={5}])",
                                    _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                    model.Status, model.InDate, updateNumber));

                            }
                            else if (!string.IsNullOrEmpty(model.LicensePlateNo))
                            {
                                insertNumber =
                                    BLL.PLS_ParkLotStatus.Instance().UpdateStatusFix(model);
                                Log.Info(string.Format(
                                    "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(车牌不一致[流水号={5}])",
                                    _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                    model.Status, model.InDate, insertNumber));
                                if (insertNumber != 0)
                                {
                                    updateNumber = 1;
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(model.LicensePlateNo))
                            {
                                // The status changed, or nothing is cached yet. The same plate
                                // within 5 minutes of LastInTime counts as the same car, so the
                                // record identified by LastInTime and LastInAutoID is updated.
                                // Example: a car last recorded at 10:00 and reported again at
                                // 10:04 updates the record; reported at 10:06, it falls through to
                                // the next test.
                                if (t.ParkLotStatusFix!=null && t.ParkLotStatusFix.LicensePlateNo == model.LicensePlateNo && (DateTime.Now - t.LastInTime).TotalMinutes <= 5)
                                {

                                    updateNumber =
                                        BLL.PLS_ParkLotStatus.Instance()
                                            .UpdateStatusAndClearLogFix(model, t.LastInTime, t.LastInAutoID);
                                    Log.Info(string.Format(
                                        "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(在五分钟内，同一车记录[更新数={5}])",
                                        _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                        model.Status, model.InDate, updateNumber));
                                }
                                else if (t.ParkLotStatusFix!=null&&(DateTime.Now - t.LastInOutTime).TotalSeconds <= 10)
                                {
                                    updateNumber =
                                        BLL.PLS_ParkLotStatus.Instance()
                                            .UpdateStatusAndClearLogFix(model, t.LastInTime, t.LastInAutoID);
                                    Log.Info(string.Format(
                                        "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(在10秒内,同一车记录[更新数={5}])",
                                        _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                        model.Status, model.InDate, updateNumber));
                                }
                                else
                                {
                                    // Otherwise a new record is started; a nonzero serial counts
                                    // as one successful write.
                                    insertNumber =
                                        BLL.PLS_ParkLotStatus.Instance().UpdateStatusFix(model);
                                    Log.Info(string.Format(
                                        "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(不在10秒内,不是同一车记录[流水号={5}])",
                                        _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                        model.Status, model.InDate, insertNumber));
                                    if (insertNumber != 0)
                                    {
                                        updateNumber = 1;
                                    }
                                }

                            }
                            else if(t.ParkLotStatusFix==null || (DateTime.Now - t.LastInOutTime).TotalSeconds > 10)
                            {

                                insertNumber =
                                    BLL.PLS_ParkLotStatus.Instance().UpdateStatusFix(model);
                                Log.Info(string.Format(
                                    "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(车位状态不一致，不在10秒内,不是同一车记录[流水号={5}])",
                                    _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                    model.Status, model.InDate, insertNumber));
                                if (insertNumber != 0)
                                {
                                    updateNumber = 1;
                                }

                            }
                        }
                        // A branch ran but updated no row, so both the status and its log record
                        // are inserted with AddStatusFix.
                        if (updateNumber == 0)
                        {
                            insertNumber = BLL.PLS_ParkLotStatus.Instance().AddStatusFix(model);
                            Log.Info(string.Format(
                                "Fix-更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}，时间={4}成功(添加车位状态及流水[更新数={5}])",
                                _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                model.Status, model.InDate, updateNumber));
                            if (insertNumber != 0)
                            {
                                updateNumber = 1;
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any exception repeats the whole attempt after 5 seconds; there is no
                        // attempt limit, so this worker stays here while the database keeps
                        // failing.
                        isRetry = true;
                        Log.Error(
                            string.Format(
                                "Fix-更新队列中的车位状态(剩余{0})时出现错误：车位={1}，车牌={2}，状态={3}：",
                                _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                                model.Status), ex);
                        System.Threading.Thread.Sleep(5 * 1000);
                    }
                } while (isRetry);

                // The cache is refreshed only after a successful write. Both times take the
                // report's InDate, or now when it has none.
                if (updateNumber > 0)
                {
                    t.LastInOutTime = model.InDate ?? DateTime.Now;
                    t.LastInTime = t.LastInOutTime;

                    // Image-only updates return no serial, so they keep the previous LastInAutoID
                    // that the 5-minute test relies on.
                    if (insertNumber > 0)
                    {
                        t.LastInAutoID = insertNumber;
                    }

                    if (t.ParkLotStatusFix == null)
                    {
                        t.ParkLotStatusFix = new PLS_ParkLotStatus();
                    }
                    t.ParkLotStatusFix.LicensePlateNo = model.LicensePlateNo;
                    t.ParkLotStatusFix.Status = model.Status;
                }

                // Restores the reported status so the second phase and the upload queue see the
                // original 4 rather than 1.
                model.Status = status;
            }
            //==================================================================
            isRetry = false;
            // The second phase runs for every report, occupancy or not.
            updateNumber = -1;
            // Passed by ref so UpdateStatus can hand back a new report serial; it is stored only
            // when positive and the update succeeded.
            long inout4Report = t.LastInAutoID4Report;

            do
            {
                try
                {
                    if (isRetry)
                    {
                        isRetry = false;
                        Log.Info(string.Format("准备重新更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}......",
                            _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo, model.Status));
                    }
                    // Compares against t.ParkLotStatus, the last successfully written state, which
                    // is null for a space seen for the first time.
                    updateNumber = BLL.PLS_ParkLotStatus.Instance().UpdateStatus(t.ParkLotStatus, model, ref inout4Report);
                }
                catch (Exception ex)
                {
                    isRetry = true;
                    Log.Error(
                        string.Format(
                            "更新队列中的车位状态(剩余{0})时出现错误：车位={1}，车牌={2}，状态={3}：",
                            _parkLotStatusUpdateQueue.Count, model.ParkLotNo, model.LicensePlateNo,
                            model.Status), ex);
                    System.Threading.Thread.Sleep(5 * 1000);
                }
            } while (isRetry);


            // Keeps the cached ParkLotStatus in step with the last written plate and status, so
            // the next report for this space is compared against it.
            if (updateNumber > 0)
            {
                if (inout4Report > 0)
                {
                    t.LastInAutoID4Report = inout4Report;
                }

                if (t.ParkLotStatus == null)
                {
                    t.ParkLotStatus = new PLS_ParkLotStatus();
                }
                t.ParkLotStatus.LicensePlateNo = model.LicensePlateNo;
                t.ParkLotStatus.Status = model.Status;
            }
            return true;
        }
        //更新队列中的车位状态
        public static void DoWorkForUpdateParkLotStatus()
        {
            // Cleared while a report is in progress and set again only on the path that reaches
            // the end.
            IsFinishedUpdateParkLotStatus = false;
            // Count is read outside the lock and only the dequeue is locked. Each call handles at
            // most one report, so the caller must call repeatedly to drain the queue.
            if (_parkLotStatusUpdateQueue.Count > 0)
            {
                PLS_ParkLotStatusEx data;
                lock (_parkLotStatusUpdateQueue)
                {
                    data = _parkLotStatusUpdateQueue.Dequeue();
                }
                // A null entry is logged and the method returns at once, so nothing is enqueued
                // for upload.
                if (data == null)
                {
                    Log.Warn(string.Format("无法从队列中获取车位状态(剩余{0})。", _parkLotStatusUpdateQueue.Count));
                    return;
                }
                Log.Debug(string.Format("正在更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}。",
                    _parkLotStatusUpdateQueue.Count, data.ParkLotNo, data.LicensePlateNo, data.Status));
                // Update type 0 writes through a plain Update with retry and uses no cache; any
                // other value goes through the two-phase overload.
                if (Server.Settings.ParkLotStatusUpdateType == 0)
                {
                    var isRetry = false;
                    do
                    {
                        try
                        {
                            if (isRetry)
                            {
                                Log.Info(string.Format("准备重新更新队列中的车位状态(剩余{0})：车位={1}，车牌={2}，状态={3}......",
                                    _parkLotStatusUpdateQueue.Count, data.ParkLotNo, data.LicensePlateNo, data.Status));
                            }

                            // A blank ParkLotNo skips the database write but still ends the loop,
                            // and the report can still reach the upload queue.
                            if (data != null && !string.IsNullOrWhiteSpace(data.ParkLotNo))
                            {
                                BLL.PLS_ParkLotStatus.Instance().Update(data);
                            }
                            isRetry = false;
                        }
                        catch (Exception ex)
                        {
                            Log.Error(
                                string.Format(
                                    "更新队列中的车位状态(剩余{0})时出现错误：车位={1}，车牌={2}，状态={3}：",
                                    _parkLotStatusUpdateQueue.Count, data.ParkLotNo, data.LicensePlateNo,
                                    data.Status), ex);
                            isRetry = true;
                            System.Threading.Thread.Sleep(5 * 1000);
                        }
                    } while (isRetry);
                }
                else
                {
                    
                    DoWorkForUpdateParkLotStatus(data);
                }
                //根据配置判断是否需要上传车位状态到平台接口
                if (Server.Settings.UploadParklotStatus)
                {
                    _parkLotStatusUploadQueue.Enqueue(data);
                }

            }
            IsFinishedUpdateParkLotStatus = true;
        }

        //上传车位状态到泊云通
        public static void DoWorkForUploadParkLotStatus()
        {

            // The outer catch guarantees that IsFinishedUploadParkLotStatus is set even if
            // something outside the per-item handling throws.
            try
            {
                IsFinishedUploadParkLotStatus = false;
                Log.Info("待上传车位状态到泊云通的数量：" + _parkLotStatusUploadQueue.Count);
                // Drains every queued item in one call. IsClosed is checked before each item and
                // returns immediately, leaving the remaining items queued.
                while ((_parkLotStatusUploadQueue.Count > 0))
                {
                    //服务已经关闭，停止所有写操作
                    if (IsClosed)
                    {
                        return;
                    }

                    var status = _parkLotStatusUploadQueue.Dequeue();
                    Log.Debug(string.Format("正在上传车位状态到泊云通(剩余{0}，车位={1}，车牌={2}，状态={3})......",
                        _parkLotStatusUploadQueue.Count, status.ParkLotNo, status.LicensePlateNo, status.Status));
                    try
                    {
                        // Items with a blank space number are dequeued and dropped without an
                        // upload.
                        if (!string.IsNullOrWhiteSpace(status.ParkLotNo))
                        {


                            // The record is sent as a "camera" source with the report's InDate, or
                            // the current time when it has none.
                            var result = CaCenterUtil.UploadParkLotStatus("camera", status.ParkLotNo, null,
                                                                          status.Status, status.LicensePlateNo,
                                                                          status.ImgUrl,
                                                                          !status.InDate.HasValue ? DateTime.Now : status.InDate.Value,
                                                                          10000);

                            // A refused upload is only logged; the item has already been dequeued
                            // and is not queued again.
                            if (!result.Status)
                            {
                                Log.Error(string.Format("上传车位状态到泊云通(剩余{0}，车位={1}，车牌={2}，状态={3})时出现错误：{4}",
                                _parkLotStatusUploadQueue.Count, status.ParkLotNo, status.LicensePlateNo, status.Status,
                                result.Message));
                            }
                            else
                            {
                                Log.Debug(string.Format("上传车位状态到泊云通(剩余{0}，车位={1}，车牌={2}，状态={3})成功。",
                                _parkLotStatusUploadQueue.Count, status.ParkLotNo,
                                status.LicensePlateNo,
                                status.Status));
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure on one item is logged and the loop moves on to the next one.
                        Log.Error(
                            string.Format(
                                "上传车位状态到泊云通(剩余{0}，车位={1}，车牌={2}，状态={3})时出现错误：",
                                _parkLotStatusUploadQueue.Count, status.ParkLotNo, status.LicensePlateNo,
                                status.Status), ex);
                    }
                }
                IsFinishedUploadParkLotStatus = true;
            }
            catch (Exception ex)
            {
                IsFinishedUploadParkLotStatus = true;
                Log.Error("上传车位状态到泊云通时出现错误：", ex);
            }
        }
        //更新车位分组状态
        public static void DoWorkForUpdateParkLotGroupStatus()
        {

            // Handles at most one group report per call, taken from
            // _parkLotGroupStatusUpdateQueue.
            IsFinishedUpdateParkLotGroupStatus = false;
            if (_parkLotGroupStatusUpdateQueue.Count > 0)
            {
                var status = _parkLotGroupStatusUpdateQueue.Dequeue();

                //更新车位分组状态
                try
                {
                    if (status != null && !string.IsNullOrWhiteSpace(status.GroupNo))
                    {
                        // The result code from UpdateForVideo selects the log line: 0 means an
                        // unplated car that is not processed, 1 means the plate's bindings to
                        // other groups and spaces were removed, 2 means the plate was bound to a
                        // space, and 3 means the group does not exist. Any other value logs
                        // nothing.
                        switch (BLL.PLS_ParkLotGroupStatus.Instance().UpdateForVideo(status, Server.Settings.ControlDeviceByPartner))
                        {
                            case 0:
                                Log.Debug(string.Format("无牌车不处理：{0},{1},{2},{3}",
                                status.GroupNo, status.LicensePlateNo, status.Status, status.ImgDataPath));
                                break;
                            case 1:
                                Log.Info(string.Format("删除了车牌在别的分组和车位的绑定关系：{0},{1},{2}",
                                status.GroupNo, status.LicensePlateNo, status.ImgDataPath));
                                break;
                            case 2:
                                Log.Info(string.Format("车牌绑定了车位：{0},{1}->{2},{3}",
                                status.GroupNo, status.LicensePlateNo, status.ParkLotNo, status.ImgDataPath));
                                break;
                            case 3:
                                Log.Error(string.Format("车位分组不存在：{0},{1}->{2},{3}",
                                status.GroupNo, status.LicensePlateNo, status.ParkLotNo, status.ImgDataPath));
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("更新队列中的车位分组状态时出现错误：", ex);
                }
                #region 上传车位分组状态时也会上传．
                try
                {
                    // The upload step runs even when the database step threw. It sends only
                    // occupancy statuses 1 or 4, and only when group, space and plate are all
                    // present and uploading is enabled; InDate is passed through as it is.
                    if (status != null && !string.IsNullOrWhiteSpace(status.GroupNo) && !string.IsNullOrWhiteSpace(status.ParkLotNo) && !string.IsNullOrWhiteSpace(status.LicensePlateNo) && ((status.Status == 1) || (status.Status == 4)) && Server.Settings.UploadParklotStatus)
                    {


                        var result = CaCenterUtil.UploadParkLotStatus("camera", status.ParkLotNo, null,
                            status.Status, status.LicensePlateNo,
                            status.ImgUrl,
                            status.InDate,
                            10000);

                        if (!result.Status)
                        {
                            Log.Error(string.Format("上传车位状态【{0},{1}】到泊云通时出现错误：{2}", status.ParkLotNo, status.Status, result.Message));
                        }
                        else
                        {
                            Log.Debug(string.Format("上传车位状态【{0},{1}】到泊云通成功。", status.ParkLotNo, status.Status));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("上传车位状态到泊云通时出现错误：", ex);
                }
                #endregion
            }
            IsFinishedUpdateParkLotGroupStatus = true;
        }

        #endregion

        #region 接口实现
        /// <summary>
        /// 根据路径获取图片二进制数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ResImgPathLst GetImg(ReqImgPathLst req)
        {
            // With a null or empty path list the response is returned without this method
            // assigning ImgPathDataLst.
            ResImgPathLst resImgPathLst = new ResImgPathLst();
            if (req.ImgPathLst != null && req.ImgPathLst.Count > 0)
            {
                resImgPathLst.ImgPathDataLst = new List<ResImgPath>();
                foreach (ReqImgPath reqPath in req.ImgPathLst)
                {
                    // Each path is checked against the upload folder before reading. Any failure,
                    // whether outside the folder or not readable, propagates and fails the whole
                    // request.
                    string fullPath = GetPathInUploadFolder(reqPath.ImgPath);
                    // Reads each file fully into memory; results are added in the same order as
                    // the requested paths.
                    byte[] buffer =File.ReadAllBytes(fullPath);  
                    resImgPathLst.ImgPathDataLst.Add(new ResImgPath() { ImgPathData = buffer });
                }
            }
            return resImgPathLst;
        }
        /// <summary>
        /// 根据路径获取图片URL
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ResImgUrlLst GetImgUrl(ReqImgPathLst req)
        {
            ResImgUrlLst resImgPathLst = new ResImgUrlLst();
            if (req.ImgPathLst != null && req.ImgPathLst.Count > 0)
            {
                resImgPathLst.ImgPathDataLst = new List<ResImgUrl>();
                foreach (ReqImgPath reqPath in req.ImgPathLst)
                {
                    // Builds URLs by text substitution only, with no folder check and no existence
                    // check. Example: with UploadPathGet "D:\Up" and ImgIISPath "img", the path
                    // "D:\Up\a\b.jpg" becomes "img/a/b.jpg".
                    string iisPath = ImgIISPath;
                    string uploadPath = UploadPathGet;
                    // string.Replace is ordinal and case-sensitive, so a path whose prefix differs
                    // in case from the upload path keeps that prefix unchanged.
                    string path = reqPath.ImgPath.Replace(uploadPath, iisPath).Replace("\\","/");
                    resImgPathLst.ImgPathDataLst.Add(new ResImgUrl() { ImgPathUrl = path });
                }
            }
            return resImgPathLst;

        }

        private string GetPathInUploadFolder(string imgPath)
        {
            string uploadPath = UploadPathGet;
            // Normalises the base folder to one trailing separator, so "D:\Up" becomes "D:\Up\"
            // and a sibling such as "D:\Upload\x.jpg" cannot pass the prefix test. An empty upload
            // path falls back to the process working directory.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(uploadPath) ? "." : uploadPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments, so "D:\Up\..\x.jpg" becomes "D:\x.jpg" and
            // fails the check. Relative paths resolve against the working directory, not the
            // upload folder.
            string fullPath = Path.GetFullPath(imgPath);
            // The prefix comparison ignores case, matching how Windows paths are usually compared.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("图片路径不在上传目录内：" + imgPath);
            }
            return fullPath;
        }

        #endregion

    }
}
