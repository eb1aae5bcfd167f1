/*
 * Runs a set of background threads that exchange parking data with a remote platform through
 * SHHQV2Service. Entry, exit and heartbeat records are uploaded, and unsent records are resent in
 * batches. Bookings, stagger records, payment statements and bills are downloaded into local
 * services, and callback URLs are registered and server parameters read. StartProcess starts the
 * threads after the base class has started, and every loop polls the inherited Status and ends
 * once it reads Closed, which Close sets before aborting and joining the listed threads. The
 * DownloadParkingInterval and DownloadStaggerInterval properties are shared: QueryParams writes
 * them while the booking and stagger loops read them between passes. A successful upload marks the
 * local record, so later fetches of unuploaded records no longer return it.
 */
using tordenia.os.Communicator;
using Communicate = tordenia.os.Communicator.Communicate;
using HttpServiceElement = TordeNia.CardSystem.Server.Network.HttpServiceElement;
using tordenia.os.Custom.Kpt;
using tordenia.os.Custom.SHHQV2;
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 市平台客户端通讯类V2。
    /// </summary>
    public class ClientCommunicatorSHHQV2 : ClientSyncCommunicator
    {
        /// <summary>下载停车预约信息间隔时间（单位：毫秒）</summary>
        private int DownloadParkingInterval { get; set; }
        /// <summary>下载停车错峰信息间隔时间（单位：毫秒）</summary>
        private int DownloadStaggerInterval { get; set; }
        /// <summary>线程集合</summary>
        private List<Thread> threadList = new List<Thread>();
        #region 基本方法

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientCommunicatorSHHQV2(string ip, int port) : base(ip, port) { }

        /// <summary>
        /// 初始化外部事件处理程序。
        /// </summary>
        protected override void InitHandler()
        {
            // Only when KptConfig.EnabledKpt is set does the base class get an upload interval,
            // the original-charge flag and this class's UploadChargeRecord subscriber; otherwise
            // this class hooks no handler to the base event.
            if (KptConfig.EnabledKpt)
            {
                //配置定时向市平台上传车辆缴费信息的间隔时间
                UploadChargeRecordInterval = KptConfig.UploadParkChargeInfoInterval;
                //配置车辆离开记录上传时，上传原始缴费信息
                FromOriginalCharge = true;
                //绑定处理程序：上传车辆缴费信息
                UploadChargeRecordHandler += UploadChargeRecord;
            }
        }

        /// <summary>
        /// 开启子线程处理程序（接收TCP请求）。
        /// </summary>
        protected override void StartProcess()
        {
            //开启父类的流程
            base.StartProcess();

            // One variable is reused for every thread and overwritten right after each Start, so a
            // started thread can be reached later only through threadList.
            Thread p;
            //配置项：下载停车预约信息间隔时间（单位：毫秒），固定设置=600000
            DownloadParkingInterval = 600000;
            //配置项：下载停车错峰信息间隔时间（单位：毫秒）
            if (SHHQV2Config.DownloadStaggerInterval > 0)
            {
                // The local setting is in minutes, so 30 becomes 30 * 60 * 1000 = 1,800,000 ms; a
                // value of 0 or below falls back to the default of 10,800,000 ms. QueryParams
                // applies a server value on top of this only while the local setting is not
                // positive.
                DownloadStaggerInterval = SHHQV2Config.DownloadStaggerInterval * 60 * 1000;
            }
            else
            {
                DownloadStaggerInterval = 10800000;
            }
            // The registration thread does a single pass and then ends; it is started but not
            // added to threadList, so Close neither aborts nor joins it.
            p = new Thread(RegisterPathUrl);
            p.Start();
            // QueryParams queries right away and may rewrite the two interval properties; the
            // booking and stagger loops read those properties on each wait step, so a new value
            // applies from their next wait.
            p = new Thread(QueryParams);
            this.threadList.Add(p);
            p.Start();
            //记录相关的接口
            if (SHHQV2Config.IsEnabledSHHQV2)
            {
                // The entry, exit and heartbeat upload threads run only when IsEnabledSHHQV2 is
                // set.
                p = new Thread(ParkInProc);
                this.threadList.Add(p);
                p.Start();
                p = new Thread(ParkOutProc);
                this.threadList.Add(p);
                p.Start();
                p = new Thread(HeartbeatProc);
                this.threadList.Add(p);
                p.Start();
            }
            //预约的接口
            if (SHHQV2Config.IsEnabledReserved && SHHQV2Config.IsEnabledSHHQV2)
            {
                // ReservedProc needs both flags set; in every other case, including SHHQV2 being
                // disabled, Reserved3Proc is started instead, so exactly one booking thread runs.
                p = new Thread(ReservedProc);
                this.threadList.Add(p);
                p.Start();
            }
            else
            {
                p = new Thread(Reserved3Proc);
                this.threadList.Add(p);
                p.Start();
            }
            //错峰的接口
            p = new Thread(DownloadStaggerInfos);
            // The stagger download thread is started whatever the two config flags hold.
            this.threadList.Add(p);
            p.Start();
            //重发的接口
            if (SHHQV2Config.IsEnabledSHHQV2)
            {
                // Resending runs only with SHHQV2 enabled, since it sends the same entry and exit
                // records that ParkInProc and ParkOutProc upload, over an older time window.
                p = new Thread(ResendProc);
                this.threadList.Add(p);
                p.Start();
            }
            //支付对账的接口
            p = new Thread(DownloadPayResults);
            // Payment statements follow a once-a-day schedule inside DownloadPayResults rather
            // than a fixed interval.
            this.threadList.Add(p);
            p.Start();
            //停车票据的接口
            p = new Thread(DownloadParkingBills);
            // Bills are polled every 10 minutes inside DownloadParkingBills.
            this.threadList.Add(p);
            p.Start();
        }

        /// <summary>
        /// 释放连接资源。
        /// </summary>
        public override void Close()
        {
            // Setting Closed first lets each polling loop see it within its 200 or 300 ms sleep
            // step; threads still alive afterwards are aborted and then joined, so Close returns
            // only after each listed thread has ended.
            Status = Communicate.CommunicatorStatus.Closed;
            if (this.threadList == null)
                return;
            // threadList holds the threads StartProcess added; null entries and threads that
            // already ended are skipped.
            foreach (Thread thread in this.threadList)
            {
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                    thread.Join();
                }
            }
        }

        #endregion

        #region 车辆到达/离开

        /// <summary>
        /// 车辆到达记录上传进程
        /// </summary>
        void ParkInProc()
        {
            // The interval setting is in seconds: 5 becomes 5000 ms, waited in 200 ms steps (25
            // steps), so a Close is seen within about 200 ms. The wait comes before each upload
            // pass, so the first upload happens one interval after start.
            int interval = SHHQV2Config.Interval * 1000;
            int i;

            //主循环
            var soloution = ObjectFactory.GetService<HstParkEnterService>();
            // Both services are resolved once per thread and reused for every pass.
            var socityService = ObjectFactory.GetService<SHHQV2Service>();
            while (true)
            {
                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                i = 0;
                while (Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }

                // Checking again after the wait means no upload pass begins once Close has been
                // called.
                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                List<HstParkEnterModel> sourceList = null;
                try
                {
                    // Fetches unuploaded entry records timed from 25 seconds ago up to one day
                    // ahead; ResendProc covers 8 days ago up to 25 seconds ago, so the two windows
                    // meet at now minus 25 seconds.
                    sourceList = soloution.GetUnuploadListByTime(DateTime.Now.AddSeconds(-25), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库进场记录列表时出现错误。", ex);
                }

                //处理逻辑
                ParkInParam _model = null;
                RetModel _ret = null;
                int row;
                try
                {
                    foreach (var _record in sourceList)
                    {
                        // seq joins ParkID, the entry time as 14 digits (yyyyMMddHHmmss) and
                        // AutoId: ParkID P01 and AutoId 57 give P01, then the 14 digits, then 57.
                        // ResendProc builds seq for entries the same way, so a resent entry
                        // carries the same key.
                        _model = new ParkInParam()
                        {
                            seq = SHHQV2Config.ParkID + DateUtil.FromLongText(_record.ActTime).ToString("yyyyMMddHHmmss") + _record.AutoId,
                            plateId = _record.CarNumber,
                            vehicleType = 3,
                            laneType = 2,
                            freeBerth = Convert.ToInt32(_record.TotRemainNum),
                            parkType = 1,
                            dataTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(_record.ActTime))
                        };
                        // A negative remaining-space count is sent as 0; for example -3 is
                        // uploaded as 0.
                        if (_model.freeBerth < 0)
                        {
                            _model.freeBerth = 0;
                        }
                        // One platform call per record; only code 0 marks the record uploaded, so
                        // a record that fails stays unuploaded and is tried again next pass or
                        // later by ResendProc.
                        _ret = socityService.ParkIn(_model);
                        //上传成功，状态为0
                        if (_ret.code == 0)
                        {
                            // Unlike ParkOutProc, the updated row count is not checked here.
                            row = soloution.UpdateHstParkEnterSuccess(_record);
                            WriteInfo("车辆到达记录上传成功：" + _model.plateId);
                        }
                        else
                        {
                            WriteError("车辆到达记录上传失败：" + _model.plateId + _ret.message);
                        }
                        // A 10 ms pause separates consecutive uploads in a pass.
                        Thread.Sleep(10);//短暂停顿
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆到达记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 车辆离开记录上传进程
        /// </summary>
        void ParkOutProc()
        {
            int interval = SHHQV2Config.Interval * 1000;
            int i;

            //主循环
            var soloution = ObjectFactory.GetService<HstParkLeaveService>(SHHQV2Config.YktType);
            var socityService = ObjectFactory.GetService<SHHQV2Service>();
            while (true)
            {
                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                i = 0;
                while (Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }

                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                List<HstParkLeaveModel> sourceList = null;
                try
                {
                    // Same window as entries: unuploaded exit records from 25 seconds ago up to
                    // one day ahead.
                    sourceList = soloution.GetUnuploadListByTime(DateTime.Now.AddSeconds(-25), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的车辆离开记录列表时出现错误。", ex);
                }

                //处理逻辑
                ParkOutParam _model = null;
                RetModel _ret = null;
                int row;
                try
                {
                    foreach (var _record in sourceList)
                    {
                        _model = new ParkOutParam()
                        {
                            seq = SHHQV2Config.ParkID + DateUtil.FromLongText(_record.Spot_ActTime).ToString("yyyyMMddHHmmss") + _record.AutoId,
                            plateId = _record.CarNumber,
                            vehicleType = 3,
                            laneType = 1,
                            parkingTime = Convert.ToInt64(_record.ParkingTimeLength),
                            parkType = 1,
                            freeBerth = Convert.ToInt32(_record.TotRemainNum),
                            payMoney = Convert.ToInt32(_record.PayMoney),
                            payType = GetPayType(_record.PaymenType),
                            dataTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(_record.Spot_ActTime))
                        };
                        // A negative remaining-space count is sent as 0, as for entries.
                        if (_model.freeBerth < 0)
                        {
                            _model.freeBerth = 0;
                        }
                        _ret = socityService.ParkOut(_model);
                        //上传成功，状态为0
                        if (_ret.code == 0)
                        {
                            row = soloution.UpdateHstParkLeaveSuccess(_record);
                            // A row count of 0 means the local store did not mark the record even
                            // though the platform accepted it, so it is logged as an error and the
                            // record is still fetched as unuploaded later.
                            if (row == 0)
                                WriteError("车辆离开记录上传信息保存到数据库失败");
                            else
                                WriteInfo("车辆离开记录上传成功：" + _model.plateId);
                        }
                        else
                        {
                            WriteError("车辆离开记录上传失败：" + _model.plateId + _ret.message);
                        }
                        Thread.Sleep(10);//短暂停顿
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆离开记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 心跳信息上传进程
        /// </summary>
        void HeartbeatProc()
        {
            // The interval setting is in seconds. Unlike the record loops, this loop sends first
            // and then waits, in 300 ms steps.
            int interval = SHHQV2Config.HeartbeatInterval * 1000;
            int i;

            var soloution = ObjectFactory.GetService<HstParkLeaveService>(SHHQV2Config.YktType);
            var areaService = ObjectFactory.GetService<AreaService>();
            var socityService = ObjectFactory.GetService<SHHQV2Service>();
            // Status is checked only here and in the wait loop below; a send already under way
            // finishes before the loop ends.
            while (Status != Communicate.CommunicatorStatus.Closed)
            {
                HstParkTotalModel total = null;
                AreaRealtimeStallInfo stall = null;
                try
                {
                    // Day totals for DateTime.Now and the real-time space info are read together;
                    // if either throws, nothing is sent this round.
                    total = soloution.GetHstParkTotal(DateTime.Now);
                    stall = areaService.GetRealtimeStallInfo();
                }
                catch (Exception ex)
                {
                    WriteError("获取心跳信息时出现错误。", ex);
                    // This 20-second pause is one Sleep call, not split on Status, and continue
                    // skips the regular wait before the next try.
                    Thread.Sleep(20000);
                    continue;
                }
                try
                {
                    HeartbeatParam _model = new HeartbeatParam()
                    {
                        totalArrived = total.ArriveNum,
                        totalLeft = total.LeaveNum,
                        freeBerth = stall.Available,
                        dataTime = DateUtil.GetTimestampMs(DateTime.Now)
                    };
                    // Arrived and left totals come from the leave service's totals and the free
                    // count from AreaService.
                    RetModelHeartbeat _ret = socityService.Heartbeat(_model);
                    //心跳信息上传成功，状态为0
                    if (_ret.code == 0)
                    {
                        WriteInfo("心跳信息上传成功");
                        //更新场库的时间
                        try
                        {
                            // The platform's serverTime is in milliseconds and is converted to
                            // local time. If DateUtil.GetTimestamp gives different values for it
                            // and for now, the system clock is set to the server time, so later
                            // dataTime values on every thread follow the platform clock.
                            var date = DateUtil.FromTimestampMsToLocal(_ret.data.serverTime);
                            if (DateUtil.GetTimestamp(date) != DateUtil.GetTimestamp(DateTime.Now))
                            {
                                //更新系统的时间
                                DateUtil.SetSystemTime(date);
                                WriteInfo($"同步市平台服务器时间：{DateUtil.Format(date)}");
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while setting the clock is caught on its own, so it does
                            // not turn a successful heartbeat into a logged heartbeat exception.
                            WriteError("同步市平台服务器时间时发生异常", ex);
                        }
                    }
                    else
                    {
                        WriteError("心跳信息上传失败");
                    }
                }
                catch (Exception ex)
                {
                    WriteError("心跳信息上传发生异常", ex);
                }

                i = 0;
                // The wait follows each send; with a setting of 30 it is 30,000 ms, or 100 steps
                // of 300 ms.
                while (Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(300);
                    i += 300;
                }
            }
        }

        /// <summary>
        /// Maps a stored payment code string to a platform label: blank gives unknown; 2 and 3 give
        /// cash; 4 and 13 to 20 give uppay; 9 gives tcard; 5 and 11 give alipay; 7 gives wechat; 8,
        /// 10 and every other number give unknown. For example "11" returns alipay. Non-numeric
        /// text makes Convert.ToInt32 throw, and the calling loop's catch logs it.
        /// </summary>
        private string GetPayType(string payType)
        {
            if (string.IsNullOrWhiteSpace(payType))
            {
                return "unknown";
            }
            switch (Convert.ToInt32(payType))
            {
                case 2:
                case 3:
                    return "cash";
                case 4:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    return "uppay";
                // 8 and 10 are listed explicitly but return the same value as the default branch.
                case 8:
                case 10:
                    return "unknown";
                case 9:
                    return "tcard";
                case 5:
                case 11:
                    return "alipay";
                case 7:
                    return "wechat";
                default:
                    return "unknown";
            }
        }

        #endregion


        #region 预约

        /// <summary>
        /// 停车预约信息上传进程
        /// </summary>
        void ReservedProc()
        {
            // This loop uses a fixed 10-minute wait (600,000 ms), not DownloadParkingInterval, and
            // it requests immediately before its first wait.
            int interval = 600000;
            int i;

            //主循环
            var bookKobService = ObjectFactory.GetService<BookingOrderService>();
            var socityService = ObjectFactory.GetService<SHHQV2Service>();
            while (Status != Communicate.CommunicatorStatus.Closed)
            {
                try
                {
                    // Reserved takes no park id; the park is checked against the response's
                    // parkingId below.
                    RetModelReserved _ret = socityService.Reserved();
                    //获取成功，状态为0
                    if (_ret.code == 0)
                    {
                        WriteInfo("获取预约信息成功，正在解析结果。");
                        //获取预约信息
                        var data = _ret.data;
                        // A missing data object, a missing list or an empty list is logged as
                        // having no bookings.
                        if (data == null || data.reservations == null || data.reservations.Count == 0)
                        {
                            WriteInfo("暂无预约车辆。");
                        }
                        else if (data.parkingId == SHHQV2Config.ParkID)
                        {
                            // Reached only when the response's parkingId equals
                            // SHHQV2Config.ParkID; a response for another park is dropped without
                            // a log entry.
                            var list = data.reservations;
                            BookingOrderModel _model;
                            string _sign;
                            foreach (RetModelReserved.Reservation _rec in list)
                            {
                                _model = LORRADORConverter.ConvertToParkingBook(_rec);
                                // Each reservation's signature is computed locally by Sign and
                                // compared with the sign field it arrived with; a mismatch logs
                                // the plate and skips the record, so nothing unsigned or altered
                                // is stored.
                                _sign = _rec.Sign();
                                //验签不通过，不保存数据
                                if (_sign != _rec.sign)
                                {
                                    WriteError("验证预约信息签名失败:车牌号：" + _rec.plateId);
                                    continue;
                                }
                                // A booking whose order number already exists is left as it is;
                                // this loop only inserts, unlike Reserved3Proc, which updates
                                // existing orders.
                                bool exist = bookKobService.ExistBookingOrderNo(_model.OrderNo);
                                if (!exist)
                                {
                                    bool result = bookKobService.AddBookingOrder(_model);
                                    if (!result)
                                    {
                                        WriteError("新增预约信息失败:车牌号：" + _rec.plateId);
                                    }
                                }
                            }
                            // The count logged is the whole list, including records skipped for a
                            // bad signature.
                            WriteInfo("预约信息已经处理完毕，数据总量：" + list.Count());
                        }
                    }
                    else if (_ret.code == 4019)
                    {
                        // Code 4019 is treated as having no bookings and logged as info, not as an
                        // error.
                        WriteInfo("暂无预约信息");
                    }
                    else
                    {
                        WriteError("获取预约信息失败:" + _ret.message);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("预约信息发生异常", ex);
                    // After an exception the loop retries in 20 seconds, and continue skips the
                    // regular 10-minute wait.
                    Thread.Sleep(20000);
                    continue;
                }

                i = 0;
                while (Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }
            }
        }

        /// <summary>
        /// 下载停车预约信息
        /// </summary>
        void Reserved3Proc()
        {
            // timeNow starts true so the first pass skips the wait and downloads at once; it is
            // set to false after the first pass.
            bool timeNow = true;
            int i = 0;
            var queryService = ObjectFactory.GetService<BookingOrderService>();
            var service = ObjectFactory.GetService<SHHQV2Service>();

            // The first download reaches back DownloadParkingBookDays days; later passes use a
            // start time moved forward after each call.
            DateTime synctime = DateTime.Now.AddDays(-SHHQV2Config.DownloadParkingBookDays);
            string filterBookTypes = SHHQV2Config.FilterBookTypes;
            if (!string.IsNullOrEmpty(filterBookTypes))
            {
                // A comma is put in front so each type can be found by searching for a comma plus
                // the type: a setting of 1,3 becomes ,1,3, and reserveType 3 then matches ,3.
                filterBookTypes = "," + filterBookTypes;
            }

            while (true)
            {
                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                // DownloadParkingInterval is read on each step, so a value changed by QueryParams
                // applies to the current wait as well.
                while (!timeNow && Status != Communicate.CommunicatorStatus.Closed && i < DownloadParkingInterval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }

                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                i = 0;
                timeNow = false;

                IEnumerable<JToken> list = null;
                try
                {
                    var dt = DateTime.Now;
                    // The time is taken before the call. Once the call returns, whatever the
                    // ErrCode, the next start becomes that time minus 2 minutes, so each download
                    // overlaps the previous one by 2 minutes. If the call throws, the start time
                    // is left unchanged.
                    var ret = service.DownloadParkingBook(SHHQV2Config.ParkID, synctime);
                    synctime = dt.AddMinutes(-2);
                    if (ret.ErrCode == 0)
                    {
                        list = ret.Data;
                        if (list == null || list.Count() == 0)
                        {
                            Logger.GetRoot().Info("暂无预约车辆。");
                            LogListView.Info(LogType.Booking, "暂无预约车辆。");
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("在线停车预约查询失败:{0}", ret.ErrMsg));
                        LogListView.Error(LogType.Booking, string.Format("在线停车预约查询失败:{0}", ret.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("在线停车预约查询发生异常:", ex);
                    LogListView.Error(LogType.Booking, "在线停车预约查询发生异常:" + ex.Message);
                }

                // An empty result, an error code or an exception all lead back to the wait with
                // nothing saved.
                if (list == null || list.Count() == 0)
                {
                    continue;
                }

                try
                {
                    Logger.GetRoot().Info(string.Format("正在保存预约信息......[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("正在保存预约信息......[{0}]", list.Count()));

                    foreach (var item in list)
                    {
                        //不需要保存的预约类型，忽略
                        if (!string.IsNullOrEmpty(filterBookTypes)
                            && filterBookTypes.IndexOf("," + item["reserveType"].ToString()) >= 0)
                        {
                            Logger.GetRoot().Warn(string.Format("预约信息被过滤，不保存：{0}", item.ToString(Newtonsoft.Json.Formatting.None)));
                            LogListView.Warn(LogType.Booking, string.Format("预约信息被过滤，不保存：{0}", item.ToString(Newtonsoft.Json.Formatting.None)));
                            continue;
                        }

                        BookingOrderModel model = LORRADORConverter.ConvertToParkingBook(item);

                        // Bookings are keyed by OrderNo: a new one is added without checking the
                        // result, and an existing one, such as one downloaded again in the
                        // 2-minute overlap, is updated.
                        bool exist = queryService.ExistBookingOrderNo(model.OrderNo);
                        if (!exist)
                        {
                            queryService.AddBookingOrder(model);
                            continue;
                        }

                        // An update that returns false is logged with the order number; the loop
                        // then moves on to the next item.
                        bool r = queryService.UpdateBookingOrder(model);
                        if (!r)
                        {
                            Logger.GetRoot().Error(string.Format("更新预约信息失败:订单号不存在：{0}。", model.OrderNo));
                            LogListView.Error(LogType.Booking, string.Format("更新预约信息失败:订单号不存在：{0}。", model.OrderNo));
                        }
                    }

                    Logger.GetRoot().Info(string.Format("保存预约信息完成[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("保存预约信息完成[{0}]", list.Count()));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("保存预约信息发生异常:", ex);
                    LogListView.Error(LogType.Booking, "保存预约信息发生异常:" + ex.Message);
                }
            }
        }

        #endregion


        #region 错峰

        /// <summary>
        /// 下载停车错峰信息
        /// </summary>
        void DownloadStaggerInfos()
        {
            // Same pattern as Reserved3Proc: the first pass runs at once and later passes wait
            // DownloadStaggerInterval, which QueryParams or the local setting decides.
            bool timeNow = true;
            int i = 0;
            var queryService = ObjectFactory.GetService<BookingOrderService>();
            var service = ObjectFactory.GetService<SHHQV2Service>();

            // The first download reaches back DownloadStaggerDays days.
            DateTime synctime = DateTime.Now.AddDays(-SHHQV2Config.DownloadStaggerDays);

            while (true)
            {
                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                while (!timeNow && Status != Communicate.CommunicatorStatus.Closed && i < DownloadStaggerInterval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }

                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                i = 0;
                timeNow = false;

                IEnumerable<JToken> list = null;
                try
                {
                    var dt = DateTime.Now;
                    // The start time moves to the pre-call time minus 2 minutes once the call
                    // returns, whatever the ErrCode; an exception leaves it unchanged.
                    var ret = service.DownloadStaggerInfos(SHHQV2Config.ParkID, synctime);
                    synctime = dt.AddMinutes(-2);
                    if (ret.ErrCode == 0)
                    {
                        list = ret.Data;
                        if (list == null || list.Count() == 0)
                        {
                            Logger.GetRoot().Info("暂无停车错峰信息。");
                            LogListView.Info(LogType.Booking, "暂无停车错峰信息。");
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("停车错峰信息下载失败:{0}", ret.ErrMsg));
                        LogListView.Error(LogType.Booking, string.Format("停车错峰信息下载失败:{0}", ret.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("停车错峰信息下载发生异常:", ex);
                    LogListView.Error(LogType.Booking, "停车错峰信息下载发生异常:" + ex.Message);
                }

                if (list == null || list.Count() == 0)
                {
                    continue;
                }

                try
                {
                    Logger.GetRoot().Info(string.Format("正在保存停车错峰信息......[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("正在保存停车错峰信息......[{0}]", list.Count()));

                    foreach (var item in list)
                    {
                        // Stagger records are converted into booking orders and stored through the
                        // same booking service, keyed by OrderNo, so a stagger record and a
                        // booking with the same order number would share one stored row.
                        BookingOrderModel model = LORRADORConverter.ConvertStaggerToParkingBook(item);

                        bool exist = queryService.ExistBookingOrderNo(model.OrderNo);
                        if (!exist)
                        {
                            queryService.AddBookingOrder(model);
                            continue;
                        }

                        bool r = queryService.UpdateBookingOrder(model);
                        if (!r)
                        {
                            Logger.GetRoot().Error(string.Format("更新停车错峰信息失败:订单号不存在：{0}。", model.OrderNo));
                            LogListView.Error(LogType.Booking, string.Format("更新停车错峰信息失败:订单号不存在：{0}。", model.OrderNo));
                        }
                    }

                    Logger.GetRoot().Info(string.Format("保存停车错峰信息完成[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("保存停车错峰信息完成[{0}]", list.Count()));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("保存停车错峰信息发生异常:", ex);
                    LogListView.Error(LogType.Booking, "保存停车错峰信息发生异常:" + ex.Message);
                }
            }
        }

        #endregion

        #region 下载支付对账结果

        /// <summary>
        /// 下载支付对账结果
        /// </summary>
        void DownloadPayResults()
        {
            var queryService = ObjectFactory.GetService<DealService>();
            var service = ObjectFactory.GetService<SHHQV2Service>();

            // time is null on the first pass, so the wait below is skipped and a download runs at
            // startup.
            string time = null;
            int days = SHHQV2Config.DownloadPayResultsDays;

            while (true)
            {
                //等待到达下次下载时间
                while (Status != Communicate.CommunicatorStatus.Closed && time != null && time != DateTime.Now.ToString("yyyyMMddHHmm"))
                {
                    System.Threading.Thread.Sleep(200);
                }

                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                // The next run is set to tomorrow's date followed by DownloadPayResultsTime; a
                // setting of 0230 means 02:30 tomorrow. The setting must complete a 12-character
                // yyyyMMddHHmm string for the wait above ever to match. The schedule is set before
                // downloading, so a failed download is not retried until the next day.
                time = $"{DateTime.Now.AddDays(1).ToString("yyyyMMdd")}{SHHQV2Config.DownloadPayResultsTime}";

                IEnumerable<JToken> list = null;
                try
                {
                    // The statements requested start at midnight DownloadPayResultsDays days
                    // before today.
                    var date = DateTime.Now.Date.AddDays(-days);
                    var ret = service.DownloadPayResults(SHHQV2Config.ParkID, date);

                    if (ret.ErrCode == 0)
                    {
                        list = ret.Data;
                        if (list == null || list.Count() == 0)
                        {
                            Logger.GetRoot().Info("暂无停车缴费对账单。");
                            LogListView.Info(LogType.Booking, "暂无停车缴费对账单。");
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("停车缴费对账单下载失败:{0}", ret.ErrMsg));
                        LogListView.Error(LogType.Booking, string.Format("停车缴费对账单下载失败:{0}", ret.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("停车缴费对账单下载发生异常:", ex);
                    LogListView.Error(LogType.Booking, "停车缴费对账单下载发生异常:" + ex.Message);
                }

                if (list == null || list.Count() == 0)
                {
                    continue;
                }

                try
                {
                    Logger.GetRoot().Info(string.Format("正在保存停车缴费对账单......[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("正在保存停车缴费对账单......[{0}]", list.Count()));

                    foreach (var item in list)
                    {
                        PlatformPaymentStatementModel model = LORRADORConverter.ConvertToPlatformPaymentStatement(item);

                        // Statements are keyed by OrderNo: a new one is added, and an existing one
                        // is updated, with a logged error if the update returns false.
                        bool exist = queryService.ExistPlatformPaymentStatement(model.OrderNo);
                        if (!exist)
                        {
                            queryService.AddPlatformPaymentStatement(model);
                        }
                        else
                        {
                            bool r = queryService.UpdatePlatformPaymentStatement(model);
                            if (!r)
                            {
                                Logger.GetRoot().Error(string.Format("更新停车缴费对账单失败:订单号不存在：{0}。", model.OrderNo));
                                LogListView.Error(LogType.Booking, string.Format("更新停车缴费对账单失败:订单号不存在：{0}。", model.OrderNo));
                            }
                        }

                        // After storing, each statement is checked against local data in order:
                        // missing local order number, then amount, then payment type; the first
                        // check that fails is logged and continue skips the rest.
                        if (string.IsNullOrEmpty(model.LocalOrderNo))
                        {
                            Logger.GetRoot().Error(string.Format("对账问题：车场订单号不存在：{0}。", model.OrderNo));
                            LogListView.Error(LogType.Booking, string.Format("对账问题：车场订单号不存在：{0}。", model.OrderNo));
                            continue;
                        }
                        // For example, a platform Amount of 500 against a LocalAmount of 450 logs
                        // an amount mismatch, and the payment type is not compared for that
                        // statement.
                        if (model.Amount != model.LocalAmount)
                        {
                            Logger.GetRoot().Error(string.Format("对账问题：支付金额不一致：{0}，平台={1}，本地={2}。", model.OrderNo, model.Amount, model.LocalAmount));
                            LogListView.Error(LogType.Booking, string.Format("对账问题：支付金额不一致：{0}，平台={1}，本地={2}。", model.OrderNo, model.Amount, model.LocalAmount));
                            continue;
                        }
                        if (model.PayType != model.LocalPayType)
                        {
                            Logger.GetRoot().Error(string.Format("对账问题：支付类型不一致：{0}，平台={1}，本地={2}。", model.OrderNo, model.PayType, model.LocalPayType));
                            LogListView.Error(LogType.Booking, string.Format("对账问题：支付类型不一致：{0}，平台={1}，本地={2}。", model.OrderNo, model.PayType, model.LocalPayType));
                        }
                    }

                    Logger.GetRoot().Info(string.Format("保存停车缴费对账单完成[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("保存停车缴费对账单完成[{0}]", list.Count()));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("保存停车缴费对账单发生异常:", ex);
                    LogListView.Error(LogType.Booking, "保存停车缴费对账单发生异常:" + ex.Message);
                }
            }
        }

        #endregion

        #region 下载停车票据

        /// <summary>
        /// 下载停车票据
        /// </summary>
        void DownloadParkingBills()
        {
            bool timeNow = true;
            // A fixed 10-minute wait (600,000 ms); the first pass runs at once because timeNow
            // starts true.
            int interval = 600000;
            int i = 0;
            var queryService = ObjectFactory.GetService<DealService>();
            var service = ObjectFactory.GetService<SHHQV2Service>();

            // The first download reaches back DownloadParkingBillsDays days.
            var synctime = DateTime.Now.AddDays(-SHHQV2Config.DownloadParkingBillsDays);

            while (true)
            {
                // There is no Status check before this wait; the wait ends on Closed and the check
                // after it stops the loop.
                while (!timeNow && Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }

                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                i = 0;
                timeNow = false;

                IEnumerable<JToken> list = null;
                try
                {
                    // The next start time is taken 10 minutes before the call. It is stored only
                    // when ErrCode is 0, so a failed call retries from the same start, and
                    // successful calls overlap by about 10 minutes.
                    var dt = DateTime.Now.AddMinutes(-10);
                    var ret = service.DownloadParkingBills(SHHQV2Config.ParkID, synctime);
                    if (ret.ErrCode == 0)
                    {
                        list = ret.Data;
                        synctime = dt;
                        if (list == null || list.Count() == 0)
                        {
                            Logger.GetRoot().Info("暂无停车票据。");
                            LogListView.Info(LogType.Booking, "暂无停车票据。");
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("停车票据下载失败:{0}", ret.ErrMsg));
                        LogListView.Error(LogType.Booking, string.Format("停车票据下载失败:{0}", ret.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("停车票据下载发生异常:", ex);
                    LogListView.Error(LogType.Booking, "停车票据下载发生异常:" + ex.Message);
                }

                if (list == null || list.Count() == 0)
                {
                    continue;
                }

                try
                {
                    Logger.GetRoot().Info(string.Format("正在保存停车票据......[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("正在保存停车票据......[{0}]", list.Count()));

                    foreach (var item in list)
                    {
                        PlatformBillModel model = LORRADORConverter.ConvertToPlatformBill(item);

                        // Bills are keyed by OrderNo: a new one is added, an existing one is
                        // updated, and a false update is logged.
                        bool exist = queryService.ExistPlatformBill(model.OrderNo);
                        if (!exist)
                        {
                            queryService.AddPlatformBill(model);
                            continue;
                        }

                        bool r = queryService.UpdatePlatformBill(model);
                        if (!r)
                        {
                            Logger.GetRoot().Error(string.Format("更新停车票据失败:订单号不存在：{0}。", model.OrderNo));
                            LogListView.Error(LogType.Booking, string.Format("更新停车票据失败:订单号不存在：{0}。", model.OrderNo));
                        }
                    }

                    Logger.GetRoot().Info(string.Format("保存停车票据完成[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("保存停车票据完成[{0}]", list.Count()));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("保存停车票据发生异常:", ex);
                    LogListView.Error(LogType.Booking, "保存停车票据发生异常:" + ex.Message);
                }
            }
        }

        #endregion

        #region 注册通知路径

        /// <summary>
        /// 注册通知路径
        /// </summary>
        void RegisterPathUrl()
        {
            // Runs once at startup. Only the routes ServiceUtil knows are registered; there is no
            // loop and no retry.
            var service = ObjectFactory.GetService<SHHQV2Service>();

            var list = new List<HttpServiceElement>();
            try
            {
                //计费计算
                var calcService = ServiceUtil.GetService("api/custom/shhqv2/charge/calc");
                if (calcService != null)
                {
                    calcService.UrlType = 1;
                    list.Add(calcService);
                }
                //发起扣费
                var payService = ServiceUtil.GetService("api/custom/shhqv2/charge/pay");
                if (payService != null)
                {
                    payService.UrlType = 2;
                    list.Add(payService);
                }
                //发票开具
                var invoiceService = ServiceUtil.GetService("api/custom/shhqv2/invoice/open");
                if (invoiceService != null)
                {
                    invoiceService.UrlType = 3;
                    list.Add(invoiceService);
                }
                //车辆查询
                var searchService = ServiceUtil.GetService("api/custom/shhqv2/car/search");
                if (searchService != null)
                {
                    searchService.UrlType = 4;
                    list.Add(searchService);
                }
                // With no route configured, an error is logged and the method returns below
                // without calling the platform.
                if (list.Count == 0)
                {
                    Logger.GetRoot().Error("未设置通知路径。");
                    LogListView.Error(LogType.RegisterUrl, "未设置通知路径。");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取通知路径发生异常:", ex);
                LogListView.Error(LogType.RegisterUrl, "获取通知路径发生异常:" + ex.Message);
            }

            if (list.Count == 0)
            {
                return;
            }

            try
            {
                Logger.GetRoot().Info(string.Format("正在通知路径注册......[{0}]", list.Count));
                LogListView.Info(LogType.RegisterUrl, string.Format("正在通知路径注册......[{0}]", list.Count));

                foreach (var item in list)
                {
                    // The full URL joins ServiceUtil.HttpBaseAddress with the route's Address.
                    // Each route is registered in its own call with ParkID, its UrlType and the
                    // value 300.
                    string url = HttpHelper.CombinePath(ServiceUtil.HttpBaseAddress, item.Address);
                    var ret = service.RegisterPathUrl(SHHQV2Config.ParkID, item.UrlType, url, 300);
                    // A failed registration is logged and the loop goes on to the next route; an
                    // exception stops the routes still left.
                    if (ret.ErrCode == 0)
                    {
                        Logger.GetRoot().Info(string.Format("通知路径注册成功：{0}（{1}）。", item.Name, url));
                        LogListView.Info(LogType.RegisterUrl, string.Format("通知路径注册成功：{0}（{1}）。", item.Name, url));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("通知路径注册失败：{0}（{1}）:{2}", item.Name, url, ret.ErrMsg));
                        LogListView.Error(LogType.RegisterUrl, string.Format("通知路径注册失败：{0}（{1}）:{2}", item.Name, url, ret.ErrMsg));
                    }
                }

                Logger.GetRoot().Info(string.Format("通知路径注册完成[{0}]", list.Count));
                LogListView.Info(LogType.RegisterUrl, string.Format("通知路径注册完成[{0}]", list.Count));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知路径注册发生异常:", ex);
                LogListView.Error(LogType.RegisterUrl, "通知路径注册发生异常:" + ex.Message);
            }
        }

        #endregion

        #region 查询配置参数

        /// <summary>
        /// 查询配置参数
        /// </summary>
        void QueryParams()
        {
            // Queries every 10 minutes (600,000 ms); timeNow makes the first query run right after
            // start.
            bool timeNow = true;
            int interval = 600000;
            int i = 0;
            var service = ObjectFactory.GetService<SHHQV2Service>();

            while (true)
            {
                while (!timeNow && Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    i += 200;
                }

                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                i = 0;
                timeNow = false;

                // Data is a JToken, and Count() here counts its children, one per parameter.
                JToken list = null;
                try
                {
                    var ret = service.QueryParams(SHHQV2Config.ParkID);
                    if (ret.ErrCode == 0)
                    {
                        list = ret.Data;
                        if (list == null || list.Count() == 0)
                        {
                            Logger.GetRoot().Info("暂无配置参数。");
                            LogListView.Info(LogType.Booking, "暂无配置参数。");
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("配置参数查询失败:{0}", ret.ErrMsg));
                        LogListView.Error(LogType.Booking, string.Format("配置参数查询失败:{0}", ret.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("配置参数查询发生异常:", ex);
                    LogListView.Error(LogType.Booking, "配置参数查询发生异常:" + ex.Message);
                }

                if (list == null || list.Count() == 0)
                {
                    continue;
                }

                try
                {
                    Logger.GetRoot().Info(string.Format("正在更新配置参数......[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("正在更新配置参数......[{0}]", list.Count()));

                    //预约信息下载的间隔时间（单位：毫秒）
                    this.DownloadParkingInterval = 600000;

                    // With the reset just above, this puts both intervals back to their defaults
                    // before the list is applied, so a parameter missing from this response does
                    // not keep an older server value; the stagger interval is reset only when the
                    // local setting is 0 or below.
                    if (SHHQV2Config.DownloadStaggerInterval <= 0)
                    {
                        //停车错峰信息间隔时间（单位：毫秒）
                        this.DownloadStaggerInterval = 10800000;
                    }

                    foreach (var item in list)
                    {
                        string name = item["name"].ToString();
                        // Each item needs name, value and desc; a value that is not an integer
                        // makes int.Parse throw, and the catch below abandons the rest of the
                        // list.
                        int value = int.Parse(item["value"].ToString());
                        string desc = item["desc"].ToString();

                        switch (name)
                        {
                            // The server sends this value in seconds: 300 becomes 300 * 1000 =
                            // 300,000 ms for the Reserved3Proc wait.
                            case "reserve.download.interval":
                                //预约信息下载的间隔时间（单位：毫秒）
                                this.DownloadParkingInterval = value * 1000;
                                Logger.GetRoot().Info(string.Format("更新配置参数-{0}：{1}。", desc, value));
                                LogListView.Info(LogType.Booking, string.Format("更新配置参数-{0}：{1}。", desc, value));
                                break;

                            case "stagger.download.interval":
                                // A positive local setting (in minutes) takes priority. Otherwise
                                // the server value is read in hours: 2 becomes 2 * 60 * 60 * 1000
                                // = 7,200,000 ms.
                                if (SHHQV2Config.DownloadStaggerInterval > 0)
                                {
                                    Logger.GetRoot().Info(string.Format("以本地配置为准，不更新配置参数-{0}：{1}。", desc, value));
                                    LogListView.Info(LogType.Booking, string.Format("以本地配置为准，不更新配置参数-{0}：{1}。", desc, value));
                                }
                                else
                                {
                                    //停车错峰信息间隔时间（单位：毫秒）
                                    this.DownloadStaggerInterval = value * 60 * 60 * 1000;
                                    Logger.GetRoot().Info(string.Format("更新配置参数-{0}：{1}。", desc, value));
                                    LogListView.Info(LogType.Booking, string.Format("更新配置参数-{0}：{1}。", desc, value));
                                }
                                break;

                            // Any other parameter is only logged and changes nothing.
                            default:
                                Logger.GetRoot().Info(string.Format("更新配置参数-{0}：{1}。", desc, value));
                                LogListView.Info(LogType.Booking, string.Format("更新配置参数-{0}：{1}。", desc, value));
                                break;
                        }
                    }

                    Logger.GetRoot().Info(string.Format("更新配置参数完成[{0}]", list.Count()));
                    LogListView.Info(LogType.Booking, string.Format("更新配置参数完成[{0}]", list.Count()));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("更新配置参数发生异常:", ex);
                    LogListView.Error(LogType.Booking, "更新配置参数发生异常:" + ex.Message);
                }
            }
        }

        #endregion

        #region 记录重传

        /// <summary>
        /// 记录重传
        /// </summary>
        void ResendProc()
        {
            // Each pass is followed by a 5-minute wait (300,000 ms) in 300 ms steps; the first
            // pass runs right after start.
            int interval = 300000;
            int i = 0;
            //每次重传记录数
            int max = 15;

            var enterService = ObjectFactory.GetService<HstParkEnterService>();
            var leaveService = ObjectFactory.GetService<HstParkLeaveService>(SHHQV2Config.YktType);
            var socityService = ObjectFactory.GetService<SHHQV2Service>();

            RetModel _ret;
            while (true)
            {
                //主循环
                if (Status == Communicate.CommunicatorStatus.Closed)
                    break;

                List<HstParkEnterModel> r_list = null;
                List<HstParkLeaveModel> a_list = null;
                try
                {
                    //获取8天前至25秒前的数据
                    r_list = enterService.GetUnuploadListByTime(DateTime.Now.AddDays(-8), DateTime.Now.AddSeconds(-25), 0);
                    // Both lists cover 8 days ago up to 25 seconds ago, just before the window of
                    // the regular upload loops; entries are fetched with flag 0 and exits with
                    // flag 3.
                    a_list = leaveService.GetUnuploadListByTime(DateTime.Now.AddDays(-8), DateTime.Now.AddSeconds(-25), 3);
                }
                catch (Exception ex)
                {
                    WriteError("获取需重传记录列表时出现错误。", ex);
                }

                //处理逻辑
                try
                {
                    // One ResendParam carries both lists; s_list and l_list keep the source
                    // records so they can be marked after the platform accepts the batch.
                    var data = new ResendParam();
                    data.arrive = new List<ResendParam.Arrive>();
                    data.leave = new List<ResendParam.Leave>();
                    var s_list = new List<HstParkEnterModel>();
                    var l_list = new List<HstParkLeaveModel>();
                    foreach (var _record in a_list)
                    {
                        var record = _record;
                        // Exit records here take seq and dataTime from ActTime, and negative free
                        // counts are sent as 0, as in the regular loops.
                        var d = new ResendParam.Leave()
                        {
                            seq = SHHQV2Config.ParkID + DateUtil.FromLongText(record.ActTime).ToString("yyyyMMddHHmmss") + record.AutoId,
                            plateId = record.CarNumber,
                            vehicleType = 3,
                            laneType = 1,
                            parkingTime = Convert.ToInt64(record.ParkingTimeLength),
                            parkType = 1,
                            freeBerth = Convert.ToInt32(record.TotRemainNum),
                            payMoney = Convert.ToInt32(record.PayMoney),
                            payType = GetPayType(record.PaymenType),
                            dataTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(record.ActTime))
                        };
                        if (d.freeBerth < 0)
                        {
                            d.freeBerth = 0;
                        }
                        l_list.Add(record);
                        data.leave.Add(d);
                        // Records beyond 15 wait for later passes: 40 pending exits go out as 15,
                        // 15 and then 10 over three passes.
                        if (data.leave.Count >= max)
                        {
                            break;
                        }
                    }
                    foreach (var _record in r_list)
                    {
                        var record = _record;
                        var d = new ResendParam.Arrive()
                        {
                            seq = SHHQV2Config.ParkID + DateUtil.FromLongText(record.ActTime).ToString("yyyyMMddHHmmss") + record.AutoId,
                            plateId = record.CarNumber,
                            vehicleType = 3,
                            laneType = 2,
                            freeBerth = Convert.ToInt32(record.TotRemainNum),
                            parkType = 1,
                            dataTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(record.ActTime))
                        };
                        if (d.freeBerth < 0)
                        {
                            d.freeBerth = 0;
                        }
                        s_list.Add(record);
                        data.arrive.Add(d);
                        if (data.arrive.Count >= max)
                        {
                            break;
                        }
                    }
                    // When nothing is pending, no request is sent this pass.
                    if (data.arrive.Count > 0 || data.leave.Count > 0)
                    {
                        // The whole batch is accepted or refused together: code 0 marks every
                        // entry and exit record in it as uploaded, ignoring the row counts; any
                        // other code leaves them all for the next pass.
                        _ret = socityService.Resend(data);
                        //重传成功，状态为0
                        if (_ret.code == 0)
                        {
                            foreach (var _record in s_list)
                            {
                                var record = _record;
                                int row = enterService.UpdateHstParkEnterSuccess(record);
                            }
                            foreach (var _record in l_list)
                            {
                                var record = _record;
                                int row = leaveService.UpdateHstParkLeaveSuccess(record);
                            }
                            WriteInfo($"车辆记录重传成功，进场数量：{s_list.Count}出场数量：{l_list.Count}");
                        }
                        else
                        {
                            WriteError("车辆记录重传失败：" + _ret.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆记录重传发生异常", ex);
                }

                i = 0;
                while (Status != Communicate.CommunicatorStatus.Closed && i < interval)
                {
                    System.Threading.Thread.Sleep(300);
                    i += 300;
                }
            }
        }

        #endregion


        #region

        /// <summary>
        /// 上传车辆缴费信息到市平台。
        /// </summary>
        protected void UploadChargeRecord(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // Handles the base class's charge-upload event by filling e.Response, either with a
            // skip or error response or with the converted result of the KptService upload.
            KptParkChargeInfo kptChargeInfo = new KptParkChargeInfo();

            // InOutChargeInfo requests are read as CarOutDetailModel; every other request type is
            // read as InOutChargeCenterModel.
            if (e.RequestType == ClientSyncCommunicatorRequestType.InOutChargeInfo)
            {
                var val = e.Request as CarOutDetailModel;
                // A missing or zero amount gets a 300 response naming the plate, and nothing is
                // uploaded.
                if (!val.Amount.HasValue || val.Amount.Value == 0)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}缴费金额为0，不需要上传", val.LicensePlate));
                    return;
                }
                // On this model the charge time is nullable, so both a missing value and an empty
                // date count as no charge time.
                if (!val.ChargeDateTime.HasValue || DateUtil.IsEmpty(val.ChargeDateTime.Value))
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}缴费时间为空，不需要上传", val.LicensePlate));
                    return;
                }

                kptChargeInfo = KptParkChargeInfo.From(val);
            }
            else
            {
                var val = e.Request as InOutChargeCenterModel;
                if (!val.Amount.HasValue || val.Amount.Value == 0)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}缴费金额为0，不需要上传", val.LicensePlate));
                    return;
                }
                // On this model the charge time is not nullable, so only DateUtil.IsEmpty is
                // checked.
                if (DateUtil.IsEmpty(val.ChargeDateTime))
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}缴费时间为空，不需要上传", val.LicensePlate));
                    return;
                }

                kptChargeInfo = KptParkChargeInfo.From(val);
            }

            // Both kinds are converted to KptParkChargeInfo first; an empty order number gets a
            // 500 response instead of an upload.
            if (string.IsNullOrEmpty(kptChargeInfo.OrderNo))
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("{0}缴费订单号为空，无法上传", kptChargeInfo.CarNo));
                return;
            }

            var service = ObjectFactory.GetService<KptService>();

            var result = service.UploadParkChargeInfo(KptConfig.AppId, KptConfig.AppKey, KptConfig.ClientNo, kptChargeInfo);
            // An error message that begins with the already-exists text (IndexOf returns 0) is
            // answered with the same 300 code used for the skips above; every other result goes
            // through ClientSyncCommunicatorResponse.From.
            if (!string.IsNullOrEmpty(result.ErrMsg) && result.ErrMsg.IndexOf("数据已经存在") == 0)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}数据已经存在，不需要上传", kptChargeInfo.CarNo));
            }
            else
                e.Response = ClientSyncCommunicatorResponse.From(result);
        }

        #endregion

        #region 写日志

        /// <summary>
        /// 写日志（需要全路径的）。
        /// </summary>
        /// <param name="str"></param>
        private void WriteError(string str, Exception ex = null)
        {
            // A null message is treated as empty, and the method returns only when the message is
            // blank and there is no exception.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            if (ex == null)
            {
                // Without an exception, frame 1 of the stack trace is the method that called
                // WriteError, so the log line is prefixed like (ParkOutProc:N); GetFileLineNumber
                // gives 0 when no debug symbols are present.
                System.Diagnostics.StackFrame frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
                string tip = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
                Logger.GetRoot().Error(tip + str);
                LogListView.Error(LogType.Exception, str);
            }
            else
            {
                // With an exception, its InnerException is logged when present, so a wrapping
                // exception shows its cause; no caller prefix is added.
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.Exception, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 写日志。
        /// </summary>
        /// <param name="str"></param>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // Adds the same caller prefix as WriteError, but every entry from this helper goes to
            // the list view under LogType.RegisterUrl, whichever loop wrote it.
            System.Diagnostics.StackFrame frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
            string tip = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
            Logger.GetRoot().Info(tip + str);
            LogListView.Info(LogType.RegisterUrl, str);
        }

        #endregion
    }
}
