/*
 * Pushes a car park's data to a remote platform through AltevikService and keeps it in sync while
 * the communicator runs. StartProcess first uploads the park and its passages once, guarded by the
 * "Parking"/"Upload" setting, and starts four background loops only after that succeeds: entry
 * records, exit records, retries of failed records, and a heartbeat. Each loop waits about
 * AltevikConfig.IntervalCount seconds between passes and leaves when Status becomes Disposed. A
 * record the platform accepts is marked done in its store, then followed by its photo and the
 * current free-space count. A rejected record is given upload status 2, and the entry and exit
 * loops skip their pass while the leave service reports any failed records, so those are left to
 * the retry loop.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using tordenia.os.Custom.Altevik;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkingSpot;
using Newtonsoft.Json;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Specialisation of ClientCommunicatorDefault in which StartProcess is the only override.
    /// Everything else is private or protected work that runs on the threads StartProcess starts.
    /// </summary>
    public class ClientCommunicatorAltevik : ClientCommunicatorDefault
    {
        /// <summary>
        /// Passes the address straight to the base. The class declares no fields, so each loop
        /// keeps its timing and tally state in locals of its own thread method.
        /// </summary>
        public ClientCommunicatorAltevik(string ip, int port)
            : base(ip, port)
        { }

        #region 子类可以复写方法

        /// <summary>
        /// The park upload acts as a gate: if it returns false, no thread starts and this call
        /// simply ends. The threads are background threads, so they do not keep the process alive,
        /// and each one stops itself by polling Status.
        /// </summary>
        protected override void StartProcess()
        {
            if (!UploadParkInfo())
                return;

            // 启动上传线程
            new System.Threading.Thread(new System.Threading.ThreadStart(UploadParkingEnter)) { IsBackground = true }.Start();
            new System.Threading.Thread(new System.Threading.ThreadStart(UploadParkingLeave)) { IsBackground = true }.Start();
            new System.Threading.Thread(new System.Threading.ThreadStart(UploadFailedRecord)) { IsBackground = true }.Start();
            // The heartbeat loop does not depend on any record upload, so it keeps running even
            // while the record loops find nothing to send.
            new System.Threading.Thread(new System.Threading.ThreadStart(UploadParkingHeart)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns true when the park was uploaded on an earlier start, or when the park and every
        /// passage upload now. On success the "Upload" flag is written as "1", so later starts
        /// return true at once. Because the flag is written only after UploadPassages succeeds, a
        /// passage failure makes the next start resend the park info as well.
        /// </summary>
        private bool UploadParkInfo()
        {
            string logTitle = "上传场区基本信息";
            string strLog = "";

            // 得到服务
            tordenia.os.Pub.SysInfoSet.SysInfoSetService sysInfoSetService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.SysInfoSet.SysInfoSetService>();
            tordenia.os.Park.Controller.ControllerService controllerService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Controller.ControllerService>();
            tordenia.os.Custom.Altevik.AltevikService altevikService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Custom.Altevik.AltevikService>();

            // 读取当前配置
            string strUpload = sysInfoSetService.GetItemValue("Parking", "Upload");
            // Only the exact string "1" counts as already uploaded; null, empty or any other value
            // falls through to a fresh upload.
            if (string.Equals(strUpload, "1"))
            {
                strLog = string.Format("[{0}]已上传", logTitle);
                this.PrintLog(true, strLog, strLog, LogType.Bus_UploadAll);
                return true;
            }

            // 当前场区的出入口数量
            int enterNum = controllerService.GetInOutNumber(1);
            // The arguments 1 and 2 select the entrance and the exit count, matching the two
            // fields they fill below.
            int leaveNum = controllerService.GetInOutNumber(2);

            // 封装上传信息
            ParkingInfo modelInfo = new ParkingInfo();
            modelInfo.comId = AltevikConfig.ComId;
            // The park ID is built from ComId and ParkingId with the + operator. UploadPassages
            // builds parkingLotId with the same expression, so the two must stay in step or the
            // passages would point at a different park.
            modelInfo.parkingLotId = AltevikConfig.ComId + AltevikConfig.ParkingId;
            modelInfo.parkingLotName = sysInfoSetService.GetItemValue("Parking", "ParkingName");

            modelInfo.parkingStatus = 1;                                           // 停车场状态（1：营业 2：维护 3：故障）
            modelInfo.carCount = AltevikConfig.TotalLot;                              // 泊位数
            modelInfo.inEntryCount = enterNum;                                     // 停车场入口数量
            modelInfo.outEntryCount = leaveNum;                                    // 停车场出口数量
            // Convert.ToInt64 turns a null setting into 0 and throws FormatException on
            // non-numeric text. No handler in this method catches that exception, so it leaves
            // StartProcess.
            modelInfo.insideFreeTime = Convert.ToInt64(sysInfoSetService.GetItemValue("Parking", "FreeMinutes"));   // 场内免费时长
            modelInfo.billRulesRemark = AltevikConfig.ParkingBillRules;               // 计费规则字段备注
            modelInfo.areaId = AltevikConfig.AreaId;                                  // 所在区域ID
            modelInfo.areaName = AltevikConfig.AreaName;                              // 所在区域名称
            modelInfo.parkingProperty = AltevikConfig.ParkingProperty;                // 停车场停车类型（1、社会车辆；2、居民）
            modelInfo.parkingType = AltevikConfig.ParkingType;                        // 停车场类型（1：地磁 2：视频 3：计时收费 4：电子眼 5：路外停车 6：智能路灯 7：其他）
            modelInfo.detailAddress = AltevikConfig.ParkingAddress;                   // 详细地址
            modelInfo.longitude = AltevikConfig.ParkingLongitude;                     // 经度
            modelInfo.latitude = AltevikConfig.ParkingLatitude;                       // 纬度
            modelInfo.isStallReserve = AltevikConfig.ParkingStallReserve;             // 是否支持车位预定（0：不支持 1：支持）
            modelInfo.isCharingPile = AltevikConfig.ParkingCharingPile;               // 是否含有充电桩（0：不含有 1：含有）
            modelInfo.isIndoorNavigation = AltevikConfig.ParkingsIndoorNavigation;    // 是否支持室内导航(0：不支持 1：支持）
            modelInfo.isOnlinePay = AltevikConfig.ParkingOnlinePay;                   // 是否支持在线支付（0：不支持 1：支持)

            // ms carries the send time, while createTime comes from the configured ParkingDate and
            // updateTime is set equal to it.
            modelInfo.ms = DateUtil.CreateLocalTimestampMs();
            modelInfo.ve = 1;
            modelInfo.createTime = DateUtil.CreateLocalTimestampMs(AltevikConfig.ParkingDate);
            modelInfo.updateTime = modelInfo.createTime;

            // 上传场库基本信息
            AltevikResult result = altevikService.UploadParkingInfo(modelInfo);

            // 判断结果
            if (result.state == 1)
            {
                // The success of the park upload alone does not set the flag; the passages must
                // follow first.
                strLog = string.Format("[{0}]成功", logTitle);
                this.PrintLog(true, strLog, strLog, LogType.Bus_UploadAll);

                // 上传通道基本信息
                if (UploadPassages())
                {
                    // 更新上传标识
                    sysInfoSetService.UpdateItemValue("Parking", "Upload", "1");
                    // Reached only when the park and every passage were accepted in this call.
                    return true;
                }
                else
                    return false;
            }
            else
            {

                // On this failure path the flag stays unset, so the whole upload, park and
                // passages, is tried again the next time StartProcess runs.
                strLog = string.Format("[{0}]失败[{1}][{2}]", logTitle, result.state, result.message);
                this.PrintLog(false, strLog, strLog, LogType.Bus_UploadAll);

                return false;
            }
        }

        /// <summary>
        /// Sends one PassagesInfo per channel, in list order, and stops at the first rejected one,
        /// returning false. No per-channel progress is kept, so channels that were already accepted
        /// are sent again on the next attempt. An empty list sends nothing and returns true.
        /// </summary>
        private bool UploadPassages()
        {
            string logTitle = "上传通道基本信息";
            string strLog = "";
            string strView = "";

            // 得到服务
            tordenia.os.Custom.Altevik.AltevikService altevikService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Custom.Altevik.AltevikService>();
            tordenia.os.Park.Controller.ControllerService controllerService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Controller.ControllerService>();

            // 获取所有的控制表
            List<ControllerModel> listController = controllerService.GetAllChannels();
            // A null list is logged on the info path through PrintLog(true, …), yet the method
            // returns false, which blocks StartProcess.
            if (listController == null)
            {
                strLog = string.Format("[{0}]没有通道", logTitle);
                this.PrintLog(true, strLog, strLog, LogType.Bus_UploadAll);

                return false;
            }
            foreach (ControllerModel td in listController)
            {
                // 封装上传信息
                PassagesInfo modelInfo = new PassagesInfo();
                modelInfo.comId = AltevikConfig.ComId;                                                      // 所属管理公司ID
                modelInfo.parkingLotId = AltevikConfig.ComId + AltevikConfig.ParkingId;                        // 停车场ID
                // The passage ID carries the same ComId prefix as the park ID, with the channel's
                // ControllerNo after it.
                modelInfo.entryId = AltevikConfig.ComId + td.ControllerNo;                                  // 通道ID
                // InOutFlag is shifted by one. A channel with InOutFlag 0 is sent as 1 (entrance),
                // and one with InOutFlag 1 is sent as 2 (exit), per the field comment.
                modelInfo.sentryBoxType = td.InOutFlag + 1;                                   // 岗亭类型（1：入口 2：出口）
                modelInfo.sentryBoxName = td.FullName;                                        // 岗亭名称
                modelInfo.ms = DateUtil.CreateLocalTimestampMs();                        // 时间戳
                modelInfo.ve = 1;                                                        // 版本号
                modelInfo.createTime = DateUtil.CreateLocalTimestampMs(td.CreateDate); // 创建时间
                modelInfo.updateTime = DateUtil.CreateLocalTimestampMs(td.UpdateDate); // 更新时间

                // 上传通道基本信息
                AltevikResult result = altevikService.UploadPassagesInfo(modelInfo);

                // 判断结果
                if (result.state == 1)
                {
                    // The full JSON of the request goes to the file log, while the list view only
                    // gets the short channel number built on the next line.
                    strLog = string.Format("[{0}][{1}]成功", logTitle, JsonConvert.SerializeObject(modelInfo));
                    strView = string.Format("[{0}][{1}]成功", logTitle, td.ControllerNo);
                    this.PrintLog(true, strLog, strView, LogType.Bus_UploadAll);
                }
                else
                {
                    // After logging the rejection, the return below ends the loop, so later
                    // channels in the list are not sent on this attempt.
                    strLog = string.Format("[{0}][{1}]失败[{2}][{3}]", logTitle, JsonConvert.SerializeObject(modelInfo), result.state, result.message);
                    strView = string.Format("[{0}][{1}]失败[{2}][{3}]", logTitle, td.ControllerNo, result.state, result.message);
                    this.PrintLog(false, strLog, strView, LogType.Bus_UploadAll);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 上传入场记录
        /// </summary>
        protected void UploadParkingEnter()
        {
            // Starting with true lets the first pass skip the wait. The flag is set false at the
            // top of every pass and never set true again, so every later pass waits the full
            // interval.
            bool tHasWork = true;                 //线程每次是否有处理工作(第1次检查不作延时)
            // The wait budget is in milliseconds. For example, IntervalCount 5 gives 5000, which
            // is 25 sleeps of 200 ms. Status is checked at each step, so a disposal is noticed
            // within about 200 ms.
            int tmp_wait_time = tordenia.os.Custom.Altevik.AltevikConfig.IntervalCount * 1000;  //无操作情况下的线程空闲时间
            int tmp_count = 0;
            // 得到服务
            tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterService hstParkEnterDataService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterService>();
            // The leave service is fetched here only for its failed-record count, which gates this
            // entry loop as well as the exit loop.
            tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService hstParkLeaveDataService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService>();

            // 上传场库进场记录
            while (this.Status != CommunicatorStatus.Disposed)
            {
                while ((!tHasWork) && (this.Status != CommunicatorStatus.Disposed) && (tmp_count < tmp_wait_time))   //检查是否延时
                {
                    System.Threading.Thread.Sleep(200);
                    tmp_count += 200;
                }
                // Checks again after the wait, so a disposal that happens during the wait does not
                // start another pass.
                if (this.Status == CommunicatorStatus.Disposed) break;
                // The counter is reset for the next wait. Together with tHasWork = false, this
                // makes the next pass wait again.
                tmp_count = 0;
                tHasWork = false;
                // 获取重传的记录数量
                int uploadFailedCount = 0;
                try
                {
                    // The count comes from the leave service in both record loops. While it is
                    // above zero, no new entry records are sent, which gives the retry loop sole
                    // use of the upload path.
                    uploadFailedCount = hstParkLeaveDataService.GetUploadFailedCount();
                }
                catch (System.Exception exp1)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", exp1.Message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("获取重传记录失败：{0}", exp1.Message));
                    // On a lookup error the pass is abandoned. Because tHasWork is already false,
                    // the loop waits a full interval before trying again.
                    continue;
                }
                // 有待重传的记录时，本次不上传
                if (uploadFailedCount > 0 || this.Status == CommunicatorStatus.Disposed)
                    continue;
                // 上传场库进场记录
                UploadParkingEnter(hstParkEnterDataService, false);
            }
            // Reached only after Status becomes Disposed, either at the top check or the break
            // after the wait.
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传进场记录
        /// </summary>
        private bool UploadParkingEnter(tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterService dataService, bool isHisSource)
        {
            //是否有上传处理工作
            bool hasWork = false;
            // 查询未上传的进场记录
            List<tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterModel> unuploadList = null;
            // A fetch error is logged and swallowed. The list then stays null, so the check below
            // returns without uploading anything.
            try
            {
                // isHisSource picks the history query instead of the live one. The loop in this
                // file always passes false.
                if (isHisSource)
                    unuploadList = dataService.GetUnuploadHisList();
                else
                    unuploadList = dataService.GetUnuploadList(1);
            }
            catch (System.Exception excp)
            {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", excp);
                this.LogListView.Error(LogType.Bus_UploadAll, "获取未上传的场库进场记录列表时出现错误。");
            }
            if (unuploadList == null || unuploadList.Count == 0)
                return hasWork;

            // 上传记录
            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", unuploadList.Count));
            this.LogListView.Info(LogType.Bus_UploadAll, string.Format("正在上传场库进场记录({0})......", unuploadList.Count));
            // Each per-record call adds 1 or 0, and the failure figure is derived from the list
            // size. For example, 10 records with 7 accepted log 成功=7 and 失败=3.
            int successCount = 0;//成功上传的数量
            foreach (var model in unuploadList)
            {
                // Records are sent one at a time. A rejection or exception on one record is
                // handled inside the call and does not stop the rest of the list.
                successCount += UploadParkingEnter(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。", successCount, unuploadList.Count - successCount));
            this.LogListView.Info(LogType.Bus_UploadAll, string.Format("上传场库进场记录完成(成功={0}，失败={1})。", successCount, unuploadList.Count - successCount));
            return hasWork;
        }
        /// <summary>
        /// Returns 1 or 0 for the caller's success tally. A record without ActTime is not sent at
        /// all: it is moved to history through UpdateHstParkEnterSuccess, as its log text says.
        /// </summary>
        private int UploadParkingEnter(tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterService dataService, tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterModel model)
        {
            if (string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    dataService.UpdateHstParkEnterSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                    this.LogListView.Warn(LogType.Bus_UploadAll, string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                // Returns 1 whether or not the move succeeded, so an incomplete entry record
                // always counts as a success in the tally.
                return 1;
            }
            // result stays null if the upload throws. The branch below treats that the same as a
            // rejection.
            AltevikResult result = null;
            int successCount = 0;//成功上传的数量

            #region 上传
            try
            {
                // UpdateTime is set on the model before it is mapped. The same model object is
                // later passed to the mark-done and photo calls.
                model.UpdateTime = System.DateTime.Now;
                CarInOutInfo carInInfo = new CarInOutInfo();
                carInInfo.From(model);
                var service = ObjectFactory.GetService<AltevikService>();

                Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]。", JsonConvert.SerializeObject(carInInfo)));
                result = service.UploadCarInOutInfo(carInInfo);
                // state 1 is the only reply value that every Altevik call in this file treats as
                // success.
                if (result != null && result.state == 1)
                {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功。", model.Version));
                    this.LogListView.Info(LogType.Bus_UploadAll, string.Format("上传场库进场记录[{0}]成功。", model.Version));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.Version));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传场库进场记录[{0}]失败。返回结果为空", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}-{2}", model.Version, result.state, result.message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传场库进场记录[{0}]失败：{1}-{2}", model.Version, result.state, result.message));
                }
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]异常：{1}", model.Version, ex.Message), ex);
                this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传场库进场记录[{0}]异常：{1}", model.Version, ex.Message));
            }
            #endregion
            // Branches on the stored result outside the upload try, so an exception during the
            // upload still reaches the failure branch and gets upload status 2.
            if (result != null && result.state == 1)
            {
                #region 更新上传状态
                try
                {
                    // The record is marked done before anything else. If that call throws,
                    // successCount stays 0 and the photo and free-space uploads are skipped for
                    // this record, even though the platform accepted it.
                    dataService.UpdateHstParkEnterSuccess(model);
                    successCount++;
                    // UploadPhoto catches its own errors inside its body, so a photo failure does
                    // not undo the mark-done call or the count.
                    UploadPhoto(model);
                    // The free-space count is refreshed after every accepted record rather than
                    // once per batch, so a batch of n records sends it n times.
                    UploadParkingLot();
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
                #endregion
            }
            else
            {
                #region 更新上传状态
                try
                {
                    // Status 2 is the value this file writes after every failed or thrown upload,
                    // for entry and exit records alike.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.Version), ex);
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
                #endregion
            }
            return successCount;
        }

        /// <summary>
        /// 上传出场记录
        /// </summary>
        protected void UploadParkingLeave()
        {
            // Same timing scheme as the entry loop: the first pass runs at once and every later
            // pass waits IntervalCount seconds in 200 ms steps.
            bool tHasWork = true;                 //线程每次是否有处理工作(第1次检查不作延时)
            int tmp_wait_time = tordenia.os.Custom.Altevik.AltevikConfig.IntervalCount * 1000; //无操作情况下的线程空闲时间
            int tmp_count = 0;
            // 得到服务
            tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService hstParkLeaveDataService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService>();

            // 上传场库出场记录
            while (this.Status != CommunicatorStatus.Disposed)
            {
                while ((!tHasWork) && (this.Status != CommunicatorStatus.Disposed) && (tmp_count < tmp_wait_time))   //检查是否延时
                {
                    System.Threading.Thread.Sleep(200);
                    tmp_count += 200;
                }
                // Checks again after the wait, so a disposal during the wait does not start
                // another pass.
                if (this.Status == CommunicatorStatus.Disposed) break;
                tmp_count = 0;
                tHasWork = false;
                // 获取重传的记录数量
                int uploadFailedCount = 0;
                try
                {
                    // While the leave service reports any failed records, this pass is skipped and
                    // the retry loop handles them.
                    uploadFailedCount = hstParkLeaveDataService.GetUploadFailedCount();
                }
                catch (System.Exception exp1)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", exp1.Message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("获取重传记录失败：{0}", exp1.Message));
                    // On a lookup error the pass is abandoned, and the next pass waits a full
                    // interval first.
                    continue;
                }
                // 有待重传的记录时，本次不上传
                if (uploadFailedCount > 0 || this.Status == CommunicatorStatus.Disposed)
                    continue;
                // 上传场库出场记录
                UploadParkingLeave(hstParkLeaveDataService, false);
            }
            // Reached only after Status becomes Disposed.
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// 上传出场记录
        /// </summary>
        private bool UploadParkingLeave(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService dataService, bool isHisSource)
        {
            //是否有上传处理工作
            bool hasWork = false;
            // 查询未上传的出场记录
            List<HstParkLeaveModel> unuploadList = null;
            // A fetch error leaves the list null, so the method returns without sending anything.
            try
            {
                // The loop in this file always passes false, so only the live query is used.
                if (isHisSource)
                    unuploadList = dataService.GetUnuploadHisList();
                else
                    unuploadList = dataService.GetUnuploadList(1);
            }
            catch (System.Exception excp)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", excp);
                this.LogListView.Error(LogType.Bus_UploadAll, "获取未上传的场库出场记录列表时出现错误。");
            }
            if (unuploadList == null || unuploadList.Count == 0)
                return hasWork;

            // 上传记录
            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", unuploadList.Count));
            this.LogListView.Info(LogType.Bus_UploadAll, string.Format("正在上传场库出场记录({0})......", unuploadList.Count));
            int successCount = 0;//成功上传的数量
            // Records are sent one at a time. One failure does not stop the remaining records, and
            // the tally below splits the list into 成功 and 失败.
            foreach (var model in unuploadList)
            {
                successCount += UploadParkingLeave(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。", successCount, unuploadList.Count - successCount));
            this.LogListView.Info(LogType.Bus_UploadAll, string.Format("上传场库出场记录完成(成功={0}，失败={1})。", successCount, unuploadList.Count - successCount));
            return hasWork;
        }
        /// <summary>
        /// Mirrors the entry version with two differences: a record also needs HZuId, and an
        /// incomplete record counts as a success only if its move to history does not throw.
        /// </summary>
        private int UploadParkingLeave(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService dataService, tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            AltevikResult result = null;

            int successCount = 0;

            if (string.IsNullOrEmpty(model.HZuId) || string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    int n = dataService.UpdateHstParkLeaveSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    this.LogListView.Warn(LogType.Bus_UploadAll, string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    // Counted only after the move succeeded. If the move throws, this returns 0
                    // and the record is counted as a failure.
                    successCount++;
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                return successCount;
            }

            #region 上传
            try
            {
                // Stamped before mapping, as in the entry path. The same model object then goes to
                // the mark-done and photo calls.
                model.UpdateTime = System.DateTime.Now;
                CarInOutInfo carInInfo = new CarInOutInfo();
                carInInfo.From(model);
                var service = ObjectFactory.GetService<AltevikService>();

                Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]。", JsonConvert.SerializeObject(carInInfo)));
                // A null reply and a reply with any state other than 1 both lead to the failure
                // branch below.
                result = service.UploadCarInOutInfo(carInInfo);
                if (result != null && result.state == 1)
                {
                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功。", model.Version));
                    this.LogListView.Info(LogType.Bus_UploadAll, string.Format("上传场库出场记录[{0}]成功。", model.Version));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。", model.Version));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传场库出场记录[{0}]失败。", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}-{2}", model.Version, result.state, result.message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传场库出场记录[{0}]失败：{1}-{2}", model.Version, result.state, result.message));
                }
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]异常：{1}", model.Version, ex.Message));
                this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传场库出场记录[{0}异常：{1}", model.Version, ex.Message), ex);
            }
            #endregion

            // Decided outside the upload try, so an exception during the upload lands in the
            // failure branch as well.
            if (result != null && result.state == 1)
            {
                #region 更新上传状态
                try
                {
                    // If this throws, the count stays 0 and the photo and free-space uploads are
                    // skipped for this record.
                    dataService.UpdateHstParkLeaveSuccess(model);
                    successCount++;

                    // 上传照片
                    UploadPhoto(model);
                    // 停车场空闲状态
                    UploadParkingLot();
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
                #endregion
            }
            else
            {
                #region 更新上传状态
                try
                {
                    // Writes upload status 2, the same value the entry path uses for a failure.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
                #endregion
            }
            return successCount;
        }

        /// <summary>
        /// 重传错误的出入场记录
        /// </summary>
        protected virtual void UploadFailedRecord()
        {

            // Same wait scheme as the other loops. However, an empty or failed lookup does not
            // abandon the thread; it only ends the pass and waits the interval.
            bool tHasWork = true;                 //线程每次是否有处理工作(第1次检查不作延时)
            int tmp_wait_time = tordenia.os.Custom.Altevik.AltevikConfig.IntervalCount * 1000;//无操作情况下的线程空闲时间
            int tmp_count = 0;
            // 得到服务
            tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService hstParkLeaveDataService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveService>();
            tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterService hstParkEnterDataService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterService>();

            // 重传上传失败的进出记录
            while (this.Status != CommunicatorStatus.Disposed)
            {
                while ((!tHasWork) && (this.Status != CommunicatorStatus.Disposed) && (tmp_count < tmp_wait_time))   //检查是否延时
                {
                    System.Threading.Thread.Sleep(200);
                    tmp_count += 200;
                }
                if (this.Status == CommunicatorStatus.Disposed) break;
                tmp_count = 0;
                tHasWork = false;
                // 查询上传失败的进出场记录
                List<tordenia.os.Pub.Sync.HstUploadFailedModel> unuploadList = null;
                try
                {
                    // The failed list is read from the leave service and holds rows for both
                    // directions, which are told apart by InOutFlag below.
                    unuploadList = hstParkLeaveDataService.GetUploadFailedList();
                }
                catch (System.Exception excp)
                {
                    // The error is logged, and the list stays null, so the empty check below ends
                    // the pass.
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", excp);
                    this.LogListView.Error(LogType.Bus_UploadAll, "获取上传失败的进出记录列表时出现错误。");
                }
                if (unuploadList == null || unuploadList.Count == 0)
                    continue;

                // 上传记录
                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", unuploadList.Count));
                this.LogListView.Info(LogType.Bus_UploadAll, string.Format("正在重传上传失败的进出记录({0})......", unuploadList.Count));
                // The tally uses the same per-record 1 or 0 as the normal loops, so an incomplete
                // entry record counts as a success here as well.
                int successCount = 0;//成功上传的数量
                foreach (var model in unuploadList)
                {
                    // InOutFlag 1 sends the row down the entry path, and any other value sends it
                    // down the exit path.
                    if (model.InOutFlag == 1)
                    {
                        successCount += UploadParkingEnter(hstParkEnterDataService, (object)model as tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterModel);
                    }
                    else
                    {
                        successCount += UploadParkingLeave(hstParkLeaveDataService, (object)model as tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel);
                    }
                }
                // While rows stay in the failed list, the entry and exit loops keep skipping their
                // passes, so this loop decides when normal uploads resume.
                Logger.GetRoot().Info(string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。", successCount, unuploadList.Count - successCount));
                this.LogListView.Info(LogType.Bus_UploadAll, string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。", successCount, unuploadList.Count - successCount));
            }
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }

        /// <summary>
        /// 上传车库状态
        /// </summary>
        private void UploadParkingLot()
        {
            // 得到服务
            var ParkingSpotService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Pub.Sync.HstParkingSpot.HstParkingSpotService>();

            // Both values are kept as strings taken from the spot model and converted only when
            // the upload request is built.
            string TotBerthNum;//停车场总泊位数
            string TotRemainNum;//停车场剩余泊位数

            try
            {
                List<HstParkingSpotModel> listHstParkingSpot = ParkingSpotService.GetList();
                // A null or empty list is logged as an error, and no free-space upload happens.
                if (listHstParkingSpot == null || listHstParkingSpot.Count == 0)
                {
                    Logger.GetRoot().Error("获取停车场空闲状态时失败。");
                    this.LogListView.Error(LogType.Bus_UploadAll, "获取停车场空闲状态时失败。");
                    return;
                }
                // Only the first row is read, and any further rows are ignored.
                TotBerthNum = listHstParkingSpot[0].TotBerthNum;
                TotRemainNum = listHstParkingSpot[0].TotRemainNum;
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("获取停车场空闲状态时出现错误。", ex);
                this.LogListView.Error(LogType.Bus_UploadAll, "获取停车场空闲状态时出现错误。");
                return;
            }

            try
            {
                Logger.GetRoot().Info(string.Format("正在上传停车场空闲状态......"));
                this.LogListView.Info(LogType.Bus_UploadAll, string.Format("正在上传停车场空闲状态......"));

                ParkingLot parkLot = new ParkingLot();
                // Convert.ToInt32 maps null to 0 and throws FormatException on non-numeric text.
                // That exception is caught by the handler of this second try.
                parkLot.From(Convert.ToInt32(TotBerthNum), Convert.ToInt32(TotRemainNum));

                var service = ObjectFactory.GetService<AltevikService>();
                // A rejected or null reply is only logged. Nothing is retried, and the next
                // accepted record triggers a fresh send.
                AltevikResult result = service.UploadParkingLot(parkLot);
                if (result != null && result.state == 1)
                {
                    Logger.GetRoot().Info(string.Format("上传停车场空闲状态成功。"));
                    this.LogListView.Info(LogType.Bus_UploadAll, string.Format("上传停车场空闲状态成功。"));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败。"));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传停车场空闲状态失败。"));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败：{0}:{1}", result.state, result.message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传停车场空闲状态失败：{0}:{1}", result.state, result.message));
                }
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败。"), ex);
                this.LogListView.Error(LogType.Bus_UploadAll, string.Format("上传停车场空闲状态失败：{0}", ex.Message));
            }
        }

        /// <summary>
        /// 上传照片
        /// </summary>
        protected virtual void UploadPhoto(tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterModel parkEnter)
        {
            // Sends the photo in two steps: UploadPicInfo registers the file and returns its ID in
            // result.obj, and UploadPicData then sends the record data tied to that ID.
            string logTitle = "上传入场照片";
            try
            {
                // A record without an HZfile path gets no photo. This is logged as an error, and
                // the record stays marked done.
                if (string.IsNullOrEmpty(parkEnter.HZfile))
                {
                    Logger.GetRoot().Error(string.Format("{0}不存在照片[{1}]。", logTitle, parkEnter.CarNumber));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}不存在照片[{1}]。", logTitle, parkEnter.CarNumber));
                    return;
                }
                PicInfo modelInfo = new PicInfo();
                modelInfo.From(parkEnter);
                var service = ObjectFactory.GetService<AltevikService>();
                AltevikFileInfoResult result = service.UploadPicInfo(modelInfo);
                if (result != null && result.state == 1)
                {
                    Logger.GetRoot().Info(string.Format("{0}信息[{1}]成功。文件ID[{2}]", logTitle, parkEnter.CarNumber, result.obj));
                    this.LogListView.Info(LogType.Bus_UploadAll, string.Format("{0}照片[{1}]成功。文件ID[{2}]", logTitle, parkEnter.CarNumber, result.obj));
                    // The second step has its own try, so its failure is logged apart from the
                    // first step and does not hide the already logged file ID.
                    try
                    {
                        PicData pd_mod = new PicData();
                        // Builds the picture data from the file ID returned by the first step
                        // together with the entry record.
                        pd_mod.From(result.obj, parkEnter);
                        var pdResult = service.UploadPicData(pd_mod);
                        if (pdResult != null && pdResult.state == 1)
                        {
                            Logger.GetRoot().Info(string.Format("{0}数据[{1}]成功。", logTitle, parkEnter.CarNumber));
                            this.LogListView.Info(LogType.Bus_UploadAll, string.Format("{0}数据[{1}]成功。", logTitle, parkEnter.CarNumber));
                        }
                        else if (pdResult == null)
                        {
                            Logger.GetRoot().Error(string.Format("{0}数据[{1}]失败。", logTitle, parkEnter.CarNumber));
                            this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}[{1}]失败。", logTitle, parkEnter.CarNumber));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("{0}数据[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkEnter.CarNumber, pdResult.state, pdResult.message));
                            this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}数据[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkEnter.CarNumber, pdResult.state, pdResult.message));
                        }
                    }
                    catch (System.Exception exp)
                    {
                        Logger.GetRoot().Error(string.Format("{0}数据[{1}]异常。", logTitle, parkEnter.CarNumber), exp);
                        this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}数据[{1}]异常：{2}", logTitle, parkEnter.CarNumber, exp.Message));
                    }
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("{0}信息[{1}]失败。", logTitle, parkEnter.CarNumber));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}信息[{1}]失败。", logTitle, parkEnter.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("{0}信息[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkEnter.CarNumber, result.state, result.message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}信息[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkEnter.CarNumber, result.state, result.message));
                }
            }
            catch (System.Exception excp)
            {
                Logger.GetRoot().Error(string.Format("{0}信息[{1}]异常。", logTitle, parkEnter.CarNumber), excp);
                this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}信息[{1}]异常：{2}", logTitle, parkEnter.CarNumber, excp.Message));
            }
        }

        /// <summary>
        /// 上传照片
        /// </summary>
        protected virtual void UploadPhoto(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel parkLeave)
        {
            // Same two-step flow as the entry photo overload, built from the exit record instead.
            string logTitle = "上传出场照片";
            try
            {
                // Without HZfile no request is sent; the gap is logged as an error and the method
                // returns.
                if (string.IsNullOrEmpty(parkLeave.HZfile))
                {
                    Logger.GetRoot().Error(string.Format("{0}不存在照片[{1}]。", logTitle, parkLeave.CarNumber));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}不存在照片[{1}]。", logTitle, parkLeave.CarNumber));
                    return;
                }
                PicInfo modelInfo = new PicInfo();
                modelInfo.From(parkLeave);
                var service = ObjectFactory.GetService<AltevikService>();
                // result.obj holds the file ID that the second step depends on; if this call
                // fails, the second step does not run.
                AltevikFileInfoResult result = service.UploadPicInfo(modelInfo);
                if (result != null && result.state == 1)
                {
                    Logger.GetRoot().Info(string.Format("{0}信息[{1}]成功。文件ID[{2}]", logTitle, parkLeave.CarNumber, result.obj));
                    this.LogListView.Info(LogType.Bus_UploadAll, string.Format("{0}照片[{1}]成功。文件ID[{2}]", logTitle, parkLeave.CarNumber, result.obj));
                    // Isolated like the entry version, so a failure in the data step is logged
                    // apart from the file step.
                    try
                    {
                        PicData pd_mod = new PicData();
                        pd_mod.From(result.obj, parkLeave);
                        var pdResult = service.UploadPicData(pd_mod);
                        if (pdResult != null && pdResult.state == 1)
                        {
                            Logger.GetRoot().Info(string.Format("{0}数据[{1}]成功。", logTitle, parkLeave.CarNumber));
                            this.LogListView.Info(LogType.Bus_UploadAll, string.Format("{0}数据[{1}]成功。", logTitle, parkLeave.CarNumber));
                        }
                        else if (pdResult == null)
                        {
                            Logger.GetRoot().Error(string.Format("{0}数据[{1}]失败。", logTitle, parkLeave.CarNumber));
                            this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}[{1}]失败。", logTitle, parkLeave.CarNumber));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("{0}数据[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkLeave.CarNumber, pdResult.state, pdResult.message));
                            this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}数据[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkLeave.CarNumber, pdResult.state, pdResult.message));
                        }
                    }
                    catch (System.Exception exp)
                    {
                        Logger.GetRoot().Error(string.Format("{0}数据[{1}]异常。", logTitle, parkLeave.CarNumber), exp);
                        this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}数据[{1}]异常：{2}", logTitle, parkLeave.CarNumber, exp.Message));
                    }
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("{0}信息[{1}]失败。", logTitle, parkLeave.CarNumber));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}信息[{1}]失败。", logTitle, parkLeave.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("{0}信息[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkLeave.CarNumber, result.state, result.message));
                    this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}信息[{1}]失败，状态码：{2}，消息：{3}", logTitle, parkLeave.CarNumber, result.state, result.message));
                }
            }
            catch (System.Exception excp)
            {
                Logger.GetRoot().Error(string.Format("{0}信息[{1}]异常。", logTitle, parkLeave.CarNumber), excp);
                this.LogListView.Error(LogType.Bus_UploadAll, string.Format("{0}信息[{1}]异常：{2}", logTitle, parkLeave.CarNumber, excp.Message));
            }
        }

        /// <summary>
        /// Sends a heartbeat with the company ID on every pass: the first one at once, the rest
        /// about every IntervalCount seconds until disposal.
        /// </summary>
        protected void UploadParkingHeart()
        {
            string logTitle = "上传心跳";
            string strLog = "";
            // Same wait scheme as the record loops: true skips the first wait, and it is never set
            // true again.
            bool tHasWork = true;                 //线程每次是否有处理工作(第1次检查不作延时)
            int tmp_wait_time = tordenia.os.Custom.Altevik.AltevikConfig.IntervalCount * 1000;//无操作情况下的线程空闲时间
            int tmp_count = 0;
            // 得到服务
            tordenia.os.Custom.Altevik.AltevikService altevikService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Custom.Altevik.AltevikService>();

            while (this.Status != CommunicatorStatus.Disposed)
            {
                while ((!tHasWork) && (this.Status != CommunicatorStatus.Disposed) && (tmp_count < tmp_wait_time))   //检查是否延时
                {
                    
                    System.Threading.Thread.Sleep(200);
                    tmp_count += 200;
                }
                // Checks again after the wait, so no heartbeat is sent after a disposal.
                if (this.Status == CommunicatorStatus.Disposed) break;
                tmp_count = 0;
                tHasWork = false;

                // 上传心跳
                ParkingHeart modelInfo = new ParkingHeart();
                modelInfo.comId = AltevikConfig.ComId;
                // The heartbeat carries only comId and the current local time in milliseconds.
                modelInfo.updateTime = DateUtil.CreateLocalTimestampMs();

                AltevikResult result = altevikService.UploadParkingHeart(modelInfo);
                // An accepted heartbeat is not logged at all. Only a null reply or a state other
                // than 1 is written, through PrintLog.
                if (result == null)
                {
                    strLog = string.Format("[{0}]失败，返回结果为空", logTitle);
                    this.PrintLog(false, strLog, strLog, LogType.Bus_UploadAll);
                }
                else if (result.state != 1)
                {
                    strLog = string.Format("[{0}]失败[{1}][{2}]", logTitle, result.state, result.message);
                    this.PrintLog(false, strLog, strLog, LogType.Bus_UploadAll);
                }
            }
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// Writes strLog to the file logger, at info level when result is true and at error level
        /// otherwise. strView goes to the list view only when it is non-empty, so callers can pass
        /// a long text for the file and a short one for the screen.
        /// </summary>
        private void PrintLog(bool result, string strLog, string strView, LogType type = LogType.Bus_UploadAll)
        {
            if (result)
            {
                Logger.GetRoot().Info(strLog);
                if (!string.IsNullOrEmpty(strView))
                    this.LogListView.Info(type, strView);
            }
            else
            {
                Logger.GetRoot().Error(strLog);
                if (!string.IsNullOrEmpty(strView))
                    this.LogListView.Error(type, strView);
            }
        }

        #endregion
    }
}
