/*
 * Supplies the data and push steps for the weekly and monthly charge reports. Each builder asks
 * OrderService for two result sets over its period, 7 or 30, and merges them into one list. The
 * month builder's PushReport sends to the receiver list held by the PushReportBuilder base.
 * CreateCell writes one string cell with a given style.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.IO;
using tordenia.os.CATone.Order;
using System;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;

namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// 收费周报表提供者
    /// </summary>
    public partial class WeekReportBuilder : PushReportBuilder
	{


		/// <summary>
		/// Returns one list: the charge report's records followed by the unpaid records.
		/// </summary>
		public override ResResult GetReportData()
		{
            Logger.GetRoot().Info("获取周报表数据...");
            OrderService orderService = ObjectFactory.GetService<OrderService>();
			//周简报表数据，需要2个集合，parkChargeReportWeek，weekparkNoChargeOrderRecord
            var parkChargeReportWeek = orderService.GetParkChargeReport(7, DateTime.Now);
            var weekparkNoChargeOrderRecord = orderService.GetParkNoChargeOrderRecord(7);
		    // If either set or its list is missing, the method returns null, so it yields both
		    // parts or nothing.
		    if (parkChargeReportWeek == null || weekparkNoChargeOrderRecord == null ||
		        parkChargeReportWeek.List == null || weekparkNoChargeOrderRecord.List == null)
		        return null;
		    // Charge records come first and unpaid records follow, with no marker between the two
		    // parts.
		    ResResult result = new ResResult { List = new List<ResultData>() };
		    result.List.AddRange(parkChargeReportWeek.List);
            result.List.AddRange(weekparkNoChargeOrderRecord.List);
            return result;
		}

#region 收费记录周简报表
#region 创建样式
#endregion
#endregion
#region 未交费记录周简报表
#endregion


        /// <summary>
        /// Cells are typed as strings, so numbers and dates land in the sheet as text.
        /// </summary>
        private static void CreateCell(NPOI.SS.UserModel.IRow row, int cellIndex, string value, NPOI.SS.UserModel.ICellStyle cellStyle)
		{
            var cell = row.CreateCell(cellIndex, NPOI.SS.UserModel.CellType.String);
            cell.SetCellValue(value);
            cell.CellStyle = cellStyle;
		}
	}

    /// <summary>
    /// 收费月报表提供者
    /// </summary>
    public partial class MonthReportBuilder : PushReportBuilder
	{

		/// <summary>
		/// Same layout as the weekly report, with 30 as the period.
		/// </summary>
		public override ResResult GetReportData()
		{
            Logger.GetRoot().Info("获取月报表数据...");
            OrderService orderService = ObjectFactory.GetService<OrderService>();
            //月简报表数据，需要2个集合，parkChargeReportWeek，weekparkNoChargeOrderRecord
            var parkChargeReportWeek = orderService.GetParkChargeReport(30, DateTime.Now);
            // This passes the same period as the charge report. The variables keep their weekly
            // names but hold the 30-day data.
            var weekparkNoChargeOrderRecord = orderService.GetParkNoChargeOrderRecord(30);
		    if (parkChargeReportWeek == null || weekparkNoChargeOrderRecord == null ||
		        parkChargeReportWeek.List == null || weekparkNoChargeOrderRecord.List == null)
		        return null;
		    ResResult result = new ResResult { List = new List<ResultData>() };
            result.List.AddRange(parkChargeReportWeek.List);//第一个集合
            result.List.AddRange(weekparkNoChargeOrderRecord.List);//第二个集合
            return result;
        }

#region 收费记录月简报表
#region 创建样式
#endregion
#endregion
#region 未收费记录月简报表
#endregion

		public override bool PushReport(IPusher pusher)
		{
			// A failed push returns false without logging, and the log line follows only a
			// successful push.
			if(!pusher.Push(ReceiverAddres))
			{
			    return false;
			}
		    Logger.GetRoot().Info("推送月简报表数据...");
			return true;
		}
	}
}
