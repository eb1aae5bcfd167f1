/*
 * Turns compact date strings into java.util Calendar and Date values through SimpleDateFormat,
 * moves them by days or months or finds the month's last day or week number, then formats them
 * back and cuts the text down. Every method is static and builds its own Calendar and formatter,
 * so no state is shared between calls. Day-only inputs get "000000" appended so the one
 * yyyyMMddHHmmss pattern can parse them. Results are cut to 8 characters (yyyyMMdd) or 6 (yyyyMM).
 * The week methods pair WEEK_OF_YEAR with a year correction for December dates counted as week 1.
 */
namespace welrovex.tools.util
{

	using Calendar = java.util.Calendar;
	using Date = java.util.Date;
	using DateFormat = java.text.DateFormat;
	using SimpleDateFormat = java.text.SimpleDateFormat;

	/// <summary>
	/// 日期处理
	/// </summary>
	public class DateUtil
	{
		/// <summary>
		/// 计算时间差
		/// </summary>
		public static long calcTwoTimesDiff(string largeTime, string smallTime)
		{
			// Both values are parsed with the same pattern and subtracted as epoch milliseconds,
			// so "20161205121212" minus "20161205121211" gives 1000; the result is negative when
			// smallTime is the later one.
			SimpleDateFormat df = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = df.parse(largeTime);
			Date d2 = df.parse(smallTime);
			long diff = d.getTime() - d2.getTime();
			return diff;
		}

		/// <summary>
		/// 获得系统日期
		/// </summary>
		/// <param name="datepattern">
		///            日期格式 ，如yyyyMMdd </param>
		/// <returns> 字符串 </returns>
		public static string getSystemDateTime(string datepattern)
		{
			SimpleDateFormat df1 = new SimpleDateFormat(datepattern);
			// The caller's pattern decides the output text; the current instant comes from a fresh
			// Calendar in the default time zone.
			return df1.format(java.util.Calendar.getInstance().getTime());
		}

		/// <summary>
		/// 获取当日上一天日期
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 上一日日期 </returns>
		public static string getLastdayOfTheDay(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			// Appending "000000" makes an 8-digit date fit the 14-digit pattern at midnight.
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// The default lenient Calendar normalises an out-of-range day, so 20240301 becomes day
			// 0 of March, read back as 20240229.
			c.set(Calendar.DATE, c.get(Calendar.DATE) - 1);
			d = c.getTime();
			// Only the yyyyMMdd part of the formatted timestamp is returned.
			return format.format(d).Substring(0, 8);
		}

		/// <summary>
		/// 获取当日下一天日期
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 下一天日期 </returns>
		public static string getNextdayOfTheDay(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// Overflow rolls into the next month or year: 20231231 becomes day 32, read back as
			// 20240101.
			c.set(Calendar.DATE, c.get(Calendar.DATE) + 1);
			d = c.getTime();
			return format.format(d).Substring(0, 8);
		}

		/// <summary>
		/// 获取当月最后一天日期
		/// </summary>
		public static string getFinalDayOfTheMoth(string day)
		{
			Calendar calendar = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(day + "000000");
			calendar.setTime(d);
			// Moving to the 1st and then rolling DATE by -1 wraps inside the same month without
			// changing it, so 20240215 becomes 20240201 and then 20240229.
			calendar.set(Calendar.DATE, 1);
			calendar.roll(Calendar.DATE, -1);
			d = calendar.getTime();
			return format.format(d).Substring(0, 8);
		}

		/// <summary>
		/// 计算日期月份差（被减日期格式必须为yyyymmdd）
		/// </summary>
		public static int calcTwoMonthsDiff(string largeDate, string smallDate)
		{
			int year = int.Parse(largeDate.Substring(0, 4));
			int year2 = int.Parse(smallDate.Substring(0, 4));
			int month = int.Parse(largeDate.Substring(4, 2));
			int month2 = int.Parse(smallDate.Substring(4, 2));
			// Only the first six characters are read, and both end months are counted: 20240315
			// against 20240101 gives 0*12 + (3-1+1) = 3, and the same month gives 1.
			int diff = (year - year2) * 12 + (month - month2 + 1);
			return diff;
		}

		/// <summary>
		/// 获取下月同一天日期
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 下月同一天日期 </returns>
		public static string getNextMonthOfTheDay(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// The day is kept while MONTH is set, so leniency can push the date further: 20240131
			// becomes February 31, read as March 2, and "202403" is returned.
			c.set(Calendar.MONTH, c.get(Calendar.MONTH) + 1);
			d = c.getTime();
			return format.format(d).Substring(0, 6);
		}

