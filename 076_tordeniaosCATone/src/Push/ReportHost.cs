/*
 * Schedules the daily, weekly and monthly report runs. The static constructor makes the single
 * ReportHost and ReportDir. Run creates that folder and starts one background thread per report
 * type. Each thread wakes every 5 seconds. After 08:00, while the expected report file is missing,
 * it loads user 10000 and that user's configuration. If the report is enabled, it builds a
 * ReportBuilder for the user's semicolon-separated e-mail addresses. Finding the file in ReportDir
 * is the only thing that stops further attempts for the period.
 */
using tordenia.os.CATone.User;
using tordenia.os.Util;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace tordenia.os.CATone.Push
{
	/// <summary>
	/// 报表推送主机
	/// </summary>
	public class ReportHost
	{
		private static Thread _dayThread;
		private static Thread _weekThread;
		private static Thread _monthThread; 
		private static readonly ReportHost Host;
		public static readonly string ReportDir;

		/// <summary>
		/// The static constructor runs once before first use, so Create returns the same instance
		/// every time.
		/// </summary>
		static ReportHost() {
			Host = new ReportHost();
			ReportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
		}

		public static ReportHost Create() {
			return Host;
		}

		public void Run()
		{
			if(!Directory.Exists(ReportDir))
			{
				Directory.CreateDirectory(ReportDir);
			}
			//日报表
			if(_dayThread == null)
			{
				_dayThread = new Thread(DayPush);
			}
			// Background threads do not keep the process alive, so these loops end with the
			// application even if Stop is not called.
			_dayThread.IsBackground = true;
			_dayThread.Start();
			//周简报
			if(_weekThread == null)
			{
				_weekThread = new Thread(WeekPush);
			}
			_weekThread.IsBackground = true;
			_weekThread.Start();
			//月简报
			if(_monthThread == null)
			{
				_monthThread = new Thread(MonthPush); 
			}
			_monthThread.IsBackground = true;
			_monthThread.Start();
		}

		/// <summary>
		/// 报表是否已经生成
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private static bool IsReportFileExist(ReportTypeEnum type)
		{
			// Each case builds the file name the matching builder writes. If any name differs from
			// what its builder writes, that report runs again on every pass.
			DateTime now = DateTime.Now;
			switch (type)
			{
				case ReportTypeEnum.Day:
					//日报表文件以昨天的日期命名
					var day = now.Date.AddDays(-1).ToString("yyyyMMdd");
					var dayFileName = string.Format("{0}\\日缴费记录报表_{1}.xls", ReportDir, day);
					if (File.Exists(dayFileName))
					{
						return true;
					} 
					break;
				case ReportTypeEnum.Week:
					//周简报文件以本周一的日期命名
					var week = now.StartOfWeek(DayOfWeek.Monday).ToString("yyyyMMdd");
					var weekFileName = string.Format("{0}\\周简报表_{1}.xls", ReportDir, week);
					if (File.Exists(weekFileName))
					{
						return true;
					}
					break;
				case ReportTypeEnum.Month:
					//月简报文件以本月1日的日期命名
					var firstDay = new DateTime(now.Year, now.Month, 1);
					var month = firstDay.ToString("yyyyMMdd");
					var monthFileName = string.Format("{0}\\月简报表_{1}.xls", ReportDir, month);
					if (File.Exists(monthFileName))
					{
						return true;
					}
					break;
			}
			return false;
		}

		private static void DayPush()
		{
			while(true)
			{
				// Sleeping first puts the first check 5 seconds after Run. The gate is 08:00 of
				// the current day, so a missing report is made on the first pass after 08:00.
				Thread.Sleep(5000);
				DateTime now = DateTime.Now;
				DateTime dayEight = DateTime.Today.AddHours(8);//每天8点后执行
				if (now > dayEight && !IsReportFileExist(ReportTypeEnum.Day))
				{
					try
					{
						Logger.GetRoot().Info("准备生成日报表...");
						UserService userService = ObjectFactory.GetService<UserService>();
                        UserConfigDaoSqlServer sysInfoSetDao = new UserConfigDaoSqlServer();
						// Id 10000's account and configuration decide whether reports go out and
						// to whom. The continue statement below skips to the next 5-second pass.
						var user = userService.GetUser(10000);
						var sysInfoSet = sysInfoSetDao.GetUserConfig(10000);
						if (user == null || user.Data2 == null || sysInfoSet == null)
						{
							continue;
						}
						var userInfo = user.Data2 as User.UserModel;
						// When the day push is disabled, no file is written, so the file check
						// keeps failing and this lookup repeats every 5 seconds after 08:00.
						if (sysInfoSet.IsPushDayReport)
						{
							// Split keeps empty entries, so a trailing ';' adds an empty address
							// to the list.
							var emails = userInfo.Email.Split(';').ToList();
							ReportBuilder builder = new ReportBuilder(ReportTypeEnum.Day, emails);
							builder.Run();
						}
					}
					catch (Exception exception)
					{
						// Only the stack trace is logged, not the exception message.
						Logger.GetRoot().ErrorFormat("日报表异常:{0}", exception.StackTrace);
					}
				}
			}
		}

		private static void WeekPush()
		{
			while(true)
			{
				Thread.Sleep(5000);
				DateTime now = DateTime.Now;
				// The week thread uses the same daily 08:00 gate. Together with the Monday-named
				// file check, it decides when the weekly run happens.
				DateTime mondayNine = DateTime.Today.AddHours(8);//8点后执行
				if (now > mondayNine && !IsReportFileExist(ReportTypeEnum.Week))
				{
					try
					{
						Logger.GetRoot().Info("准备生成周报表...");
                        UserService userService = ObjectFactory.GetService<UserService>();
                        UserConfigDaoSqlServer sysInfoSetDao = new UserConfigDaoSqlServer();
						var user = userService.GetUser(10000);
						var sysInfoSet = sysInfoSetDao.GetUserConfig(10000);
						if (user == null || user.Data2 == null || sysInfoSet == null)
						{
							continue;
						}
						var userInfo = user.Data2 as User.UserModel;
						if (sysInfoSet.IsPushWeekReport)
						{
							var emails = userInfo.Email.Split(';').ToList();
							ReportBuilder builder = new ReportBuilder(ReportTypeEnum.Week, emails);
							builder.Run();
						}
					}
					catch (Exception exception)
					{
						Logger.GetRoot().ErrorFormat("周报表异常:{0}", exception.StackTrace);
					}
				}
			}
		}

		private static void MonthPush()
		{
			while(true)
			{
				Thread.Sleep(5000);
				DateTime now = DateTime.Now;
				DateTime monthEight = DateTime.Today.AddHours(8);//每月1号8点后执行
				// The gate is daily, so with the month-start file name the report is made on the
				// first pass after 08:00 on any day when that file is missing.
				if (now > monthEight && !IsReportFileExist(ReportTypeEnum.Month))
				{
					try
					{
						Logger.GetRoot().Info("准备生成月报表...");
                        UserService userService = ObjectFactory.GetService<UserService>();
                        UserConfigDaoSqlServer sysInfoSetDao = new UserConfigDaoSqlServer();
						var user = userService.GetUser(10000);
						var sysInfoSet = sysInfoSetDao.GetUserConfig(10000);
						if (user == null || user.Data2 == null || sysInfoSet == null)
						{
							continue;
						}
						var userInfo = user.Data2 as User.UserModel;
						if (sysInfoSet.IsPushMonthReport)
						{
							var emails = userInfo.Email.Split(';').ToList();
							ReportBuilder builder = new ReportBuilder(ReportTypeEnum.Month, emails);
							builder.Run();
						}
					}
					catch (Exception exception)
					{
						Logger.GetRoot().ErrorFormat("月报表异常:{0}", exception.StackTrace);
					}
				}
			}
		}

		public void Stop()
		{
			// The checks are nested. The week and month threads are aborted only when the day
			// thread is set, and the month thread only when the week thread is set too.
			if(_dayThread!=null)
			{
				_dayThread.Abort();
				_dayThread = null;
				if(_weekThread != null)
				{
					_weekThread.Abort();
					_weekThread = null;
					if(_monthThread != null)
					{
						_monthThread.Abort();
						_monthThread = null;
					}
				}
			}
		}
	}
}
