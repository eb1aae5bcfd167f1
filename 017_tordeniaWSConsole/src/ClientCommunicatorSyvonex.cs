/*
 * Runs background worker loops that send a parking facility's entry records, exit records, bills,
 * heartbeat and free-space count to a remote service through SyvonexService, and that run a daily
 * reconciliation. StartProcess starts the threads after the base class has started, and each loop
 * polls the shared Status so it ends soon after Status becomes Stopped. Record uploads read unsent
 * rows from a local service and send them one at a time. A row is moved to history on result code
 * "200", and its upload status is set to 2 otherwise. Reconciliation runs UploadCheckRecordProc,
 * then DownUID, DownUIDEach and CheckRecord, which calls UploadCheckRecordProc again, with
 * _checkRecordNum counting the attempts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Syvonex;
using tordenia.os.Park.Bill;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 客户端数据通讯器：默认类
    /// </summary>
    public class ClientCommunicatorSyvonex : ClientCommunicatorDefault
    {
        #region 成员变量

        /// <summary>
        /// Attempt number of the current daily reconciliation. UploadCheckRecord sets it to 1
        /// before each run, CheckRecord and the "204" branch of DownUIDEach add 1 before checking
        /// again, and DownUIDEach stops re-checking once it reaches 4. It also appears in the
        /// progress log lines.
        /// </summary>
        private int _checkRecordNum = 0;

        #endregion

        #region 构造、析构函数
        /// <summary>
        /// Only hands the address and port to ClientCommunicatorDefault; this class adds no
        /// connection state of its own.
        /// </summary>
        public ClientCommunicatorSyvonex(string ip, int port)
            : base(ip, port)
        {
        }
        #endregion  


        #region 通讯器实现方法

        protected override void StartProcess()
        {
            // The base start runs before any worker is created, so the workers start only after it
            // has returned.
            base.StartProcess();

            // One variable is reused for every thread. Each Thread object keeps running after the
            // variable is overwritten, and none is joined, so the loops end only through their own
            // Status checks.
            System.Threading.Thread thread = null;

            //发送场库进场记录线程
            thread = new System.Threading.Thread(UploadParkingEnter);
            // Background threads do not keep the process alive, so a process exit does not wait
            // for a loop that is sleeping or blocked on a request.
            thread.IsBackground = true;
            thread.Start();

            //发送场库出场记录线程
            thread = new System.Threading.Thread(UploadParkingLeave);
            thread.IsBackground = true;
            thread.Start();

            //发送场库心跳
            thread = new System.Threading.Thread(UploadHeartbeat);
            thread.IsBackground = true;
            thread.Start();

            //发送停车场空闲状态
            thread = new System.Threading.Thread(UploadParkingState);
            // UploadParkingState has no loop, so this thread sends the free-space count once and
            // then ends; later sends happen after each successful entry or exit upload.
            thread.IsBackground = true;
            thread.Start();
            //发送停车订单
            thread = new System.Threading.Thread(UploadPayRecord);
            thread.IsBackground = true;
            thread.Start();

            //发送停车记录日账单
            thread = new System.Threading.Thread(UploadCheckRecord);
            // Unlike the interval loops, this one waits for a configured clock time once a day;
            // see UploadCheckRecord.
            thread.IsBackground = true;
            thread.Start();


        }
        /// <summary>
        /// 发送场库进场记录线程
        /// </summary>
        protected void UploadParkingEnter()
        {
            // Starting as true lets the first pass skip the wait below, so pending entry records
            // are sent as soon as the thread starts; from the second pass on, the loop waits a
            // full interval.
            bool isEmpty = true;
            // The configured interval is in seconds. For example, a setting of 30 gives 30000 ms,
            // which the wait loop covers in 150 naps of 200 ms.
            int sleepTime = SyvonexConfig.UploadCarInDataInterval * 1000;
            int sleepOut = 0;
            HstParkEnterService enterService = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService leaveService = ObjectFactory.GetService<HstParkLeaveService>();
            // Each pass sends one batch and then waits. The outer test alone would not end a wait
            // in progress, so the inner loop also checks Status.
            while (Status != CommunicatorStatus.Stopped)
            {
                //注意此处要将循环条件分开，否则当isEmpty为真时有延时问题
                while (!isEmpty && Status != CommunicatorStatus.Stopped && sleepOut < sleepTime)
                {
                    // Short naps keep the thread responsive: a stop is noticed within about 200 ms
                    // instead of after the full interval.
                    System.Threading.Thread.Sleep(200);
                    sleepOut += 200;
                }
                // Needed because the inner loop can end through a stop; without this check one
                // more batch would be sent after stopping.
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                // Reset so the next wait measures a fresh interval from zero.
                sleepOut = 0;

                // From here on every pass waits before sending, even when the previous batch was
                // empty.
                isEmpty = false;
                int count = 0;
                try
                {
                    //读取未上传数据数量
                    count = leaveService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.Socket, string.Format("获取重传记录失败：{0}", ex.Message));
                    // A failed count query skips this batch. Because isEmpty is already false, the
                    // next try comes after a full interval.
                    continue;
                }
                //调用重传方法，而不是再写一遍重传，必竟代码少，不容易出错
                UploadParkingEnter(enterService, false);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }
        /// <summary>
        /// 上传场库进场记录线程方法
        /// </summary>
        private bool UploadParkingEnter(HstParkEnterService dataService, bool isHisSource)
        {
            // Sends one batch of entry records. isHisSource picks the source list: true reads
            // GetUnuploadHisList, which DownUIDEach uses when the server has no data for the day,
            // and false reads GetUnuploadList(1) for the regular loop. Each row goes through the
            // single-record overload, and its 0 or 1 results are summed.
            List<HstParkEnterModel> list = null;
            bool isEmpty = false;

            try
            {
                //获取未上传的场库进场记录列表
                if (isHisSource)
                {
                    list = dataService.GetUnuploadHisList();
                }
                else
                {
                    list = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                // A failed read leaves list null, which the check below handles like an empty
                // list, so nothing is sent and the next pass tries again.
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                LogListView.Error(LogType.Socket, "获取未上传的场库进场记录列表时出现错误。");
            }
            if ((null == list) || list.Count == 0)
            {
                return false;
            }
            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", list.Count));
            LogListView.Info(LogType.Socket, string.Format("正在上传场库进场记录({0})......", list.Count));

            // Holds the summed 0/1 results of the rows. For example, 8 rows with 6 successes log
            // success 6 and failure 8 − 6 = 2.
            int succNum = 0;
            foreach (HstParkEnterModel model in list)
            {
                succNum += UploadParkingEnter(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                succNum, list.Count - succNum));
            LogListView.Info(LogType.Socket, string.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                succNum, list.Count - succNum));

            return isEmpty;
        }
        /// <summary>
        /// 上传一条场库进场记录模型
        /// </summary>
        private int UploadParkingEnter(HstParkEnterService dataService, HstParkEnterModel model)
        {
            // A row without ActTime is not sent. It is moved to history directly, so it does not
            // come back in every batch.
            if (string.IsNullOrEmpty(model.ActTime))
            {
                //判断数据是否完整，不完整则直接移到历史表
                try
                {
                    dataService.UpdateHstParkEnterSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.Socket, string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    LogListView.Error(LogType.Socket, string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                // Returns 1 whether or not the move above succeeded, so the batch summary counts
                // this row among the successes.
                return 1;
            }
            //构造上传消息
            SyvonexResponse response = null;
            // Becomes 1 only after a "200" response and a successful move to history.
            int succNum = 0;
            try
            {
                //发送场库进场记录信息
                model.UpdateTime = DateTime.Now;
                // UpdateTime is set on the model before SyvonexCarInData.From builds the payload
                // from it.
                SyvonexCarInData request = new SyvonexCarInData();
                request.Data = SyvonexCarInData.From(model);
                SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                // Any exception from building or sending lands in the catch below and leaves
                // response null.
                response = syvonexService.UploadCarInData(request);
                // Only result code "200" counts as success. A null response and any other code are
                // logged differently; the second case includes the server's Msg.
                if ((null != response) && response.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.Socket, string.Format("上传场库进场记录[{0}]成功。", model.Version));
                }
                else if (null == response)
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.Socket, string.Format("上传场库进场记录[{0}]失败。返回结果为空", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, response.Msg));
                    LogListView.Error(LogType.Socket, string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, response.Msg));
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. The row then takes the failure path below because
                // response is still null.
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]异常：{1}", model.Version, ex.Message), ex);
                LogListView.Error(LogType.Socket, string.Format("上传场库进场记录[{0}]异常：{1}", model.Version, ex.Message));
            }
            // The result is tested again outside the try so that a database update runs in every
            // case. Success moves the row, while an exception, a null response or a non-"200" code
            // all take the failure branch.
            if ((null != response) && response.ResultCode == "200")
            {
                try
                {
                    //发送成功，移到历史表
                    dataService.UpdateHstParkEnterSuccess(model);
                    // Counted only after the move to history succeeds; if that update throws, the
                    // row counts as failed even though the server accepted it.
                    succNum++;
                    // Photo and free-space uploads follow only a successful record. succNum has
                    // already been increased at this point, so the count does not depend on them.
                    UploadPhoto(model);
                    UploadParkingState();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.Socket, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            else
            {
                // Any failed send sets the row's upload status to 2; the row is not moved to
                // history.
                try
                {
                    //发送失败，更新上传状态
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.Version), ex);
                    LogListView.Error(LogType.Socket, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            // Either 0 or 1; it is summed by the batch overload and by UploadFailedRecord.
            return succNum;
        }

        /// <summary>
        /// 发送场库出场记录线程
        /// </summary>
        protected void UploadParkingLeave()
        {
            // Same timing scheme as the entry loop. The first pass runs at once, later passes wait
            // UploadCarOutDataInterval seconds in 200 ms steps, and a stop is seen within one
            // step.
            bool isEmpty = true;
            int sleepTime = SyvonexConfig.UploadCarOutDataInterval * 1000;
            int sleepOut = 0;
            // One service instance serves both the failure count and the batch upload on every
            // pass.
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                //注意此处要将循环条件分开，否则当isEmpty为真时有延时问题
                while (!isEmpty && Status != CommunicatorStatus.Stopped && sleepOut < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepOut += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                sleepOut = 0;

                isEmpty = false;
                int count = 0;
                try
                {
                    //读取未上传数据数量
                    count = dataService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.Socket, string.Format("获取重传记录失败：{0}", ex.Message));
                    // A failed count query skips this batch; the next attempt comes after a full
                    // interval.
                    continue;
                }
                //调用重传方法，而不是再写一遍重传，必竟代码少，不容易出错
                UploadParkingLeave(dataService, false);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }
        /// <summary>
        /// 发送场库出场记录线程方法
        /// </summary>
        private bool UploadParkingLeave(HstParkLeaveService dataService, bool isHisSource)
        {
            // Exit-record counterpart of the entry batch overload. isHisSource true reads
            // GetUnuploadHisList for the history upload started by DownUIDEach, false reads
            // GetUnuploadList(1), and the per-row 0/1 results are summed.
            bool isEmpty = false;
            List<HstParkLeaveModel> list = null;

            try
            {
                //获取未上传的场库出场记录列表
                if (isHisSource)
                {
                    list = dataService.GetUnuploadHisList();
                }
                else
                {
                    list = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                LogListView.Error(LogType.Socket, "获取未上传的场库出场记录列表时出现错误。");
            }
            // A null list from a failed read and an empty list both end the batch with nothing
            // sent.
            if ((null == list) || list.Count == 0)
            {
                return false;
            }
            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", list.Count));
            LogListView.Info(LogType.Socket, string.Format("正在上传场库出场记录({0})......", list.Count));
            int successNum = 0;
            foreach (HstParkLeaveModel model in list)
            {
                successNum += UploadParkingLeave(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                successNum, list.Count - successNum));
            LogListView.Info(LogType.Socket, string.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                successNum, list.Count - successNum));

            return isEmpty;
        }
        /// <summary>
        /// 上传一条场库出场记录模型
        /// </summary>
        private int UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model)
        {
            //构造上传消息
            SyvonexResponse response = null;
            int successNum = 0;
            // An exit record needs both HZuId and ActTime; if either is missing, the record goes
            // straight to history without contacting the server.
            if (string.IsNullOrEmpty(model.HZuId) || string.IsNullOrEmpty(model.ActTime))
            {
                //判断数据是否完整，不完整则直接移到历史表
                try
                {
                    dataService.UpdateHstParkLeaveSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.Socket, string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    // Unlike the entry version, an incomplete row counts as a success only when
                    // the move to history itself succeeds.
                    successNum++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    LogListView.Error(LogType.Socket, string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                return successNum;
            }
            try
            {
                //发送场库出场记录信息
                SyvonexCarOutData request = new SyvonexCarOutData();
                // SyvonexCarOutData.From builds the payload from the model; unlike the entry path,
                // UpdateTime is not set here.
                request.Data = SyvonexCarOutData.From(model);
                SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                response = syvonexService.UploadCarOutData(request);
                if ((null != response) && response.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.Socket, string.Format("上传场库出场记录[{0}]成功。", model.Version));
                }
                else if (null == response)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.Socket, string.Format("上传场库出场记录[{0}]失败。", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}", model.Version, response.Msg));
                    LogListView.Error(LogType.Socket, string.Format("上传场库出场记录[{0}]失败：{1}", model.Version, response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]异常：{1}", model.Version, ex.Message));
                LogListView.Error(LogType.Socket, string.Format("上传场库出场记录[{0}异常：{1}", model.Version, ex.Message), ex);
            }
            // Same two-step pattern as for entries: the send happens inside one try, and the
            // database is then updated from the result, so a thrown exception still reaches the
            // failure branch with response null.
            if ((null != response) && response.ResultCode == "200")
            {
                try
                {
                    //发送成功，移到历史表
                    dataService.UpdateHstParkLeaveSuccess(model);
                    successNum++;
                    // model is an HstParkLeaveModel, so overload resolution picks the exit-photo
                    // version of UploadPhoto.
                    UploadPhoto(model);
                    UploadParkingState();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.Socket, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            else
            {
                // A failed send sets upload status 2 and leaves the row out of history.
                try
                {
                    //发送失败，更新上传状态
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.Socket, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }

            return successNum;
        }

        /// <summary>
        /// 上传停车场空闲状态
        /// </summary>
        protected virtual void UploadParkingState()
        {
            // Reads the spot table and sends the remaining count once. It is called from its own
            // start-up thread, after each successful entry or exit upload, and once per
            // UploadFailedRecord pass.
            HstParkingSpotService hstParkingSpotService = ObjectFactory.GetService<HstParkingSpotService>();
            string totalBerthNum;
            string remainedBerthNum;
            try
            {
                List<HstParkingSpotModel> list = hstParkingSpotService.GetList();
                // No row means nothing to report, so the method returns without contacting the
                // server.
                if (list == null || list.Count == 0)
                {
                    Logger.GetRoot().Error("获取停车场空闲状态时失败。");
                    LogListView.Error(LogType.Socket, "获取停车场空闲状态时失败。");
                    return;
                }
                // Only the first row is read, whatever else the list holds.
                totalBerthNum = list[0].TotBerthNum;
                remainedBerthNum = list[0].MonthlyRemainNum;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场空闲状态时出现错误。", ex);
                LogListView.Error(LogType.Socket, "获取停车场空闲状态时出现错误。");
                return;
            }

            try
            {
                Logger.GetRoot().Info(string.Format("正在上传停车场空闲状态......"));
                LogListView.Info(LogType.Socket, string.Format("正在上传停车场空闲状态......"));
                //发送停车场空闲状态
                SyvonexParkingState request = new SyvonexParkingState();
                // The request carries only MonthlyRemainNum, passed as a string to
                // SyvonexParkingState.From.
                request.Data = SyvonexParkingState.From(remainedBerthNum);
                SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                SyvonexResponse response = syvonexService.UploadParkingState(request);
                if ((null != response) && response.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传停车场空闲状态成功。"));
                    LogListView.Info(LogType.Socket, string.Format("上传停车场空闲状态成功。"));
                }
                else if (null == response)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败。"));
                    LogListView.Error(LogType.Socket, string.Format("上传停车场空闲状态失败。"));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败：{0}", response.Msg));
                    LogListView.Error(LogType.Socket, string.Format("上传停车场空闲状态失败：{0}", response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败。"), ex);
                LogListView.Error(LogType.Socket, string.Format("上传停车场空闲状态失败：{0}", ex.Message));
            }
        }
        /// <summary>
        /// 上传照片
        /// </summary>
        protected virtual void UploadPhoto(HstParkEnterModel parkEnter)
        {
            try
            {
                // An entry with no HZfile gets an error log and no request. When called after an
                // upload, the record has already been counted as a success by the caller.
                if (string.IsNullOrEmpty(parkEnter.HZfile))
                {
                    Logger.GetRoot().Error(string.Format("不存在照片[{0}]。", parkEnter.CarNumber));
                    LogListView.Error(LogType.Socket, string.Format("不存在照片[{0}]。", parkEnter.CarNumber));
                    return;
                }
                //发送场库进场记录信息
                SyvonexPhoto request = new SyvonexPhoto();
                // SyvonexPhoto.From builds the metadata from the entry model, and HZfile is passed
                // to UploadPhoto as a separate argument.
                request.Data = SyvonexPhoto.From(parkEnter);

                SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                SyvonexResponse response = syvonexService.UploadPhoto(request, parkEnter.HZfile);
                if ((null != response) && response.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传照片[{0}]成功。", parkEnter.CarNumber));
                    LogListView.Info(LogType.Socket, string.Format("上传照片[{0}]成功。", parkEnter.CarNumber));
                }
                else if (null == response)
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkEnter.CarNumber));
                    LogListView.Error(LogType.Socket, string.Format("上传照片[{0}]失败。", parkEnter.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkEnter.CarNumber, response.ResultCode, response.Msg));
                    LogListView.Error(LogType.Socket, string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkEnter.CarNumber, response.ResultCode, response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkEnter.CarNumber), ex);
                LogListView.Error(LogType.Socket, string.Format("上传照片[{0}]失败：{1}", parkEnter.CarNumber, ex.Message));
            }
        }
        /// <summary>
        /// 上传照片
        /// </summary>
        protected virtual void UploadPhoto(HstParkLeaveModel parkLeave)
        {
            try
            {
                // Same rule for exits: no HZfile means no request.
                if (string.IsNullOrEmpty(parkLeave.HZfile))
                {
                    Logger.GetRoot().Error(string.Format("不存在照片[{0}]。", parkLeave.CarNumber));
                    LogListView.Error(LogType.Socket, string.Format("不存在照片[{0}]。", parkLeave.CarNumber));
                    return;
                }
                //发送场库出场记录照片
                SyvonexPhoto request = new SyvonexPhoto();
                // The metadata comes from the exit model; the file value again goes as a separate
                // argument.
                request.Data = SyvonexPhoto.From(parkLeave);

                SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                SyvonexResponse response = syvonexService.UploadPhoto(request, parkLeave.HZfile);
                if ((null != response) && response.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传照片[{0}]成功。", parkLeave.CarNumber));
                    LogListView.Info(LogType.Socket, string.Format("上传照片[{0}]成功。", parkLeave.CarNumber));
                }
                else if (null == response)
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkLeave.CarNumber));
                    LogListView.Error(LogType.Socket, string.Format("上传照片[{0}]失败。", parkLeave.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkLeave.CarNumber, response.ResultCode, response.Msg));
                    LogListView.Error(LogType.Socket, string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkLeave.CarNumber, response.ResultCode, response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkLeave.CarNumber), ex);
                LogListView.Error(LogType.Socket, string.Format("上传照片[{0}]失败：{1}", parkLeave.CarNumber, ex.Message));
            }
        }
        /// <summary>
        /// 上传缴费记录
        /// </summary>
        private void UploadPayRecord()
        {
            // Bill loop with the same timing scheme as the record loops, using
            // UploadPayRecordInterval seconds. Unlike those loops, it fetches the list inline and
            // hands each bill to UploadBillModel.
            bool isEmpty = true;
            int sleepTime = SyvonexConfig.UploadPayRecordInterval * 1000;
            int sleepOut = 0;
            SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
            // The service is looked up with the key "2"; the same keyed lookup appears in
            // CheckRecord.
            BillService billService = ObjectFactory.GetService<BillService>("2");
            while (Status != CommunicatorStatus.Stopped)
            {
                //注意此处要将循环条件分开，否则当isEmpty为真时有延时问题
                while (!isEmpty && Status != CommunicatorStatus.Stopped && sleepOut < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepOut += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                sleepOut = 0;
                isEmpty = false;

                List<BillModel> billList = null;

                // A failed read leaves billList null, which the next check treats as empty.
                try
                {
                    //获取未上传的停车账单记录列表
                    billList = billService.GetUnuploadBillInList(10);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的停车账单记录列表时出现错误。", ex);
                    LogListView.Error(LogType.Socket, "获取未上传的停车账单记录列表时出现错误。");
                }
                // With nothing to send, continue goes back to the wait, so an empty pass still
                // costs one interval.
                if ((null == billList) || billList.Count == 0)
                {
                    continue;
                }
                Logger.GetRoot().Info(string.Format("正在上传停车账单记录({0})......", billList.Count));
                LogListView.Info(LogType.Socket, string.Format("正在上传停车账单记录({0})......", billList.Count));

                // Each bill is sent separately; a failure is logged and does not stop the rest of
                // the batch.
                foreach (BillModel bill in billList)
                {
                    UploadBillModel(ref syvonexService, ref billService, bill);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadPayRecord。");
        }
        private void UploadBillModel(ref SyvonexService syvonexService, ref BillService billService, BillModel billModel)
        {
            // billID is the key for both the log lines and the status update after a successful
            // send.
            string payId = billModel.billID;
            //发送停车账单记录
            SyvonexPayRecord request = new SyvonexPayRecord();
            // The data object is created first and then filled by its own From, unlike the static
            // From used for the record payloads.
            request.Data = new SyvonexPayRecordData();
            request.Data.From(billModel);
            SyvonexResponse response = null;
            try
            {
                // An exception here leaves response null, so the status check after the catch
                // skips the update.
                response = syvonexService.UploadPayRecord(request);
                if ((null != response) && response.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传停车账单记录[{0}]成功[{1}]。", payId, billModel.actualPay));
                    LogListView.Info(LogType.Socket, string.Format("上传停车账单记录[{0}]成功[{1}]。", payId, billModel.actualPay));
                }
                else if (null == response)
                {
                    Logger.GetRoot().Error(string.Format("上传停车账单记录[{0}]失败[{1}]。", payId, billModel.actualPay));
                    LogListView.Error(LogType.Socket, string.Format("上传停车账单记录[{0}]失败[{1}]。", payId, billModel.actualPay));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", payId, response.ResultCode, response.Msg));
                    LogListView.Error(LogType.Socket, string.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", payId, response.ResultCode, response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车账单记录[{0}]失败：{1}", payId, ex.Message), ex);
                LogListView.Error(LogType.Socket, string.Format("上传停车账单记录[{0}]失败：{1}", payId, ex.Message));
            }

            // Only a "200" response changes the bill; on any failure nothing is written back.
            if ((null != response) && response.ResultCode == "200")
            {
                try
                {
                    //发送成功，更新状态，付费和减免账单分别处理
                    int ret;
                    // Bills with actualPay 0 use the Ext status update and all others use the
                    // plain one. For example, a bill with actualPay 0 goes to
                    // UpdateBillUploadedStatusExt, and one with 500 goes to
                    // UpdateBillUploadedStatus.
                    if (billModel.actualPay == 0)
                    {
                        ret = billService.UpdateBillUploadedStatusExt(payId);
                    }
                    else
                    {
                        ret = billService.UpdateBillUploadedStatus(payId);
                    }
                    // A return of 0 is logged as a failed update; no exception is raised and the
                    // caller is not told.
                    if (ret == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新停车账单记录[{0}]的上传状态失败。", payId));
                        LogListView.Error(LogType.Socket, string.Format("更新停车账单记录[{0}]的上传状态失败。", payId));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新停车账单记录[{0}]的上传状态失败：{1}", payId, ex.Message));
                    Logger.GetRoot().Error("", ex);
                    LogListView.Error(LogType.Socket, string.Format("更新停车账单记录[{0}]的上传状态失败：{1}", payId, ex.Message));
                }
            }
        }
        /// <summary>
        /// 重传未完成的进出场记录
        /// </summary>
        protected virtual void UploadFailedRecord()
        {
            // Retry loop for rows whose upload failed. It uses the car-out interval for both kinds
            // of row, the same timing in which the first pass runs at once, and it sends the
            // free-space count once after each non-empty batch.
            bool isEmpty = true;
            int sleepTime = SyvonexConfig.UploadCarOutDataInterval * 1000;
            int sleepOut = 0;
            HstParkLeaveService leaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService enterService = ObjectFactory.GetService<HstParkEnterService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                //注意此处要将循环条件分开，否则当isEmpty为真时有延时问题
                while (!isEmpty && Status != CommunicatorStatus.Stopped && sleepOut < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepOut += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                sleepOut = 0;

                isEmpty = false;
                List<HstUploadFailedModel> list = null;
                // A read error leaves list null, and the pass ends like an empty one.
                try
                {
                    //获取上传失败的进出记录列表
                    list = leaveService.GetUploadFailedList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.Socket, "获取上传失败的进出记录列表时出现错误。");
                }
                if ((null == list) || list.Count == 0)
                {
                    continue;
                }
                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", list.Count));
                LogListView.Info(LogType.Socket, string.Format("正在重传上传失败的进出记录({0})......", list.Count));

                int successNum = 0;
                foreach (HstUploadFailedModel model in list)
                {
                    // InOutFlag 1 sends the row as an entry record; any other value sends it as an
                    // exit record.
                    if (model.InOutFlag == 1)
                    {
                        successNum += UploadParkingEnter(enterService, (object)model as HstParkEnterModel);
                    }
                    else
                    {
                        successNum += UploadParkingLeave(leaveService, (object)model as HstParkLeaveModel);
                    }
                }
                // The summary compares the summed per-row results with the list size, as the batch
                // overloads do.
                Logger.GetRoot().Info(string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    successNum, list.Count - successNum));
                LogListView.Info(LogType.Socket, string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    successNum, list.Count - successNum));

                //发送停车场空闲状态
                UploadParkingState();
            }
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }
        /// <summary>
        /// 上传停车记录日对账线程
        /// </summary>
        private void UploadCheckRecord()
        {
            // Daily reconciliation. The first pass runs at once at start-up; after that, each run
            // waits for the configured hour and minute with second 0.
            bool isEmpty = true;

            // Copied into locals when the thread starts, so later changes to SyvonexConfig are not
            // seen by this loop.
            int hour = SyvonexConfig.UploadCheckRecordTimeHour;
            int minute = SyvonexConfig.UploadCheckRecordTimeMinute;

            while (Status != CommunicatorStatus.Stopped)
            {
                //注意此处要将循环条件分开，否则当isEmpty为真时有延时问题
                while (!isEmpty && Status != CommunicatorStatus.Stopped
                       && (DateTime.Now.Hour != hour || DateTime.Now.Minute != minute || DateTime.Now.Second != 0))
                {
                    // Polling every 200 ms lets a check fall inside second 0. For example, with
                    // hour 2 and minute 30, the wait ends at the first poll between 02:30:00 and
                    // 02:30:01.
                    System.Threading.Thread.Sleep(200);
                }
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                // Also makes every later pass wait for the clock.
                isEmpty = false;
                //执行对账
                _checkRecordNum = 1;
                // A whole reconciliation, including any rechecks, runs on this thread before the
                // loop goes on.
                UploadCheckRecordProc();
                // The one-second pause moves past second 0, so a run that finished within that
                // second does not start again.
                System.Threading.Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadCheckRecord。");
        }
        private void UploadCheckRecordProc()
        {
            // Checked first so that a stop during the recheck chain ends the chain here.
            if (Status == CommunicatorStatus.Stopped)
            {
                return;
            }
            Logger.GetRoot().Info(string.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));
            LogListView.Info(LogType.Socket, string.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));

            SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
            // Uses the keyed lookup "2", as the bill service does; the statistics come from this
            // instance.
            HstParkLeaveService leaveService = ObjectFactory.GetService<HstParkLeaveService>("2");

            HstParkTotalModel parkTotal = null;
            SyvonexCheckRecordtResponse checkResponse = null;
            try
            {
                //获取停车统计信息
                parkTotal = leaveService.GetHstParkTotal(DateTime.Now.AddDays(-1));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车统计信息时出现错误。", ex);
                LogListView.Error(LogType.Socket, "获取停车统计信息时出现错误。");
            }
            // Without totals there is nothing to compare, and the run ends after the error log.
            if (null == parkTotal)
            {
                return;
            }
            try
            {
                //上传停车记录日对账
                SyvonexCheckRecordRequest checkRequest = new SyvonexCheckRecordRequest();
                // The request is built from the local totals, and the server answers with an
                // AccountMark that DownUID reads.
                checkRequest.Data = SyvonexCheckRecordRequest.From(parkTotal);
                checkResponse = syvonexService.UploadCheckRecord(checkRequest);
                // Only a "200" answer goes on to the UID comparison; the other outcomes just log
                // and end the chain.
                if (null != checkResponse && checkResponse.ResultCode == "200")
                {
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]成功。", parkTotal.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]成功。", parkTotal.CheckDate));
                    //当出现不一致时，继续获取UID流水号下载
                    DownUID(checkRequest, checkResponse);
                }
                else if (null == checkResponse)
                {
                    Logger.GetRoot().Error(string.Format("获取停车记录日对账信息[{0}]失败。", parkTotal.CheckDate));
                    LogListView.Error(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]失败。", parkTotal.CheckDate));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("获取停车记录日对账信息[{0}]失败：{1}", parkTotal.CheckDate, checkResponse.ResultCode));
                    LogListView.Error(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]失败：{1}", parkTotal.CheckDate, checkResponse.ResultCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车记录日对账信息时出现错误。", ex);
                LogListView.Error(LogType.Socket, "获取停车记录日对账信息时出现错误。");
            }
        }

        /// <summary>
        /// Compares the server's UIDs for one type and date with the local ones. It re-sends each
        /// local record the server lacks, logs the server UIDs with no local match, and then starts
        /// another reconciliation pass through UploadCheckRecordProc.
        /// </summary>
        private void CheckRecord(SyvonexDownUID downUidRequest, SyvonexUID downUidResult)
        {
            // A missing or empty server list, or a stop, ends the chain here without another pass.
            if (null == downUidResult || null == downUidResult.Data || null == downUidResult.Data.Result
                || downUidResult.Data.Result.Length == 0 || Status == CommunicatorStatus.Stopped)
            {
                return;
            }
            HstParkLeaveService leaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService enterService = ObjectFactory.GetService<HstParkEnterService>();
            SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
            BillService billService = ObjectFactory.GetService<BillService>("2");

            //下载本地停车记录UID
            string[] localUids = null;
            // Type selects the local source: 0 for entries, 1 for exits, 2 for bills, while type 3
            // leaves localUids null. DateTime.Parse throws on a date string it cannot read, and
            // that exception reaches the catch in DownUIDEach.
            if (downUidRequest.Data.Type == 0)
            {
                localUids = enterService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
            }
            else if (downUidRequest.Data.Type == 1)
            {
                localUids = leaveService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
            }
            else if (downUidRequest.Data.Type == 2)
            {
                localUids = billService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
            }
            else if (downUidRequest.Data.Type == 3)
            {

            }
            // No local UIDs, which includes the type 3 case, ends the chain after an info log.
            if (null == localUids || localUids.Length == 0)
            {
                Logger.GetRoot().Info(string.Format("[{0}]不存在停车记录，无法对账。", downUidRequest.Data.AccountDate));
                LogListView.Info(LogType.Socket, string.Format("[{0}]不存在停车记录，无法对账。", downUidRequest.Data.AccountDate));
                return;
            }

            //本地UID与服务器结果比较
            //服务器已存在的，标志成功
            foreach (var localUid in localUids)
            {
                // Reset for each local UID.
                bool isexist = false;
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                foreach (var serverUid in downUidResult.Data.Result)
                {
                    // A server entry can match only once, because CheckSuccess is set on the first
                    // unmatched equal UID. If the server lists X twice and the local data has X
                    // once, one server X stays unmatched and is reported below.
                    if (!serverUid.CheckSuccess && localUid == serverUid.UID)
                    {
                        isexist = true;
                        serverUid.CheckSuccess = true;
                        break;
                    }
                }
                //服务器不存在的，上传
                if (!isexist)
                {
                    // Each missing record is fetched by UID and sent again through the same
                    // single-record upload the regular loops use, which also moves it to history
                    // on success.
                    if (downUidRequest.Data.Type == 0)
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，需要重新上传场库进场记录[{0}]。", localUid));
                        LogListView.Info(LogType.Socket, string.Format("对账失败，需要重新上传场库进场记录[{0}]。", localUid));
                        //重上传
                        HstParkEnterModel modelEnter = enterService.GetZenrerioParkEnter(localUid);
                        UploadParkingEnter(enterService, modelEnter);
                    }
                    else if (downUidRequest.Data.Type == 1)
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，需要重新上传场库出场记录[{0}]。", localUid));
                        LogListView.Info(LogType.Socket, string.Format("对账失败，需要重新上传场库出场记录[{0}]。", localUid));
                        // Exit records are looked up with GetParkOut.
                        HstParkLeaveModel modelLeave = leaveService.GetParkOut(localUid);
                        UploadParkingLeave(leaveService, modelLeave);
                    }
                    else if (downUidRequest.Data.Type == 2)
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，需要重新上传场库停车账单记录记录[{0}]。", localUid));
                        LogListView.Info(LogType.Socket, string.Format("对账失败，需要重新上传场库停车账单记录记录[{0}]。", localUid));
                        //重上传
                        BillModel billModel = billService.GetBillModel(localUid);
                        // Bills go through UploadBillModel, which updates their uploaded status on
                        // success.
                        UploadBillModel(ref syvonexService, ref billService, billModel);
                    }
                    else if (downUidRequest.Data.Type == 3)
                    {

                    }
                }
            }

            //统计成功与不成功的数量
            StringBuilder uids = new StringBuilder();
            // Counts server UIDs that no local record matched. For example, if the server lists A,
            // B and C and the local records are A and C, missingCount ends as 1 and uids as "B".
            int missingCount = 0;
            foreach (var serverUid in downUidResult.Data.Result)
            {
                if (!serverUid.CheckSuccess)
                {
                    if (missingCount > 0)
                    {
                        uids.Append(",");
                    }
                    uids.Append(serverUid.UID);
                    missingCount++;
                }
            }

            Logger.GetRoot().Info(string.Format("第{1}次停车记录日对账[{0}]完成: {2}", downUidRequest.Data.AccountDate, _checkRecordNum, missingCount == 0 ? "已全部补传" : missingCount + "个UID不存在于本地：" + uids.ToString()));
            LogListView.Info(LogType.Socket, string.Format("第{1}次停车记录日对账[{0}]完成: {2}", downUidRequest.Data.AccountDate, _checkRecordNum, missingCount == 0 ? "已全部补传" : missingCount + "个UID不存在于本地：" + uids.ToString()));
            // After a one-second pause, the attempt number goes up and a fresh reconciliation
            // starts. The chain stops, for instance, on AccountMark 0, on a failed request, on an
            // empty list, or when DownUIDEach sees the counter at 4 or more. For example, run 1
            // leads to runs 2 and 3, and run 4 stops at the limit.
            System.Threading.Thread.Sleep(1000);
            _checkRecordNum++;
            //此时服务器端还没有保存，所以需重新对账
            UploadCheckRecordProc();
        }

        /// <summary>
        /// Turns the server's AccountMark into UID downloads: each set bit of the mark selects one
        /// record type, and DownUIDEach downloads and checks that type's UIDs.
        /// </summary>
        private void DownUID(SyvonexCheckRecordRequest checkRequest, SyvonexCheckRecordtResponse checkResult)
        {
            if (null == checkResult || Status == CommunicatorStatus.Stopped)
            {
                return;
            }
            //具体情况看手册4.9中的7种情况
            SyvonexDownUID downUidRequest = new SyvonexDownUID();
            downUidRequest.Data = new SyvonexDownUIDData();
            string type = "入场";
            // Stays 0 for any AccountMark outside 1 to 7, in which case no type is downloaded.
            int accountMark = 0;   //对账标识(0：一致；1：到达数量一致，其它都不一致；2：离开数量一致，其它都不一致；3：入场离开都不一致；4：账单数据一致，其它不一致；5：入场一致；6：离开一致；7：入场和离开不一致)
            Logger.GetRoot().InfoFormat("对账信息进行对比：{0}", checkResult.AccountMark);
            // Each case only sets the log text and accountMark; the value is then read bit by bit
            // below.
            switch (checkResult.AccountMark)
            {
                case 0: //0：一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.Data.CheckDate));
                    return;
                case 1: //1：到达数量一致，其它都不一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.Data.CheckDate));
                    accountMark = 1;
                    break;
                case 2: //2：离开数量一致，其它都不一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.Data.CheckDate));
                    accountMark = 2;
                    type = "出场";
                    break;
                case 3: ////3：入场离开都不一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.Data.CheckDate));
                    accountMark = 3;
                    break;
                case 4: ////4：账单数据一致，其它不一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    accountMark = 4;
                    break;
                case 5: //5：入场一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    accountMark = 5;
                    break;
                case 6: //6：离开一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    accountMark = 6;
                    break;
                case 7: //7：入场和离开不一致；
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Socket, string.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.Data.CheckDate));
                    accountMark = 7;
                    break;
            }

            // The download request reuses the parking code and date of the check request, so every
            // type in this pass covers the same day.
            downUidRequest.Data.ParkingCode = checkRequest.Data.ParkingCode;
            downUidRequest.Data.AccountDate = checkRequest.Data.CheckDate;
            downUidRequest.Data.UploadTime = DateUtil.Format(DateTime.Now);
            // The attempt number on entry is saved, so that each type's recheck chain starts from
            // the same count and one type does not use up the attempts of the next.
            int checkRecordNum = _checkRecordNum;
            // Bit 1 is entries, bit 2 exits and bit 4 bills. For example, AccountMark 3 downloads
            // types 0 and 1, 5 downloads 0 and 2, 6 downloads 1 and 2, 7 downloads all three, and
            // 4 downloads bills only.
            if ((accountMark & 1) == 1)
            {
                _checkRecordNum = checkRecordNum;
                downUidRequest.Data.Type = 0;
                DownUIDEach(ref downUidRequest, ref checkRequest);
            }
            if ((accountMark & 2) == 2)
            {
                _checkRecordNum = checkRecordNum;
                downUidRequest.Data.Type = 1;
                DownUIDEach(ref downUidRequest, ref checkRequest);
            }
            if ((accountMark & 4) == 4)
            {
                _checkRecordNum = checkRecordNum;
                downUidRequest.Data.Type = 2;
                DownUIDEach(ref downUidRequest, ref checkRequest);
            }
        }
        /// <summary>
        /// Downloads one type's UIDs and picks the next step from the result. At the limit it only
        /// logs, "200" compares through CheckRecord, "204" uploads history and rechecks, and
        /// anything else is logged. The ref arguments only pass the objects in; neither is
        /// replaced.
        /// </summary>
        private void DownUIDEach(ref SyvonexDownUID downUidRequest, ref SyvonexCheckRecordRequest checkRequest)
        {
            try
            {
                //下载UID流水号
                SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                SyvonexUID downUidResult = syvonexService.DownUID(downUidRequest);
                if (null == downUidResult)
                {
                    Logger.GetRoot().Error(string.Format("停车记录流水号下载[{0}]失败。", checkRequest.Data.CheckDate));
                    LogListView.Error(LogType.Socket, string.Format("停车记录流水号下载[{0}]失败。", checkRequest.Data.CheckDate));
                }
                else
                {
                    SyvonexUID downUid = downUidResult;
                    // On a non-"200" code, the count is 0 and the text holds the result code, so
                    // the limit message below still has something to show.
                    int serverNumber = downUid.ResultCode == "200" ? downUid.Data.Result.Length : 0;
                    string server = downUid.ResultCode == "200" ? Newtonsoft.Json.JsonConvert.SerializeObject(downUid.Data.Result) : downUid.ResultCode;
                    // The limit is tested before the result code, so at 4 or more attempts nothing
                    // more is uploaded or compared. Instead, the local totals and the server UIDs
                    // go to the log for manual checking.
                    if (_checkRecordNum >= 4)
                    {
                        Logger.GetRoot().Error(string.Format(@"停车记录日对账[{0}]已达到最大次数限制，请联系示范城市停车系统运维人员进行人工校对。
                                [本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID:\r\n{6}",
                                checkRequest.Data.CheckDate, checkRequest.Data.ArriveNum, checkRequest.Data.LeaveNum, checkRequest.Data.PayTotal,
                                "出场", serverNumber, server));
                        LogListView.Error(LogType.Socket, string.Format(@"停车记录日对账[{0}]已达到最大次数限制，请联系示范城市停车系统运维人员进行人工校对。
                                [本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID在日志中查看。",
                                checkRequest.Data.CheckDate, checkRequest.Data.ArriveNum, checkRequest.Data.LeaveNum, checkRequest.Data.PayTotal,
                                "出场", serverNumber ));
                    }
                    else if (downUidResult.ResultCode == "200")
                    {
                        // Success here leads into CheckRecord, which continues the chain with
                        // another pass.
                        Logger.GetRoot().Info(string.Format("停车记录流水号下载[{0}]成功。", checkRequest.Data.CheckDate));
                        LogListView.Info(LogType.Socket, string.Format("停车记录流水号下载[{0}]成功。", checkRequest.Data.CheckDate));
                        //数量对比
                        CheckRecord(downUidRequest, downUidResult);
                    }
                    else if (downUidResult.ResultCode == "204")
                    {   //在服务器上没有查询到[20180802]非违章停车信息
                        Logger.GetRoot().Info(string.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.Data.CheckDate));
                        LogListView.Info(LogType.Socket, string.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.Data.CheckDate));

                        // Only types 0 and 1 have a history upload here; type 2 does nothing
                        // before the recheck.
                        if (downUidRequest.Data.Type == 0)
                        {
                            HstParkEnterService enterService = ObjectFactory.GetService<HstParkEnterService>();
                            UploadParkingEnter(enterService, true);
                        }
                        if (downUidRequest.Data.Type == 1)
                        {
                            HstParkLeaveService leaveService = ObjectFactory.GetService<HstParkLeaveService>();
                            UploadParkingLeave(leaveService, true);
                        }
                        if (downUidRequest.Data.Type == 2)
                        {

                        }
                        // Same pause, increment and new pass as at the end of CheckRecord, so this
                        // path counts toward the same limit of 4.
                        System.Threading.Thread.Sleep(1000);
                        _checkRecordNum++;
                        UploadCheckRecordProc();
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.Data.CheckDate, downUidResult.ResultCode));
                        LogListView.Error(LogType.Socket, string.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.Data.CheckDate, downUidResult.ResultCode));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载时出现错误。", ex);
                LogListView.Error(LogType.Socket, "停车记录流水号下载时出现错误。");
            }
        }

        /// <summary>
        /// 发送场库心跳
        /// </summary>
        private void UploadHeartbeat()
        {
            // Heartbeat loop. The first beat goes out at start-up and then one every
            // UploadHeartbeatInterval seconds; each beat is independent, and failures are only
            // logged.
            bool isEmpty = true;
            int sleepTime = SyvonexConfig.UploadHeartbeatInterval * 1000;
            int sleepOut = 0;

            while (Status != CommunicatorStatus.Stopped)
            {
                //注意此处要将循环条件分开，否则当isEmpty为真时有延时问题
                while (!isEmpty && Status != CommunicatorStatus.Stopped && sleepOut < sleepTime)
                {
                    // Naps of 300 ms can overshoot the interval. For example, 5 seconds is 5000
                    // ms: after 16 naps sleepOut is 4800, so a 17th nap runs and the wait ends at
                    // 5100 ms.
                    System.Threading.Thread.Sleep(300);
                    sleepOut += 300;
                }
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                sleepOut = 0;

                isEmpty = false;
                try
                {
                    //发送场库心跳消息
                    Logger.GetRoot().Info(string.Format("正在上传场库心跳......"));
                    LogListView.Info(LogType.Socket, string.Format("正在上传场库心跳......"));
                    // The request carries a fresh, empty data object; nothing from the local
                    // records is added here.
                    SyvonexHeartbeatRequest request = new SyvonexHeartbeatRequest();
                    request.Data = new SyvonexHeartbeatRequestData();
                    SyvonexService syvonexService = ObjectFactory.GetService<SyvonexService>();
                    SyvonexHeartbeatResponse response = syvonexService.UploadHeartbea(request);
                    if ((null != response) && response.ResultCode == "200")
                    {
                        Logger.GetRoot().Info(string.Format("上传场库心跳成功。"));
                        LogListView.Info(LogType.Socket, string.Format("上传场库心跳成功。"));
                    }
                    else if (null == response)
                    {
                        Logger.GetRoot().Error(string.Format("上传场库心跳失败。"));
                        LogListView.Error(LogType.Socket, string.Format("上传场库心跳失败。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场库心跳失败：{0}", response.ResultCode));
                        LogListView.Error(LogType.Socket, string.Format("停上传场库心跳失败：{0}", response.ResultCode));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传场库心跳失败："), ex);
                    LogListView.Error(LogType.Socket, string.Format("上传场库心跳失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadHeartbeat。");
        }

        /// <summary>
        /// Writes one message to both Logger and LogListView at the chosen level, with a separate
        /// text for each. Levels other than Error, Info and Warn write nothing.
        /// </summary>
        private void PrintLog(string log, string view, LogType type, LogLevel leve)
        {
            switch (leve)
            {
                case LogLevel.Error:
                    Logger.GetRoot().Error(log);
                    LogListView.Error(type, view);
                    break;
                case LogLevel.Info:
                    Logger.GetRoot().Info(log);
                    LogListView.Info(type, view);
                    break;
                case LogLevel.Warn:
                    Logger.GetRoot().Warn(log);
                    LogListView.Warn(type, view);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