		/// <summary>
		/// 获取上月同一天日期
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 上月同一天日期 </returns>
		public static string getLastMonthOfTheDay(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// Month -1 wraps to December of the prior year, so 20240115 returns "202312".
			c.set(Calendar.MONTH, c.get(Calendar.MONTH) - 1);
			d = c.getTime();
			return format.format(d).Substring(0, 6);
		}

		/// <summary>
		/// 获取当日的之后的某一月的日期
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 某月的日期 </returns>
		public static string getSomeMonthAfterTheDay(string settDate, int nMonths)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// nMonths may be negative, and the full yyyyMMdd is returned: 20240115 with 13 gives
			// 20250215.
			c.set(Calendar.MONTH, c.get(Calendar.MONTH) + nMonths);
			d = c.getTime();
			return format.format(d).Substring(0, 8);
		}

		/// <summary>
		/// 获取当日的周年名，一年中的第几周(国际标准) 2013年第8周
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 周名称 年周 </returns>
		public static string getTheYearWeekOfTheDayStandard(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// 用下面这个算法获取一年中的第几周
			int nWeek = c.get(Calendar.WEEK_OF_YEAR);
			// 已经查看过系统当前日期时间是2013年12月30号，转换成了201313,测试发现与实际年不符,跨年问题
			string sYearWeek;
			// Late December dates can land in week 1 of the next year. Because int.Parse(...) + 1
			// is added before the string is joined, 20131230 in week 1 yields "2014" followed by
			// the week text.
			if (settDate.Substring(4, 2).Equals("12") && nWeek == 1)
			{
				sYearWeek = int.Parse(settDate.Substring(0, 4)) + 1 + StringUtil.addLeftZero(nWeek + "", 2);
			}
			else
			{
				sYearWeek = settDate.Substring(0, 4) + StringUtil.addLeftZero(nWeek + "", 2);
			}
			return sYearWeek;
		}

		/// <summary>
		/// 获取当日的周名称(国际标准)，一年中的第几周周起始周天和周止周天字符串 年周周起始周天周止周天 2013年10月17-10月20日 -> 201342013101720131020
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 年周周起始周天周止周天(以这样的格式返回) </returns>
		public static string getTheYearWeekAndStartEndOfDayStandard(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			c.setTime(d);
			// DAY_OF_WEEK runs from 1 for Sunday to 7 for Saturday here, since the first day of
			// the week is left at the default.
			int nWeek = c.get(Calendar.DAY_OF_WEEK);
			// 用下面这个算法获取一年中的第几周
			int nWeekOfYear = c.get(Calendar.WEEK_OF_YEAR);
			// 已经查看过系统当前日期时间是2013年12月30号，转换成了201313,测试发现与实际年不符,跨年问题
			string sYearWeek;
			if (settDate.Substring(4, 2).Equals("12") && nWeekOfYear == 1)
			{
				sYearWeek = int.Parse(settDate.Substring(0, 4)) + 1 + StringUtil.addLeftZero(nWeekOfYear + "", 2);
			}
			else
			{
				sYearWeek = settDate.Substring(0, 4) + StringUtil.addLeftZero(nWeekOfYear + "", 2);
			}

			// 计算周起始周天和周止周天日期
			Calendar c1 = (Calendar) c.clone();
			// 第一天(周日)
			c1.add(Calendar.DATE, c.getActualMinimum(Calendar.DAY_OF_WEEK) - nWeek);
			// c was cloned so it stays unchanged. The clone moved by
			// getActualMinimum(DAY_OF_WEEK), which is 1, minus nWeek days: for Thursday 20131017
			// (5) that is -4, giving 20131013.
			string sStartDay = format.format(c1.getTime()).Substring(0, 8);

			// 周止
			Calendar c2 = (Calendar) c.clone();
			// 7 - 5 = +2 moves the second clone to Saturday 20131019.
			c2.add(Calendar.DATE, c.getActualMaximum(Calendar.DAY_OF_WEEK) - nWeek);
			string sEndDay = format.format(c2.getTime()).Substring(0, 8);

			// The result is 6 + 8 + 8 = 22 characters. With week 42, the result is
			// "2013422013101320131019".
			string returnStr = sYearWeek + sStartDay + sEndDay;
			return returnStr;
		}

