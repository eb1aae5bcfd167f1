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
    public class WeekReportBuilder : PushReportBuilder
	{
		public WeekReportBuilder(List<string> receiverAddres) : base(receiverAddres)
		{
		}


		/// <summary>
		/// Returns two lists in a fixed order: index 0 is the charge report and index 1 is the
		/// unpaid record report. CreateReportFile reads them by these indices.
		/// </summary>
		public override ResResult GetReportData()
		{
            Logger.GetRoot().Info("获取周报表数据...");
            OrderService orderService = ObjectFactory.GetService<OrderService>();
			//周简报表数据，需要2个集合，parkChargeReportWeek，weekparkNoChargeOrderRecord
            var parkChargeReportWeek = orderService.GetParkChargeReport(7, DateTime.Now);
            var weekparkNoChargeOrderRecord = orderService.GetParkNoChargeOrderRecord(7);
		    if (parkChargeReportWeek == null || weekparkNoChargeOrderRecord == null ||
		        parkChargeReportWeek.List == null || weekparkNoChargeOrderRecord.List == null)
		        return null;
		    ResResult result = new ResResult();
		    result.List.Add(parkChargeReportWeek.List);
            result.List.Add(weekparkNoChargeOrderRecord.List);
            return result;
		}

		/// <summary>
		/// Writes the weekly summary to a file named after this week's Monday, matching the name
		/// ReportHost checks for. The unpaid sheet is added only when a second list is present.
		/// </summary>
		public override string CreateReportFile(ResResult data)
        {
            if (data == null) return string.Empty;
            var weekStart = DateTime.Now.StartOfWeek(DayOfWeek.Monday).ToString("yyyyMMdd");
            string fileName = string.Format("{0}\\周简报表_{1}.xls", ReportHost.ReportDir, weekStart);
            try
            {
                #region 收费记录周简报表

                string[] headers = new[]
                {
                    "区域编号","区域名称","总计金额(元)","停车时长(小时)","记录笔数",
                    "月点次","日点次","总收费记录笔数","临停收费记录笔数","费用记录笔数中的月收费记录笔数","费用记录笔数中的周收费记录笔数",
                    "费用记录笔数中的月卡临停收费记录笔数","费用记录笔数中的周卡临停收费记录笔数","注册月卡总数量","本月已缴费月卡数量","临停收费记录中收费员日均收费总次数",
                    "临停收费记录中收费员日均收费天数","月卡续期周期总费用","月卡续期周期月均费用","临停收费记录中应收现金总金额","临停收费记录中微名片收费总金额",
                    "临停收费记录中银联收费总金额","临停收费记录中其它类收费总金额"
                };
                HSSFWorkbook workBook = new HSSFWorkbook();//创建Excel对象
                HSSFSheet sheet = null;
                var cellStyle = workBook.CreateCellStyle();
                cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.WrapText = true;//是否自动换行

                #region 创建样式

                var titleStyle = workBook.CreateCellStyle();
                titleStyle.CloneStyleFrom(cellStyle);
                titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                titleStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                var font = (HSSFFont)workBook.CreateFont();
                font.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                font.FontName = "宋体";//字体
                font.FontHeight = 20 * 20;
                titleStyle.SetFont(font);

                var headerCellStyle = workBook.CreateCellStyle();
                headerCellStyle.CloneStyleFrom(titleStyle);
                var headerFont =(HSSFFont) workBook.CreateFont();
                headerFont.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                headerFont.FontName = "宋体";//字体
                headerFont.FontHeight = 17 * 17;
                headerCellStyle.SetFont(headerFont);

                titleStyle.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.Red.Index;//设置背景颜色

                #endregion

                int rowIndex = 2;//必须先行
                sheet = (HSSFSheet)workBook.CreateSheet("收费记录周简报表");
                var headRow1 = sheet.CreateRow(0);
                var headRow2 = sheet.CreateRow(1);
                for (int j = 0; j < headers.Length; j++)
                {
                    var cell = headRow1.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                    cell.SetCellValue("");
                    cell.CellStyle = titleStyle;
                    var c = headRow2.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                    c.SetCellValue(headers[j]);
                    c.CellStyle = headerCellStyle;
                }
                //合并单元格
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headers.Length - 1));
                var titie = sheet.GetRow(0).GetCell(0);
                titie.SetCellValue("收费记录周简报表");
                // The cast assumes index 0 holds List<ParkChargeReportModel>; any other type gives
                // null and the Count call throws.
                var list = data.List[0] as List<ParkChargeReportModel>;
                for (int i = 0; i < list.Count; i++)
                {
                    var row = sheet.CreateRow(rowIndex);
                    var item = list[i];
                    //区域名称
                    CreateCell(row, 0, item.AreaNo, cellStyle);
                    CreateCell(row, 1, item.AreaName, cellStyle);
                    CreateCell(row, 2, item.TotalAmount.ToString(), cellStyle);
                    CreateCell(row, 3, item.TotalParkTime.ToString(), cellStyle);
                    CreateCell(row, 4, item.TotalOrderCount.ToString(), cellStyle);
                    CreateCell(row, 5, item.TotalOrderCountWithMonth.ToString(), cellStyle);
                    CreateCell(row, 6, item.TotalOrderCountWithDay.ToString(), cellStyle);
                    CreateCell(row, 7, item.ChargeCount.ToString(), cellStyle);
                    CreateCell(row, 8, item.RecChargeCount.ToString(), cellStyle);
                    CreateCell(row, 9, item.MonthChargeCount.ToString(), cellStyle);
                    CreateCell(row, 10, item.WeekChargeCount.ToString(), cellStyle);
                    CreateCell(row, 11, item.RecMonthChargeCount.ToString(), cellStyle);
                    CreateCell(row, 12, item.RecWeekChargeCount.ToString(), cellStyle);
                    CreateCell(row, 13, item.MonthCardCount.ToString(), cellStyle);
                    CreateCell(row, 14, item.SelfPayMonthCardCount.ToString(), cellStyle);
                    CreateCell(row, 15, item.ChargerTimesAvg.ToString(), cellStyle);
                    CreateCell(row, 16, item.ChargerDaysAvg.ToString(), cellStyle);
                    CreateCell(row, 17, item.SelfPayMonthTotal.ToString(), cellStyle);
                    CreateCell(row, 18, item.SelfPayMonthAvg.ToString(), cellStyle);
                    CreateCell(row, 19, item.OweMonthTotal.ToString(), cellStyle);
                    CreateCell(row, 20, item.AmountWeChat.ToString(), cellStyle);
                    CreateCell(row, 21, item.AmountBankCard.ToString(), cellStyle);
                    CreateCell(row, 22, item.AmountOther.ToString(), cellStyle);
                    rowIndex++;
                }

                #endregion
                #region 未交费记录周简报表

                if (data.List.Count > 1)
                {
                    string[] headers2 = new[]
                    {
                        "进出口ID","区域编号","区域名称","停车时间段（小时）","总计金额(元)","记录笔数",
                    };

                    int rowIndex2 = 2;//必须先行
                    sheet = (HSSFSheet)workBook.CreateSheet("未收费记录周简报表");
                    var headRow3 = sheet.CreateRow(0);
                    var headRow4 = sheet.CreateRow(1);
                    for (int j = 0; j < headers2.Length; j++)
                    {
                        var cell = headRow3.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                        cell.SetCellValue("");
                        cell.CellStyle = titleStyle;
                        var c = headRow4.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                        c.SetCellValue(headers2[j]);
                        c.CellStyle = headerCellStyle;
                    }
                    //合并单元格
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headers2.Length - 1));
                    var titie2 = sheet.GetRow(0).GetCell(0);
                    titie2.SetCellValue("未收费记录周简报表");
                    var list2 = data.List[1] as List<ParkNoChargeOrderRecordModel>;
                    for (int i = 0; i < list2.Count; i++)
                    {
                        var row = sheet.CreateRow(rowIndex2);
                        var item = list2[i];
                        CreateCell(row, 0, item.ChannelId.ToString(), cellStyle);
                        CreateCell(row, 1, item.AreaNo, cellStyle);
                        CreateCell(row, 2, item.AreaName, cellStyle);
                        CreateCell(row, 3, item.HourFrame, cellStyle);
                        CreateCell(row, 4, item.TotalAmount.ToString(), cellStyle);
                        CreateCell(row, 5, item.TotalOrderCount.ToString(), cellStyle);
                        rowIndex2++;
                    }
                }
                #endregion

                for (int i = 0; i < workBook.NoOfSheets; i++)
                {
                    var s = workBook.GetSheetAt(i);
                    // Column count comes from header row 1, so each sheet sizes only its own
                    // columns (23 or 6).
                    for (int j = 0; j < s.GetRow(1).LastCellNum; j++)
                    {
                        s.AutoSizeColumn(j, true);
                    }
                }

                // OpenOrCreate does not truncate an existing file.
                using (var fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    workBook.Write(fileStream);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("导出周简报表文件失败:{0}", ex);
            }
            Logger.GetRoot().InfoFormat("生成周简报表文件[{0}]", fileName);
            return fileName;
        }

		public override bool PushReport(IPusher pusher)
		{
			if(!pusher.Push(ReceiverAddres))
			{
			    return false;
			}
		    Logger.GetRoot().Info("推送周简报表数据...");
			return true;
		}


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
    public class MonthReportBuilder : PushReportBuilder
	{
        public MonthReportBuilder(List<string> receiverAddres) : base(receiverAddres)
		{
		}

		/// <summary>
		/// Same two-list layout as the weekly report, with 30 as the period.
		/// </summary>
		public override ResResult GetReportData()
		{
            Logger.GetRoot().Info("获取月报表数据...");
            OrderService orderService = ObjectFactory.GetService<OrderService>();
            //月简报表数据，需要2个集合，parkChargeReportWeek，weekparkNoChargeOrderRecord
            var parkChargeReportWeek = orderService.GetParkChargeReport(30, DateTime.Now);
            var weekparkNoChargeOrderRecord = orderService.GetParkNoChargeOrderRecord(30);
		    if (parkChargeReportWeek == null || weekparkNoChargeOrderRecord == null ||
		        parkChargeReportWeek.List == null || weekparkNoChargeOrderRecord.List == null)
		        return null;
		    ResResult result = new ResResult();
            result.List.Add(parkChargeReportWeek.List);//第一个集合
            result.List.Add(weekparkNoChargeOrderRecord.List);//第二个集合
            return result;
        }

        /// <summary>
        /// The file is named after the first day of the current month, matching ReportHost's check.
        /// </summary>
        public override string CreateReportFile(ResResult data)
        {
            if (data == null) return string.Empty;

            var monthStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("yyyyMMdd");
            string fileName = string.Format("{0}\\月简报表_{1}.xls", ReportHost.ReportDir, monthStart); 
            try
            {
                #region 收费记录月简报表

                string[] headers = new[]
                {
                    "区域编号","区域名称","总计金额(元)","停车时长(小时)","记录笔数",
                    "月点次","日点次","总收费记录笔数","临停收费记录笔数","费用记录笔数中的月收费记录笔数","费用记录笔数中的周收费记录笔数",
                    "费用记录笔数中的月卡临停收费记录笔数","费用记录笔数中的周卡临停收费记录笔数","注册月卡总数量","本月已缴费月卡数量","临停收费记录中收费员日均收费总次数",
                    "临停收费记录中收费员日均收费天数","月卡续期周期总费用","月卡续期周期月均费用","临停收费记录中应收现金总金额","临停收费记录中微名片收费总金额",
                    "临停收费记录中银联收费总金额","临停收费记录中其它类收费总金额"
                };

                HSSFWorkbook workBook = new HSSFWorkbook();//创建Excel对象
                HSSFSheet sheet = null;
                var cellStyle = workBook.CreateCellStyle();
                cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.WrapText = true;//是否自动换行

                #region 创建样式

                var titleStyle = workBook.CreateCellStyle();
                titleStyle.CloneStyleFrom(cellStyle);
                titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                titleStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                var font = (HSSFFont)workBook.CreateFont();
                font.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                font.FontName = "宋体";//字体
                font.FontHeight = 20 * 20;
                titleStyle.SetFont(font);

                var headerCellStyle = workBook.CreateCellStyle();
                headerCellStyle.CloneStyleFrom(titleStyle);
                var headerFont = (HSSFFont)workBook.CreateFont();
                headerFont.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                headerFont.FontName = "宋体";//字体
                headerFont.FontHeight = 17 * 17;
                headerCellStyle.SetFont(headerFont);

                titleStyle.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.Red.Index;//设置背景颜色

                #endregion
                int rowIndex = 2;//必须先行
                sheet = (HSSFSheet)workBook.CreateSheet("收费记录月简报表");
                var headRow1 = sheet.CreateRow(0);
                var headRow2 = sheet.CreateRow(1);
                for (int j = 0; j < headers.Length; j++)
                {
                    var cell = headRow1.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                    cell.SetCellValue("");
                    cell.CellStyle = titleStyle;
                    var c = headRow2.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                    c.SetCellValue(headers[j]);
                    c.CellStyle = headerCellStyle;
                }
                //合并单元格
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headers.Length - 1));
                var titie = sheet.GetRow(0).GetCell(0);
                titie.SetCellValue("收费记录月简报表");
                var list = data.List[0] as List<ParkChargeReportModel>;
                for (int i = 0; i < list.Count; i++)
                {
                    var row = sheet.CreateRow(rowIndex);
                    var item = list[i];
                    //区域名称
                    CreateCell(row, 0, item.AreaNo, cellStyle);
                    CreateCell(row, 1, item.AreaName, cellStyle);
                    CreateCell(row, 2, item.TotalAmount.ToString(), cellStyle);
                    CreateCell(row, 3, item.TotalParkTime.ToString(), cellStyle);
                    CreateCell(row, 4, item.TotalOrderCount.ToString(), cellStyle);
                    CreateCell(row, 5, item.TotalOrderCountWithMonth.ToString(), cellStyle);
                    CreateCell(row, 6, item.TotalOrderCountWithDay.ToString(), cellStyle);
                    CreateCell(row, 7, item.ChargeCount.ToString(), cellStyle);
                    CreateCell(row, 8, item.RecChargeCount.ToString(), cellStyle);
                    CreateCell(row, 9, item.MonthChargeCount.ToString(), cellStyle);
                    CreateCell(row, 10, item.WeekChargeCount.ToString(), cellStyle);
                    CreateCell(row, 11, item.RecMonthChargeCount.ToString(), cellStyle);
                    CreateCell(row, 12, item.RecWeekChargeCount.ToString(), cellStyle);
                    CreateCell(row, 13, item.MonthCardCount.ToString(), cellStyle);
                    CreateCell(row, 14, item.SelfPayMonthCardCount.ToString(), cellStyle);
                    CreateCell(row, 15, item.ChargerTimesAvg.ToString(), cellStyle);
                    CreateCell(row, 16, item.ChargerDaysAvg.ToString(), cellStyle);
                    CreateCell(row, 17, item.SelfPayMonthTotal.ToString(), cellStyle);
                    CreateCell(row, 18, item.SelfPayMonthAvg.ToString(), cellStyle);
                    CreateCell(row, 19, item.OweMonthTotal.ToString(), cellStyle);
                    CreateCell(row, 20, item.AmountWeChat.ToString(), cellStyle);
                    CreateCell(row, 21, item.AmountBankCard.ToString(), cellStyle);
                    CreateCell(row, 22, item.AmountOther.ToString(), cellStyle);
                    rowIndex++;
                }

                #endregion
                #region 未收费记录月简报表

                if (data.List.Count > 1)
                {
                    string[] headers2 = new[]
                    {
                        "进出口ID","区域编号","区域名称","停车时间段（小时）","总计金额(元)","记录笔数",
                    };
                    var rowIndex2 = 2;//必须先行
                    sheet = (HSSFSheet)workBook.CreateSheet("未收费记录月简报表");
                    var headRow12 = sheet.CreateRow(0);
                    var headRow22 = sheet.CreateRow(1);
                    for (int j = 0; j < headers2.Length; j++)
                    {
                        var cell = headRow12.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                        cell.SetCellValue("");
                        cell.CellStyle = titleStyle;
                        var c = headRow22.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                        c.SetCellValue(headers2[j]);
                        c.CellStyle = headerCellStyle;
                    }
                    //合并单元格
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headers2.Length - 1));
                    var titie2 = sheet.GetRow(0).GetCell(0);
                    titie2.SetCellValue("未收费记录月简报表");
                    var list2 = data.List[1] as List<ParkNoChargeOrderRecordModel>;
                    for (int i = 0; i < list2.Count; i++)
                    {
                        var row = sheet.CreateRow(rowIndex2);
                        var item = list2[i];
                        CreateCell(row, 0, item.ChannelId.ToString(), cellStyle);
                        CreateCell(row, 1, item.AreaNo, cellStyle);
                        CreateCell(row, 2, item.AreaName, cellStyle);
                        CreateCell(row, 3, item.HourFrame, cellStyle);
                        CreateCell(row, 4, item.TotalAmount.ToString(), cellStyle);
                        CreateCell(row, 5, item.TotalOrderCount.ToString(), cellStyle);
                        rowIndex2++;
                    }
                }
                #endregion
                for (int i = 0; i < workBook.NoOfSheets; i++)
                {
                    var s = workBook.GetSheetAt(i);
                    for (int j = 0; j < s.GetRow(1).LastCellNum; j++)
                    {
                        s.AutoSizeColumn(j, true);
                    }
                }

                using (var fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    workBook.Write(fileStream);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("导出月简报表文件失败:{0}", ex);
            }
            Logger.GetRoot().InfoFormat("生成月简报表文件[{0}]", fileName);
            return fileName;
        }

		public override bool PushReport(IPusher pusher)
		{
			if(!pusher.Push(ReceiverAddres))
			{
			    return false;
			}
		    Logger.GetRoot().Info("推送月简报表数据...");
			return true;
		}

        private static void CreateCell(NPOI.SS.UserModel.IRow row, int cellIndex, string value, NPOI.SS.UserModel.ICellStyle cellStyle)
		{
            var cell = row.CreateCell(cellIndex, NPOI.SS.UserModel.CellType.String);
            cell.SetCellValue(value);
            cell.CellStyle = cellStyle;
		}
	}
}
