/*
 * Runs a worker thread that deletes expired .log files under the log folder in the application
 * base directory, once straight away and then at 01:00 on each following day. StartClearLog sets
 * the shared _clearintLog flag and starts ClearLog. ClearLog reads the retention settings through
 * SysInfoSetService on each pass and hands them to a FileCleaner kept in _fileCleaner.
 * StopClearLog clears the flag, stops that cleaner and aborts the thread.
 */
using tordenia.os.CATone.SysInfoSet;
using System;
using System.Threading;
using System.IO;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// 日志辅助类
    /// </summary>
    public class LogUtil
    {
        // 日志清理线程
        private static Thread _threadClearLog = null;

        /// <summary>
        /// 开始清理日志线程
        /// </summary>
        public static void StartClearLog()
        {
            // The flag also marks the worker as running, so a second call while it loops does
            // nothing.
            if (_clearintLog)
            {
                return;
            }
            _clearintLog = true;
            _threadClearLog = new Thread(ClearLog);
            _threadClearLog.Start();
            return;
        }

        /// <summary>
        /// 按规则自动清理日志
        /// </summary>
        public static void ClearLog()
        {
            // timeNow holds the next run minute as yyyyMMddHHmm, and null makes the first pass run
            // at once. The values below are defaults; because they live outside the loop, a failed
            // read keeps the values from the last successful pass.
            string timeNow = null;
            string targetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            int expireDays = 10;
            bool needBakLog = true;
            int maxDaysInBakLog = 30;
            int bakExpireDays = 90;
            while (_clearintLog)
            {
                // The string has minute precision, so a 5-second sleep cannot skip the 01:00
                // minute. A run then moves timeNow to the next day, so the cleaning happens once
                // per day.
                if (timeNow != null && timeNow != DateTime.Now.ToString("yyyyMMddHHmm"))
                {
                    Thread.Sleep(5000);
                    continue;
                }
                timeNow = DateTime.Now.Date.AddDays(1).ToString("yyyyMMdd") + "0100"; // 固定明天清理
                try
                {
                    SysInfoSetService infoSetService = Util.ObjectFactory.GetService<SysInfoSetService>();
                    Util.ResResult rsl = infoSetService.GetSysInfoSet();
                    if (rsl != null && rsl.Data2 != null)
                    {
                        CatSysInfoSetModel infoSet = rsl.Data2 as CatSysInfoSetModel;
                        // All four settings are parsed only when LogExpireDays is set. A
                        // non-numeric value throws into the catch below, and any values already
                        // assigned in this pass are kept.
                        string logExpireDays = infoSet.GetItemValue("LogExpireDays");
                        if (!string.IsNullOrEmpty(logExpireDays))
                        {
                            expireDays = int.Parse(logExpireDays);
                            needBakLog = "1".Equals(infoSet.GetItemValue("NeedBakDeletedLog"));
                            maxDaysInBakLog = int.Parse(infoSet.GetItemValue("MaxDaysInBakLog"));
                            bakExpireDays = int.Parse(infoSet.GetItemValue("BakExpireDays"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Util.Logger.GetRoot().Warn("从数据库中获取日志配置时出现错误：", ex);
                }
                // Zero skips cleaning, and the loop then waits for the next 01:00.
                if (expireDays == 0)
                {
                    continue;
                }
                try
                {
                    _fileCleaner = new Util.FileCleaner(targetPath, new string[] { ".log" }, expireDays, needBakLog, maxDaysInBakLog, bakExpireDays);
                    _fileCleaner.IncludeNumberExt = true;
                    _fileCleaner.Clear();
                }
                catch (Exception ex)
                {
                    Util.Logger.GetRoot().Error("自动清除日志时出现错误。", ex);
                }
            }
            return;
        }

        public static void StopClearLog()
        {
            _clearintLog = false;
			// The cleaner is stopped before the thread is aborted. Exceptions thrown by Abort are
			// caught and ignored.
			if (_fileCleaner != null)
			{
				_fileCleaner.Stop();
			}
			try
			{
				if (_threadClearLog != null)
				{
					_threadClearLog.Abort();
				}
			}
			catch
			{
			}
        }

        private static bool _clearintLog = false;
        private static Util.FileCleaner _fileCleaner = null;
    }

}