		/// <summary>
		/// 获取当日的周名称(中国标准：周一为每周的第一天)，一年中的第几周 年周 2013第15周 -> 201315
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 年周(以这样的格式返回) </returns>
		public static string getTheYearWeekOfTheDayChina(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			// 设置一周的第一天为周一,即GregorianCalendar.DAY_OF_WEEK的值为2,java默认的是周日为一周的第一天
			c.setFirstDayOfWeek(2);
			c.setTime(d);
			// The Monday week start was set before setTime, so WEEK_OF_YEAR is counted with
			// Monday-first weeks.
			int nWeek = c.get(Calendar.WEEK_OF_YEAR);
			// 已经查看过系统当前日期时间是2013年12月30号，转换成了201313,测试发现与实际年不符,跨年问题
			string sYearWeek;
			if (settDate.Substring(4, 2).Equals("12") && nWeek == 1)
			{
				sYearWeek = int.Parse(settDate.Substring(0, 4)) + 1 + StringUtil.addLeftZero(nWeek + "", 2);
			}
			else
			{
				sYearWeek = settDate.Substring(0, 4) + StringUtil.addLeftZero(nWeek + "", 2);
			}
			return sYearWeek;
		}

		/// <summary>
		/// 获取当日的周名称(中国标准：周一为每周的第一天)，一年中的第几周周起始周天和周止周天字符串 年周周起始周天周止周天 2013年10月17-10月20日 -> 201342013101720131020
		/// </summary>
		/// <param name="settDate">
		///            当日日期 </param>
		/// <returns> 年周周起始周天周止周天(以这样的格式返回) </returns>
		public static string getTheYearWeekAndStartEndOfDayChina(string settDate)
		{
			Calendar c = Calendar.getInstance();
			SimpleDateFormat format = new SimpleDateFormat("yyyyMMddHHmmss");
			Date d = format.parse(settDate + "000000");
			// 设置一周的第一天为周一,即GregorianCalendar.DAY_OF_WEEK的值为2,java默认的是周日为一周的第一天
			c.setFirstDayOfWeek(2);
			c.setTime(d);
			int nWeek = c.get(Calendar.DAY_OF_WEEK);
			// Sunday is remapped from 1 to 8 so that Monday (2) through Sunday (8) rise in order,
			// and Sunday closes the week instead of opening it.
			if (nWeek == 1)
			{
				// 因为设置一周的第一天是周一的值为2,日的值为1,所以转换下值
				nWeek = 8;
			}
			int nWeekOfYear = c.get(Calendar.WEEK_OF_YEAR);
			// 已经查看过系统当前日期时间是2013年12月30号，转换成了201313,测试发现与实际年不符,跨年问题
			string sYearWeek;
			if (settDate.Substring(4, 2).Equals("12") && nWeekOfYear == 1)
			{
				sYearWeek = int.Parse(settDate.Substring(0, 4)) + 1 + StringUtil.addLeftZero(nWeekOfYear + "", 2);
			}
			else
			{
				sYearWeek = settDate.Substring(0, 4) + StringUtil.addLeftZero(nWeekOfYear + "", 2);
			}

			Calendar c1 = (Calendar) c.clone();
			// 设置一周的第一天为周一,即GregorianCalendar.DAY_OF_WEEK的值为2,java默认的是周日为一周的第一天
			c1.setFirstDayOfWeek(2);
			// With the minimum at 1, the offset is 2 - nWeek: Thursday (5) gives -3, so 20131017
			// starts on 20131014, and Sunday (8) gives -6.
			c1.add(Calendar.DATE, c.getActualMinimum(Calendar.DAY_OF_WEEK) - nWeek + 1); // 因为最小值为2
			string sStartDay = format.format(c1.getTime()).Substring(0, 8);

			Calendar c2 = (Calendar) c.clone();
			// 设置一周的第一天为周一,即GregorianCalendar.DAY_OF_WEEK的值为2,java默认的是周日为一周的第一天
			c2.setFirstDayOfWeek(2);
			// The offset is 8 - nWeek: Thursday gives +3, ending on 20131020, and Sunday gives 0,
			// so the end is the input date itself.
			c2.add(Calendar.DATE, c.getActualMaximum(Calendar.DAY_OF_WEEK) - nWeek + 1); // 因为最小值为2
			string sEndDay = format.format(c2.getTime()).Substring(0, 8);
			string returnStr = sYearWeek + sStartDay + sEndDay;
			return returnStr;
		}

		/// <summary>
		/// Prints 1000, the milliseconds between two timestamps one second apart.
		/// </summary>
		public static void main(string[] args)
		{
			java.lang.System.@out.println(calcTwoTimesDiff("20161205121212", "20161205121211"));
		}
	}

}
