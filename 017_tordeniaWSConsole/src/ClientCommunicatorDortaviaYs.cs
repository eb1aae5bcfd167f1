/*
 * Runs background upload loops that push parking entry and exit records, parking spot information
 * and charge-system status to the server, and handles the server's confirmation replies.
 * StartProcess starts three threads (entry, exit, charge status) before the base start-up. Each
 * loop sends once right away. It then waits in short sleep slices until its configured interval
 * has passed, checking Status so that Quit ends the thread. The entry and exit threads both call
 * UploadParkingSpot, which reads and writes the shared oldParkingSpot field. On a successful
 * HstConfirm reply, DoServerResponse calls SaveServerResponse, which marks station-side entry or
 * exit history records as uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;

using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstCharge;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstParkRecord;
using tordenia.os.Pub.Sync.HstSystem;


namespace tordenia.WSConsole
{
    /// <summary>
    /// 客户端的解析器
    /// </summary>
    public class ClientCommunicatorDortaviaYs : ClientCommunicatorDefault
    {
        /// <summary>
        /// Last parking spot model sent by UploadParkingSpot. When the entry thread had no records
        /// to send, this snapshot is sent again instead of the freshly read one. Both the entry and
        /// exit threads reach it through UploadParkingSpot.
        /// </summary>
        private HstParkingSpotModel oldParkingSpot = null;

        public ClientCommunicatorDortaviaYs(String ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// 接收到服务器发送的响应包
        /// </summary>
        /// <param name="reqPackage"></param>
        /// <param name="resPackage"></param>
        protected override void DoServerResponse(tordenia.os.Communicator.Packages.Package reqPackage, ServerResPackage resPackage)
        {
            // Only HstConfirm replies are handled here; responses with any other command ID are
            // ignored.
            if (resPackage.CommandID == CommandID.HstConfirm)
            {
                HstConfirmDataResPackage package = (HstConfirmDataResPackage)resPackage;

                // Three outcomes: SuccessFlag reads as success, FailedFlag as a data validation
                // error, and any other code as a plain failure. For example, a ParkEnter
                // confirmation carrying FailedFlag gives "[key, entry package name] ... 数据校验错误".
                String message = String.Format("报文[{0},{1}]上传{2}",
                    package.PackageKeyValue, GetResponsePackageName(package.ResponseType),
                    (package.ErrCode == PackageConfig.SuccessFlag ? "成功" : (package.ErrCode == PackageConfig.FailedFlag ? "数据校验错误" : "失败")));

                if (package.ErrCode == PackageConfig.SuccessFlag)
                {
                    LogListView.Info(LogType.HstUpFunc, message);
                    Logger.GetRoot().Info(message);

                    // Only successful confirmations change stored state. reqPackage is the request
                    // paired with this reply and is handed on so its record can be flagged.
                    SaveServerResponse(reqPackage, package.ResponseType);
                }
                else
                {
                    LogListView.Error(LogType.HstUpFunc, message);
                    Logger.GetRoot().Error(message);
                }
            }
        }

        /// <summary>
        /// Turns a response type byte into a display name. For model types, it builds a temporary
        /// model and asks it for its package name. SysCheck uses a fixed text, and any value not
        /// listed returns "{未知}".
        /// </summary>
        private String GetResponsePackageName(byte responseType)
        {
            switch (responseType)
            {
                case (byte)ResponseType.ParkEnter: return (new HstParkEnterModel()).GetPackageName();
                case (byte)ResponseType.ParkLeave: return (new HstParkLeaveModel()).GetPackageName();
                case (byte)ResponseType.ParkingSpot: return (new HstParkingSpotModel()).GetPackageName();
                case (byte)ResponseType.ChargeSysStatus: return (new HstChargeSysStatusModel()).GetPackageName();
                case (byte)ResponseType.SysCheck: return "系统时间校核上报请求";
            }
            return "{未知}";
        }

        /// <summary>
        /// 更新服务器的响应状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="responseType"></param>
        private void SaveServerResponse(tordenia.os.Communicator.Packages.Package request, byte responseType)
        {
            // Upload flags are only written on a station system; on any other system status,
            // confirmations are just logged.
            if (Config.SystemStatus != SystemStatus.Station)
            { // 非站端系统不用处理
                return;
            }

            // Only ParkEnter and ParkLeave confirmations update a record; every other type falls
            // through to default and does nothing. The cast of request to the model type is inside
            // the try, so a mismatched request is caught and logged rather than thrown.
            switch (responseType)
            {
                case (byte)ResponseType.ParkEnter:
                    {
                        try
                        {
                            HstParkEnterService service = ObjectFactory.GetService<HstParkEnterService>();
                            int result = service.UpdateHisHstParkEnterSuccess((HstParkEnterModel)request);
                            // A result of 0 is treated as a failed update and logged with the
                            // request's Version to identify the record. Any other value counts as
                            // success.
                            if (result == 0)
                            {
                                Logger.GetRoot().Error(String.Format("更新场库进场历史记录[{0}]的上传状态失败。", request.Version));
                                this.LogListView.Error(LogType.UploadFlow, String.Format("更新场库进场历史记录[{0}]的上传状态失败。", request.Version));
                            }
                        }
                        catch (Exception Ex)
                        {
                            Logger.GetRoot().Error(String.Format("更新场库进场历史记录[{0}]的上传状态失败：{1}", request.Version, Ex.Message));
                            this.LogListView.Error(LogType.UploadFlow, String.Format("更新场库进场历史记录[{0}]的上传状态失败：{1}", request.Version, Ex.Message));
                        }
                    }
                    break;
                case (byte)ResponseType.ParkLeave:
                    {
                        try
                        {
                            HstParkLeaveService service = ObjectFactory.GetService<HstParkLeaveService>();
                            int result = service.UpdateHisHstParkLeaveSuccess((HstParkLeaveModel)request);
                            // Same rule as for entry records: 0 means the exit history update
                            // failed.
                            if (result == 0)
                            {
                                Logger.GetRoot().Error(String.Format("更新场库出场历史记录[{0}]的上传状态失败。", request.Version));
                                this.LogListView.Error(LogType.UploadFlow, String.Format("更新场库出场历史记录[{0}]的上传状态失败。", request.Version));
                            }
                        }
                        catch (Exception Ex)
                        {
                            Logger.GetRoot().Error(String.Format("更新场库出场历史记录[{0}]的上传状态失败：{1}", request.Version, Ex.Message));
                            this.LogListView.Error(LogType.UploadFlow, String.Format("更新场库出场历史记录[{0}]的上传状态失败：{1}", request.Version, Ex.Message));
                        }
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 启动处理过程
        /// </summary>
        protected override void StartProcess()
        {
            // 开启上传车辆进场数据线程
            Thread thread = null;
            // Thread references are not kept. Each thread stops by itself once Status becomes
            // Quit, so nothing here joins or aborts them.
            thread = new Thread(new ThreadStart(UploadParkingEnter));
            thread.Start();

            // 开启上传车辆出场数据线程
            thread = new Thread(new ThreadStart(UploadParkingLeave));
            thread.Start();

            // 开启上传电子收费系统状态线程
            thread = new Thread(new ThreadStart(UploadChargeSysStatus));
            thread.Start();

            // The upload threads are already running when the base start-up runs.
            base.StartProcess();
        }

        /// <summary>
        /// 上传停车场进场记录
        /// </summary>
        private void UploadParkingEnter()
        {
            // Starting with forceDoIt true skips the first wait, so pending entry records go out
            // as soon as the thread starts.
            bool forceDoIt = true;
            // The configured interval is in seconds. For example, 30 becomes 30000 ms, and the
            // wait loop below ends after 100 slices of 300 ms. A value of 0 or less makes passes
            // run back to back.
            int interval = HstConfig.UploadParkingEnterInterval * 1000;
            int sleepedMS = 0;

            HstParkEnterService HstParkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            while (this.Status != CommunicatorStatus.Quit)
            {
                // Sleeping in 300 ms slices instead of one long sleep lets a Quit status end the
                // wait within about 300 ms.
                while (!forceDoIt && this.Status != CommunicatorStatus.Quit && sleepedMS < interval)
                {
                    System.Threading.Thread.Sleep(300);
                    sleepedMS += 300;
                }

                // The wait can end because of Quit, so this check prevents one more upload pass
                // after shutdown has begun.
                if (this.Status == CommunicatorStatus.Quit)
                {
                    break;
                }

                // The counter is reset before the work is done, so the time between passes is the
                // time spent sending plus the full interval.
                sleepedMS = 0;
                forceDoIt = false;

                // 获取未上传的记录
                List<HstParkEnterModel> list = null;
                try
                {
                    // A station reads from history; any other system calls GetUnuploadList with 0.
                    if (Config.SystemStatus == SystemStatus.Station)
                    {
                        list = HstParkEnterService.GetUnuploadHisList();
                    }
                    else
                    {
                        list = HstParkEnterService.GetUnuploadList(0);
                    }
                }
                catch (Exception ex)
                {
                    // If reading fails, list stays null and this pass sends no records. The
                    // parking spot upload below still runs.
                    Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.UploadFlow, "获取未上传的场库进场记录列表时出现错误。");
                }

                // 上传数据
                bool hasRecord = false;
                if (list != null && list.Count > 0)
                {
                    hasRecord = true;
                    Logger.GetRoot().Info(String.Format("正在上传场库进场记录({0})......", list.Count));
                    this.LogListView.Info(LogType.UploadFlow, String.Format("正在上传场库进场记录({0})......", list.Count));
                    foreach (HstParkEnterModel model in list)
                    {
                        // Each send has its own try, so one failing record is logged and the rest
                        // of the list is still sent.
                        try
                        {
                            this.Send(model);
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, ex.Message));
                            this.LogListView.Error(LogType.UploadFlow, String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, ex.Message));
                        }
                    }
                }

                // 上传停车点信息
                UploadParkingSpot(hasRecord);
            }

            // Reached only after Quit, from the break or from the outer loop condition.
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传停车场离场记录
        /// </summary>
        private void UploadParkingLeave()
        {
            // Uses the same timing scheme as UploadParkingEnter, driven by its own exit interval
            // and 300 ms slices.
            bool forceDoIt = true;
            int interval = HstConfig.UploadParkingLeaveInterval * 1000;
            int sleepedMS = 0;

            HstParkLeaveService service = ObjectFactory.GetService<HstParkLeaveService>();
            while (this.Status != CommunicatorStatus.Quit)
            {
                while (!forceDoIt && this.Status != CommunicatorStatus.Quit && sleepedMS < interval)
                {
                    System.Threading.Thread.Sleep(300);
                    sleepedMS += 300;
                }

                if (this.Status == CommunicatorStatus.Quit)
                {
                    break;
                }

                sleepedMS = 0;
                forceDoIt = false;

                // 获取未上传的记录
                List<HstParkLeaveModel> list = null;
                try
                {
                    if (Config.SystemStatus == SystemStatus.Station)
                    {
                        // A station reads exit history; other systems call GetUnuploadList with 0,
                        // as in the entry loop.
                        list = service.GetUnuploadHisList();
                    }
                    else
                    {
                        list = service.GetUnuploadList(0);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.UploadFlow, "获取未上传的场库出场记录列表时出现错误。");
                }

                // Unlike the entry loop, parking spot data is sent only when exit records were
                // found, and always with hasRecord true, so the freshly read spot is sent.
                if (list != null && list.Count > 0)
                {
                    Logger.GetRoot().Info(String.Format("正在上传场库出场记录({0})......", list.Count));
                    this.LogListView.Info(LogType.UploadFlow, String.Format("正在上传场库出场记录({0})......", list.Count));
                    foreach (HstParkLeaveModel model in list)
                    {
                        try
                        {
                            this.Send(model);
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, ex.Message));
                            this.LogListView.Error(LogType.UploadFlow, String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, ex.Message));
                        }
                    }

                    // 上传停车点信息
                    UploadParkingSpot(true);
                }
            }

            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// 上传完整的停车记录
        /// </summary>
        private void UploadParkingRecord()
        {
            // Same loop shape as the other uploaders, but with 200 ms sleep slices, and its list
            // query takes no argument on non-station systems.
            bool forceDoIt = true;
            int interval = HstConfig.UploadParkingRecordInterval * 1000;
            int sleepedMS = 0;

            HstParkRecordService service = ObjectFactory.GetService<HstParkRecordService>();
            while (this.Status != CommunicatorStatus.Quit)
            {
                while (!forceDoIt && this.Status != CommunicatorStatus.Quit && sleepedMS < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepedMS += 200;
                }

                if (this.Status == CommunicatorStatus.Quit)
                {
                    break;
                }

                sleepedMS = 0;
                forceDoIt = false;

                // 获取未上传的记录
                List<HstParkRecordModel> list = null;
                try
                {
                    if (Config.SystemStatus == SystemStatus.Station)
                    {
                        list = service.GetUnuploadHisList();
                    }
                    else
                    {
                        list = service.GetUnuploadList();
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的完整停车记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.UploadFlow, "获取未上传的完整停车记录列表时出现错误。");
                }

                // 上传数据
                if (list == null || list.Count == 0)
                {
                    // Continue jumps back to the top. forceDoIt is already false and the counter
                    // was reset, so an empty pass still waits a full interval before the next
                    // query.
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传完整停车记录({0})......", list.Count));
                this.LogListView.Info(LogType.UploadFlow, String.Format("正在上传完整停车记录({0})......", list.Count));
                foreach (HstParkRecordModel model in list)
                {
                    try
                    {
                        // Each record is sent on its own, so one failure does not stop the others.
                        this.Send(model);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(String.Format("上传完整停车记录[{0}]失败：{1}", model.Version, ex.Message));
                        this.LogListView.Error(LogType.UploadFlow, String.Format("上传完整停车记录[{0}]失败：{1}", model.Version, ex.Message));
                    }
                }
            }

            Logger.GetRoot().Debug("退出线程UploadParkingRecord。");
        }

        /// <summary>
        /// 上传停车点信息
        /// </summary>
        private void UploadParkingSpot(bool hasRecord)
        {
            // Reads the spot list on every call, even when the old snapshot will be sent instead.
            // A read failure or an empty list returns without sending anything and leaves
            // oldParkingSpot unchanged.
            HstParkingSpotService service = ObjectFactory.GetService<HstParkingSpotService>();
            // 获取停车点信息
            List<HstParkingSpotModel> list = null;
            try
            {
                list = service.GetList();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的停车点信息列表时出现错误。", ex);
                this.LogListView.Error(LogType.UploadFlow, "获取未上传的停车点信息列表时出现错误。");
            }

            // 上传数据
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Only the first parking spot in the list is ever sent.
            HstParkingSpotModel model = list[0];

            // With no new records and a previous snapshot, the previous snapshot is resent. On the
            // very first call oldParkingSpot is null, so list[0] is sent even when hasRecord is
            // false.
            if (!hasRecord && oldParkingSpot != null)
            {
                model = oldParkingSpot;
            }

            // Saved before sending, so a model whose send fails still becomes the snapshot reused
            // on the next call.
            oldParkingSpot = model;
            try
            {
                this.Send(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传停车点信息[{0}]失败：{1}", model.ParkingSpotId, ex.Message));
                this.LogListView.Error(LogType.UploadFlow, String.Format("上传停车点信息[{0}]失败：{1}。", model.ParkingSpotId, ex.Message));
            }
        }

        /// <summary>
        /// 上传电子收费系统状态
        /// </summary>
        private void UploadChargeSysStatus()
        {
            // Uses the same timing scheme with 200 ms slices. No service is read here; each pass
            // builds a new status model through Create.
            bool forceDoIt = true;
            int interval = HstConfig.UploadChargeSysStatusInterval * 1000;
            int sleepedMS = 0;

            while (this.Status != CommunicatorStatus.Quit)
            {
                while (!forceDoIt && this.Status != CommunicatorStatus.Quit && sleepedMS < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepedMS += 200;
                }

                if (this.Status == CommunicatorStatus.Quit)
                {
                    break;
                }

                sleepedMS = 0;
                forceDoIt = false;

                try
                {
                    // A failed send is only logged. The next attempt is a fresh status built on
                    // the next pass.
                    this.Send(HstChargeSysStatusModel.Create());
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("上传电子收费系统状态失败：{0}", ex.Message));
                    this.LogListView.Error(LogType.UploadFlow, String.Format("上传电子收费系统状态失败：{0}。", ex.Message));
                }
            }

            Logger.GetRoot().Debug("退出线程UploadChargeSysStatus。");
        }

        /// <summary>
        /// 上传场库交通卡记录
        /// </summary>
        private void UploadChargeRecord()
        {
            // Same loop shape as UploadParkingRecord, for charge records: station systems read
            // history, other systems call the no-argument list query.
            bool forceDoIt = true;
            int interval = HstConfig.UploadChargeRecordInterval * 1000;
            int sleepedMS = 0;

            HstChargeService service = ObjectFactory.GetService<HstChargeService>();
            while (this.Status != CommunicatorStatus.Quit)
            {
                while (!forceDoIt && this.Status != CommunicatorStatus.Quit && sleepedMS < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepedMS += 200;
                }

                if (this.Status == CommunicatorStatus.Quit)
                {
                    break;
                }

                sleepedMS = 0;
                forceDoIt = false;

                // 获取未上传的记录
                List<HstChargeModel> list = null;
                try
                {
                    if (Config.SystemStatus == SystemStatus.Station)
                    {
                        list = service.GetUnuploadHisList();
                    }
                    else
                    {
                        list = service.GetUnuploadList();
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的场库交通卡记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.UploadFlow, "获取未上传的场库交通卡记录列表时出现错误。");
                }

                // 上传数据
                if (list == null || list.Count == 0)
                {
                    // An empty or unreadable list skips sending and waits a full interval before
                    // the next query.
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传场库交通卡记录({0})......", list.Count));
                this.LogListView.Info(LogType.UploadFlow, String.Format("正在上传场库交通卡记录({0})......", list.Count));
                foreach (HstChargeModel model in list)
                {
                    try
                    {
                        // Sent one at a time, so one failure does not stop the rest of the list.
                        this.Send(model);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(String.Format("上传场库交通卡记录[{0}]失败：{1}", model.Version, ex.Message));
                        this.LogListView.Error(LogType.UploadFlow, String.Format("上传场库交通卡记录[{0}]失败：{1}", model.Version, ex.Message));
                    }
                }
            }

            Logger.GetRoot().Debug("退出线程UploadChargeRecord。");
        }


        /// <summary>
        /// Returns a new PackageParserHst on each call.
        /// </summary>
        public override PackageParser GetPackageParser()
        {
            return new PackageParserHst();
        }
    }
}
