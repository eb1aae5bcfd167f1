using ALROREN.AM.Unity;
using ALROREN.Monitor.AutoIssueCardsSoapService;
using System;
using System.Configuration;
using System.Threading;

namespace ALROREN.Monitor
{
    /// <summary>
    /// 通过接口（webservice）自动发送参数（发行卡）的服务
    /// </summary>
    public class AutoIssueCardService
    {
        /// <summary>
        /// The two worker threads are static while the service is a single shared instance, so Run
        /// starts each thread at most once until Stop clears it.
        /// </summary>
        private bool _isRunning = false;
        private static Thread _issueAllThread;
        private static Thread _issueNewThread;
        private static readonly AutoIssueCardService Service = new AutoIssueCardService();

        public static AutoIssueCardService Create()
        {
            return Service;
        }

        public void Run()
        {
            if (_issueAllThread == null)
            {
                _issueAllThread = new Thread(IssueAllCards);
                _issueAllThread.IsBackground = true;
                _issueAllThread.Start();
                Logger.Info("自动发行所有卡线程启动...");
            }
            if (_issueNewThread == null)
            {
                _issueNewThread = new Thread(IssueNewCards);
                _issueNewThread.IsBackground = true;
                _issueNewThread.Start();
                Logger.Info("自动发行新增卡线程启动...");
            }
        }

        /// <summary>
        /// 定时执行发行新增卡操作线程
        /// </summary>
        private void IssueNewCards()
        {

            // IssueAllTime is an hour of the day, so with 3 the daily full-issue window runs from
            // 03:00 to 04:00 of the current day.
            int issueAllTime = Convert.ToInt32(ConfigurationManager.AppSettings["IssueAllTime"]);
            AutoIssueCardsSoapClient cardSrvClient;
            try
            {
                while (true)
                {
                    // Issuing new cards pauses inside the full-issue window so the two issue kinds
                    // do not run at the same time. The window is taken from the current day on
                    // every pass.
                    DateTime dtBegin = DateTime.Today.AddHours(issueAllTime);
                    DateTime dtEnd = DateTime.Today.AddHours(issueAllTime + 1);
                    if (DateTime.Now > dtBegin && DateTime.Now < dtEnd)
                    {
                        Thread.Sleep(60000);
                        continue;
                    }
                    try
                    {
                        Logger.Info("开始发行新增卡...");
                        cardSrvClient = new AutoIssueCardsSoapClient();
                        Logger.Info(cardSrvClient.IssueCards(1) ? "自动发行新增卡进行中..." : "自动发行新增卡失败...");
                    }
                    catch (Exception ex)
                    {
                        Logger.Info(string.Format("发行新增卡异常：{0}", ex.StackTrace));
                    }
                    // IssueNewTime is read on every pass, so a changed setting takes effect after
                    // the current sleep. With 5, the thread waits 300000 ms.
                    int sleeptime = Convert.ToInt32(ConfigurationManager.AppSettings["IssueNewTime"]);
                    Thread.Sleep(60000 * sleeptime);
                }
            }
            catch (Exception ex)
            {

                Logger.Info(string.Format("发行新增卡异常：{0}", ex.StackTrace));
            }
        }

        /// <summary>
        /// 定时执行发行所有卡操作线程
        /// </summary>
        private void IssueAllCards()
        {
            // The window is computed once from the start day and then moved forward by one day
            // after each run or once it has passed. This means each window fires at most once even though the loop
            // checks every minute.
            int issueAllTime = Convert.ToInt32(ConfigurationManager.AppSettings["IssueAllTime"]);
            DateTime dtBegin = DateTime.Today.AddHours(issueAllTime);
            DateTime dtEnd = DateTime.Today.AddHours(issueAllTime + 1);
            AutoIssueCardsSoapClient cardSrvClient;
            try
            {
                while (true)
                {
                    Thread.Sleep(60000);
                    while (DateTime.Now >= dtEnd)
                    {
                        dtBegin = dtBegin.AddDays(1);
                        dtEnd = dtEnd.AddDays(1);
                    }
                    // IsIssueAll is read on each pass, so full issuing can be switched on or off
                    // without a restart. Only the exact string "1" enables it.
                    if (!string.Equals("1", ConfigurationManager.AppSettings["IsIssueAll"]))
                    {
                        continue;
                    }

                    // 如果在指定的发行时间区间内
                    if (DateTime.Now > dtBegin && DateTime.Now < dtEnd)
                    {
                        // 设置下一个发行时间
                        dtBegin = dtBegin.AddDays(1);
                        // The window moves to the next day before the call, so a failing call is
                        // not repeated within the same hour beyond the single retry below.
                        dtEnd = dtEnd.AddDays(1);

                        try
                        {
                            // 开始发行
                            Logger.Info("开始发行所有卡...");
                            cardSrvClient = new AutoIssueCardsSoapClient();
                            bool issueResult = cardSrvClient.IssueCards(2);
                            Logger.Info(issueResult ? "自动发行所有卡进行中..." : "自动发行所有卡失败[1]...");

                            // 如果发行失败则重试一次
                            if (issueResult == false)
                            {
                                // The retry reuses the same client, and an exception here is
                                // logged just as one from the first call would be.
                                issueResult = cardSrvClient.IssueCards(2);
                                Logger.Info(issueResult ? "自动发行所有卡进行中..." : "自动发行所有卡失败[2]...");
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Info(string.Format("发行所有卡异常：{0}", ex.StackTrace));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.Info(string.Format("发行所有卡异常：{0}", ex.StackTrace));
            }
        }

        /// <summary>
        /// Abort raises ThreadAbortException inside the workers. Their catch blocks log it, after
        /// which the threads end.
        /// </summary>
        public void Stop()
        {
            if (_issueAllThread != null)
            {
                _issueAllThread.Abort();
                _issueAllThread = null;
                Logger.Info("自动发行所有卡线程停止...");
            }
            if (_issueNewThread != null)
            {
                _issueNewThread.Abort();
                _issueNewThread = null;
                Logger.Info("自动发行新增卡线程停止...");
            }
        }
    }
}
