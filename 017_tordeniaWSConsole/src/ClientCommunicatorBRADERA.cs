/*
 * Polls an external booking source on a background thread and stores each new booking as a park
 * discount record, alongside the inherited communicator's own work. StartProcess runs the base
 * start, then starts ReservedProc and keeps its thread in threadList for Close. The worker and
 * Close share only Status: once Close sets it to Closed, every wait in ReservedProc ends at its
 * next check. WriteInfo and WriteError write to the root logger, prefixed with the caller's method
 * and line, and to the on-screen log list.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 预约信息同步模块
    /// </summary>
    public class ClientCommunicatorBRADERA : ClientCommunicatorDefault
    {
        /// <summary>
        /// Every worker started by StartProcess; Close stops only the threads listed here.
        /// </summary>
        List<Thread> threadList = new List<Thread>();

        public ClientCommunicatorBRADERA(string ip, int port)
            : base(ip, port)
        {

        }

        protected override void StartProcess()
        {
            base.StartProcess();
            Thread thread = null;
            thread = new Thread(ReservedProc);
            threadList.Add(thread);
            thread.Start();
        }

        public override void Close()
        {
            // Status is set first so ReservedProc's loops exit by themselves. Abort covers a
            // thread still inside a sleep or service call, and Join waits until it has ended.
            Status = tordenia.os.Communicator.Communicate.CommunicatorStatus.Closed;
            if (threadList == null) return;
            foreach (var t in threadList)
            {
                if (t != null && t.IsAlive)
                {
                    t.Abort();
                    t.Join();
                }
            }
        }

        private void ReservedProc()
        {
            // Interval is compared with listenT, which grows by 200 after each 200 ms sleep, so it
            // is in milliseconds: 60000 gives 300 sleeps between polls.
            var span = os.Custom.BRADERA.BRADERAConfig.Interval;
            var listenT = 0;
            var service = ObjectFactory.GetService<os.Park.TimeSect.TimeSectService>();
            var braderaService = ObjectFactory.GetService<os.Custom.BRADERA.BRADERAService>();
            while (Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.Closed)
            {
                try
                {
                    var bookList = braderaService.GetBookDate();
                    if (bookList != null && bookList.Count > 0)
                    {
                        WriteInfo("获取预约信息成功，正在解析结果。");
                        os.Park.TimeSect.ParkYCDiscountModel model = null;

                        foreach (var item in bookList)
                        {
                            model = new os.Park.TimeSect.ParkYCDiscountModel();
                            model.LicensePlate = item.CPH;
                            model.StartTime = item.LFRQ.ToString("yyyy-MM-dd HH:mm:ss");
                            // A booking with no end date (JZRQ equal to default DateTime) ends at
                            // the last second of its visit day, so a visit at 14:30 ends at
                            // 23:59:59 that same day. Otherwise JZRQ is used as is.
                            model.EndTime = (item.JZRQ == default(DateTime)) ? (item.LFRQ.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")) : (item.JZRQ.ToString("yyyy-MM-dd HH:mm:ss"));
                            model.BusinessID = os.Custom.BRADERA.BRADERAConfig.BusinessID;
                            model.DiscountID = "0";
                            model.Status = "0";
                            model.UsedTime = item.SQRQ.ToString("yyyy-MM-dd HH:mm:ss");
                            model.InOutID = "";
                            model.COperID = "";
                            model.CDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            model.MOperID = "";
                            model.MDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            model.OnlyOne = "0";

                            // Checking plate, start and end first keeps repeated polls from
                            // storing the same booking twice. An insert that affects 0 rows is
                            // logged, and the loop moves on to the next booking.
                            var result = service.ExistsParkYCDiscount(model.LicensePlate, model.StartTime, model.EndTime);
                            if (!result)
                            {
                                var num = service.InsertParkYCDiscount(model);
                                if (num == 0)
                                {
                                    WriteError("新增预约信息失败:车牌号：" + item.CPH);
                                }
                            }
                            else
                            {
                                WriteInfo("预约信息已经存在：" + item.CPH + " ,来访日期：" + item.LFRQ.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            // Each booking waits one second, so a list of 30 takes at least 30
                            // seconds before the interval wait begins.
                            Thread.Sleep(1000);
                        }
                        WriteInfo("预约信息已经处理完毕，数据总量：" + bookList.Count());
                    }
                }
                catch (Exception ex)
                {
                    WriteError("预约信息发生异常", ex);
                    // After a failure the worker sleeps 20 seconds and skips the interval wait. A
                    // Close during that time is seen only when the sleep ends or the thread is
                    // aborted.
                    Thread.Sleep(20000);
                    continue;
                }
                // The wait is split into 200 ms steps so that Close is noticed within about 200 ms
                // rather than after the whole interval.
                listenT = 0;
                while (Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.Closed && listenT < span)
                {
                    Thread.Sleep(200);
                    listenT += 200;
                }
            }
        }

        /// <summary>
        /// 通过支付类型来判断支付方式
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private string GetPayType(string payType)
        {
            // Blank input gives unknown. Otherwise 2 or 3 give cash, 5 or 11 alipay, 7 wechat, 9
            // tcard, 4 and 13 through 20 uppay, and every other number unknown. Text that is not
            // an integer makes Convert.ToInt32 throw.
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
                case 8:
                case 10:
                    return "unknown";
                case 9: //车位卡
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

        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            // Nothing is logged when there is neither text nor an exception. With an exception,
            // the inner exception is logged when present, so a wrapped error shows its underlying
            // cause.
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;
            if (null == ex)
            {
                StackFrame sf = new StackTrace(true).GetFrame(1);
                string strLog = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
                Logger.GetRoot().Error(strLog + str);
                this.LogListView.Error(tordenia.os.Util.LogType.ErrorBuf, str);
            }
            else
            {
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                this.LogListView.Error(tordenia.os.Util.LogType.ErrorBuf, str + " : ", ex.InnerException ?? ex);
            }
        }

        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;
            StackFrame sf = new StackTrace(true).GetFrame(1);
            string strLog = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.GetRoot().Info(strLog + str);
            this.LogListView.Info(tordenia.os.Util.LogType.MsgBuf, str);
        }
    }
}
