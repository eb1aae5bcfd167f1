/*
 * Polls a booking service on a background thread and turns each booking into a discount record,
 * inserting it through TimeSectService unless one with the same plate, start and end already
 * exists. StartProcess runs the base start and then launches the polling thread, keeping it in
 * threadList. Close sets Status to Terminate, which both loops in ReservedProc check, and then
 * aborts and joins every live thread in that list. WriteInfo and WriteError send each message to
 * the root logger, prefixed with the calling method and its line, and to LogListView without that
 * prefix.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.BRADERA;
using tordenia.os.Park.TimeSect;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorBRADERA : ClientCommunicatorDefault
    {

        /// <summary>
        /// Holds every thread started by StartProcess so that Close can stop them; it is filled
        /// only after the base start has run.
        /// </summary>
        List<Thread> threadList = new List<Thread>();

        public ClientCommunicatorBRADERA(string ip, int port)
            : base(ip, port)
        {

        }

        protected override void StartProcess()
        {
            // The base start runs first, so its own work is set up before the booking thread
            // begins.
            base.StartProcess();
            Thread thread = null;//预约数据查询
            thread = new Thread(ReservedProc);
            threadList.Add(thread);
            thread.Start();
        }
        public override void Close()
        {
            // Status is set before any thread is aborted, so a polling loop that is between steps
            // sees Terminate and leaves on its own.
            Status = CommunicatorStatus.Terminate;
            if (threadList == null)
                return;
            foreach (var item in threadList)
            {
                // Threads that have already finished are skipped; Join makes Close wait until each
                // aborted thread has really ended.
                if (item != null && item.IsAlive)
                {
                    item.Abort();
                    item.Join();
                }
            }
        }

        /// <summary>
        /// Each pass fetches the bookings, inserts the new ones one per second and then waits for
        /// the configured interval. An exception cuts the batch short, waits 20 seconds and starts
        /// a new pass at once.
        /// </summary>
        private void ReservedProc()
        {
            // The interval is compared with the milliseconds slept below, so it is read as
            // milliseconds; zero or less means the next poll starts without waiting.
            int interval = BRADERAConfig.Interval;
            int elapsed = 0;
            // Both services are resolved once per thread and reused on every pass.
            TimeSectService timeSectService = ObjectFactory.GetService<TimeSectService>();
            BRADERAService braderaService = ObjectFactory.GetService<BRADERAService>();
            while (Status != CommunicatorStatus.Terminate)
            {
                try
                {
                    // A null or empty result skips straight to the interval wait, with no log
                    // entry.
                    List<BookModel> lst = braderaService.GetBookDate();
                    if (lst != null && lst.Count > 0)
                    {
                        WriteInfo("获取预约信息成功，正在解析结果。");
                        ParkYCDiscountModel model;
                        bool Exists;
                        int count;
                        foreach (BookModel item in lst)
                        {
                            // Times are stored as yyyy-MM-dd HH:mm:ss text, the same form the
                            // existence check uses. When JZRQ is unset (DateTime.MinValue), the
                            // end is the last second of the visit day: LFRQ at 09:30 gives an end
                            // of 23:59:59 that day.
                            model = new ParkYCDiscountModel()
                            {
                                LicensePlate = item.CPH,
                                StartTime = item.LFRQ.ToString("yyyy-MM-dd HH:mm:ss"),
                                
                                EndTime = item.JZRQ == DateTime.MinValue ? item.LFRQ.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss") :
                                item.JZRQ.ToString("yyyy-MM-dd HH:mm:ss"),
                                BusinessID = BRADERAConfig.BusinessID,
                                DiscountID = "0",
                                Status = "0",
                                UsedTime = item.SQRQ.ToString("yyyy-MM-dd HH:mm:ss"),
                                InOutID = "",
                                COperID = "",
                                CDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                MOperID = "",
                                MDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                OnlyOne = "0"
                            };
                            // Plate, start and end form the duplicate key, so a booking returned
                            // again on a later poll is logged as existing and not inserted twice.
                            if (!(Exists = timeSectService.ExistsParkYCDiscount(model.LicensePlate, model.StartTime, model.EndTime)))
                            {                            
                                count = timeSectService.InsertParkYCDiscount(model);
                                // A zero row count is logged as a failure for that plate, and the
                                // loop goes on with the next booking.
                                if (count == 0)
                                {
                                    WriteError("新增预约信息失败:车牌号：" + item.CPH);
                                }
                            }
                            else
                            {
                                WriteInfo("预约信息已经存在：" + item.CPH + " ,来访日期：" + item.LFRQ.ToString("yyyy-MM-dd HH:mm:ss"));
                                
                            }
                            // Pauses one second per booking, so a batch of 30 takes at least 30
                            // seconds before the interval wait begins.
                            Thread.Sleep(1000);
                        }
                        WriteInfo("预约信息已经处理完毕，数据总量：" + lst.Count());
                    }

                }
                catch (Exception error)
                {
                    // Any failure, including one in the middle of a batch, logs the error, pauses
                    // 20 seconds and restarts the poll, skipping the interval wait.
                    WriteError("预约信息发生异常", error);
                    Thread.Sleep(20 * 1000);
                    continue;
                }
                // Waits in 200 ms steps so that Terminate is noticed within about 200 ms; an
                // interval of 1000 gives five sleeps before the next poll.
                elapsed = 0;
                while (Status != CommunicatorStatus.Terminate)
                {
                    if (elapsed >= interval)
                        break;
                    Thread.Sleep(200);
                    elapsed += 200;
                }
            }
        }


        #region 方法
        private string GetPayType(string payType)
        {
            if (string.IsNullOrWhiteSpace(payType))
                return "unknown";
            switch (Convert.ToInt32(payType))
            {
                case 2:
                case 3://现金
                    return "cash";
                case 4://银联
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    return "uppay";
                case 8:
                case 10:
                    return "unknown"; ;
                case 9://储值卡
                    return "tcard";
                case 5:
                case 11://支付宝
                    return "alipay";
                case 7://微信
                    return "wechat";
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// A null message counts as empty, and nothing is logged only when there is neither a
        /// message nor an exception. With an exception, the inner exception is logged when there is
        /// one, otherwise the exception itself, and no caller prefix is added.
        /// </summary>
        void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;
            if (ex == null)
            {
                StackTrace st = new StackTrace(true);
                // Frame 1 is the direct caller of this method, so a message from ReservedProc is
                // prefixed like "(ReservedProc:N)"; the line is 0 when no debug symbols are
                // available.
                StackFrame sf = st.GetFrame(1);
                string strInfo = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
                Logger.GetRoot().Error(strInfo + str);
                this.LogListView.Error(LogType.Exception, str);
            }
            else
            {
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                this.LogListView.Error(LogType.Exception, str + " : ", ex.InnerException ?? ex);
            }
        }
        /// <summary>
        /// Blank messages are dropped. The caller prefix goes only to the root logger, while the
        /// list view gets the bare text.
        /// </summary>
        void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;
            StackTrace st = new StackTrace(true);
            StackFrame sf = st.GetFrame(1);
            string strInfo = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.GetRoot().Info(strInfo + str);
            this.LogListView.Info(LogType.Information, str);
        }
        #endregion
    }
}
