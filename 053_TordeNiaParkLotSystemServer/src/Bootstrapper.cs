/*
 * Provides the shared lifecycle for the server's bootstrappers: a Status value that drives the
 * long-running loops, a park-out loop that repeatedly feeds the last park-out lot status to a
 * ParkOutProcess, booking LED start-up, log forwarding and a notice poller. Subclasses implement
 * Run, start these loops on their own threads and override Accept and AcceptNotice. The base
 * versions of Accept and AcceptNotice return null, so forwarding in ChangeLog and WorkNotice does
 * nothing until a subclass supplies them. ProcessParkOut runs only while IsClose is false, so
 * Status must leave Close before that loop starts.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Packages;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;

namespace TordeNia.ParkLotSystem.Server
{
    /// <summary>
    /// 启动器
    /// </summary>
    public abstract class Bootstrapper
    {
        /// <summary>
        /// 数据服务
        /// </summary>
        private IDataService _service = new ServiceFactory().CreateDataService();
        /// <summary>
        /// Created on the first park-out pass and null until then, which is why the Status setter
        /// checks it.
        /// </summary>
        private ParkOutProcess _parkOutProcess = null;
        /// <summary>
        /// Held around each park-out pass; it is protected, so subclasses can also lock on it.
        /// </summary>
        protected object _lockProcessParkOut = new object();
        /// <summary>
        /// Starts as Close, so IsClose is true and ProcessParkOut exits at once until a subclass
        /// moves the status on.
        /// </summary>
        private SystemStatus _status = SystemStatus.Close;

        public abstract void Run();

        /// <summary>
        /// 系统状态
        /// </summary>
        public SystemStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                // Once the processor exists, its status is kept in step with the bootstrapper's.
                if (_parkOutProcess != null)
                {
                    _parkOutProcess.Status = _status;
                }
            }
        }

        /// <summary>
        /// 系统是否关闭
        /// </summary>
        public bool IsClose
        {
            get { return Status == SystemStatus.Closing || Status == SystemStatus.Close; }
        }
        public virtual IAcceptChange Accept
        {
            get { return null; }
        }
        public virtual IAcceptNotice AcceptNotice
        {
            get { return null; }
        }
        public virtual void ProcessParkOut()
        {
            // QueryParkOutInterval is in minutes; for example, 5 gives 5 × 60 × 1000 = 300000 ms.
            int interval = Settings.QueryParkOutInterval * 60 * 1000;
            Log.Info("启动车辆离场处理,间隔：" + interval);
            // Starts true so the first pass runs at once instead of waiting out the interval.
            bool exec = true;
            int i;
            while (!IsClose)
            {
                try
                {
                    i = 0;
                    // Waits in 300 ms steps rather than one long sleep, so a close is noticed
                    // within about 300 ms; 300000 ms takes 1000 steps.
                    while (!IsClose && i < interval && !exec)
                    {
                        i += 300;
                        Thread.Sleep(300);
                    }
                    if (IsClose)
                    {
                        // Goes back to the outer condition, which is now false, so the method
                        // returns.
                        continue;
                    }
                    exec = false;
                    if (_parkOutProcess == null)
                    {
                        _parkOutProcess = new ParkOutProcess();
                    }
                    lock (_lockProcessParkOut)
                    {
                        // Only a non-null last status is processed, wrapped in a CustomResPackage
                        // as the processor's input.
                        var lastParkOutLotStatus = _service.GetLastParkOutLotStatus();
                        if (lastParkOutLotStatus != null)
                        {
                            _parkOutProcess.Process(new CustomResPackage { Custom = lastParkOutLotStatus });
                        }
                    }
                }
                catch (ThreadAbortException)
                {

                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("车辆离场处理时发生错误:"), ex);
                }
            }
        }
        /// <summary>
        /// 初始化预约信息屏
        /// </summary>
        public virtual void InitBookingLed()
        {
            // Returns without logging when the data service reports no booking LED.
            if (!_service.ExistBookingLed)
            {
                //不存在预约信息屏
                return;
            }
            Log.Info("正在初始化预约信息屏......");
            try
            {
                // Only LEDs whose LedType is 10 are set up, and each has its own try so one
                // failing LED is logged while the rest still run.
                var bookingLeds =
                    _service.CreateLeds().Where(i => i.LedType == 10).ToList();
                foreach (var led in bookingLeds)
                {
                    try
                    {
                        led.SetDisplay(true, null);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(string.Format("初始化预约信息屏[{0},{1}]时发生错误:", led.No, led.Name), ex);
                    }
                }
                Log.Info("初始化预约信息屏完成。");
            }
            catch (Exception ex)
            {
                Log.Error("初始化预约信息屏时发生错误:", ex);
            }
        }
        /// <summary>
        /// 提交日志
        /// </summary>
        /// <param name="msg">信息</param>
        public void ChangeLog(string msg, string ip, bool msgType)
        {
            try
            {
                if (Accept != null)
                {
                    // The message reaches the accept side inside a placeholder ParkLot with id -1.
                    // Name carries the text, IsHidden the success flag and MapNo the IP, and the
                    // LED list is empty.
                    var lot = new ParkLot(-1, DateTime.Now, 0, DateTime.Now);
                    lot.Name = msg;
                    //msgType 为true 是正确信息
                    lot.IsHidden = msgType;
                    lot.MapNo = ip;
                    List<ParkLot> plt = new List<ParkLot>();
                    List<LedBase> ledb = new List<LedBase>();
                    plt.Add(lot);
                    Accept.AcceptChanges(plt, ledb, null);
                }
                // Logged locally whether or not Accept exists: true is logged as info and false as
                // an error.
                if (msgType)
                {
                    Log.Info(msg);
                }
                else
                {
                    Log.Error(msg);
                }
            }
            catch (Exception ex)
            {
                Log.Error("在启动器中提交日志时出现错误。", ex);
            }
        }

        public void WorkNotice()
        {
            if (!Settings.EnableFullAlarm)
                return;
            string connectionString = ConfigurationManager.AppSettings["DBConnection"];
            TordeNia.Common.Data.DbContext dbContext = new TordeNia.Common.Data.DbContext(connectionString);
            long count = -1;
            // The loop has no exit condition and polls once per second. Failures are logged and
            // the next pass retries, including the first max query while count is still -1.
            while (true)
            {
                Thread.Sleep(TimeSpan.FromSeconds(1));
                try
                {
                    // The first successful query records the current highest AutoID, so notices
                    // already present at start raise nothing.
                    if (count < 0)
                    {
                        count = dbContext.GetSingle<long>(@"select isnull(max(AutoID),0) num from PLS_MonNotice");
                    }
                    // isnull turns no newer row into 0, which is not greater than count once count
                    // is 0 or more. For example, with count 120 and rows 121 and 122 added, this
                    // returns 122, fires one notice and moves count to 122.
                    long cnewCount = dbContext.GetSingle<long>("select isnull(max(AutoID),0) num from PLS_MonNotice where autoid>" + count);
                    if (cnewCount > count)
                    {
                        count = cnewCount;
                        if (AcceptNotice != null)
                            AcceptNotice.AcceptNotice();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("轮询通知时发生错误:", ex);
                }
            }
        }
    }
}
