/*
 * Builds the daily charge report. GetReportData fetches the charge records from OrderService,
 * CreateReportFile lays them out as an .xls workbook in ReportHost.ReportDir, and PushReport hands
 * the receiver list to the given pusher. When the rows exceed the per-sheet cap, the workbook is
 * split over several sheets. Each sheet carries a merged title row, then a header row, then the
 * data rows. Failures while writing are logged and reported as an empty path instead of being
 * thrown.
 */
using tordenia.os.CATone.Order;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;

namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// 收费日报表提供者
    /// </summary>
    public class DayReportBuilder : PushReportBuilder
	{
		public DayReportBuilder(List<string> receiverAddres) : base(receiverAddres)
		{
		}


		public override ResResult GetReportData()
		{
            Logger.GetRoot().Info("获取日报表数据...");
            OrderService orderService = ObjectFactory.GetService<OrderService>();
			//日缴费记录表
            var result = orderService.GetParkChargeReport(0, DateTime.Now);
            if (result == null || result.List == null)
            {
                Logger.GetRoot().Info("日报表数据为空...");
                return null;
            }
            return result;
		}

		/// <summary>
		/// Writes yesterday's charge records to an .xls file named like the one ReportHost checks
		/// for. Returns an empty string when the data is null, and on a write error, which is
		/// logged.
		/// </summary>
		public override string CreateReportFile(ResResult data)
        {
            if (data == null) return string.Empty;
			var day = DateTime.Now.Date.AddDays(-1).ToString("yyyyMMdd");
            // This pattern must stay the same as the day pattern in IsReportFileExist. Otherwise
            // the host's existence check does not see the file and retries on every 5-second pass
            // after 08:00.
            string fileName = string.Format("{0}\\日缴费记录报表_{1}.xls", ReportHost.ReportDir, day);
            try
            {
                // The 30 headers map one to one, in order, onto the 30 CreateCell calls below, so
                // adding or moving a column means changing both places.
                string[] headers = new[]
                {
                    "车牌","入场时间","出场时间","计费开始时间","缴费时间","费用提交时间","停车时长(分钟)","会员白天优惠时间(小时)","会员夜间优惠时间(小时)",
                    "白天折后应收停车时长(小时)","夜间折后应收停车时长(小时)",
                    "应收金额","会员白天优惠金额","会员夜间优惠金额","会员账面优惠金额","会员实际优惠金额","小票账面金额","小票实际优惠金额","优惠券账面金额","优惠券张数",
                    "优惠券实际优惠金额","白天收费金额","夜间收费金额","实收金额","支付方式","第三方支付方式","是否免费","收费员","收费工作站","缴费车辆所在区域"
                };
                // ushort.MaxValue is 65535, so each sheet takes 65500 data rows. With the title
                // and header rows, the last row index is 65501, which is inside the .xls limit of
                // 65536 rows.
                int maxRow = ushort.MaxValue - 35;//excel一个sheet最大的行数
                int sheetCount = 0;//系列数
                // Data rows start at index 2 because rows 0 and 1 hold the title and the headers.
                int rowIndex = 2;
                var workbook = new HSSFWorkbook();
                HSSFSheet sheet = null;
                // This base style, with thin borders and text wrapping, is used for the data cells
                // and is cloned into the title and header styles.
                var cellStyle = workbook.CreateCellStyle();
                cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.WrapText = true;//是否自动换行
                for (int i = 0; i < data.List.Count; i++)
                {
                    // A new sheet starts at the first record and whenever i reaches 65500 times
                    // the number of sheets made so far. For example, i = 0 makes sheet 1, i =
                    // 65500 makes sheet 2 and i = 131000 makes sheet 3.
                    if (i == 0 || i >= maxRow * sheetCount)
                    {
                        sheetCount++;
                        // Resetting here puts the first record of each new sheet directly under
                        // that sheet's header row.
                        rowIndex = 2;//必须先行
                        #region 创建样式

                        var titleStyle = workbook.CreateCellStyle();
                        titleStyle.CloneStyleFrom(cellStyle);
                        titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        titleStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        var font = (HSSFFont)workbook.CreateFont();
                        font.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                        font.FontName = "宋体";//字体
                        // FontHeight is in twentieths of a point, so 400 gives a 20-point title
                        // font. The header's 17 * 17 = 289 gives about 14.45 points.
                        font.FontHeight = 20 * 20;
                        titleStyle.SetFont(font);

                        var headerCellStyle = workbook.CreateCellStyle();
                        headerCellStyle.CloneStyleFrom(titleStyle);
                        var headerFont = (HSSFFont)workbook.CreateFont();
                        headerFont.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
                        headerFont.FontName = "宋体";//字体
                        headerFont.FontHeight = 17 * 17;
                        headerCellStyle.SetFont(headerFont);


                        titleStyle.FillBackgroundColor = NPOI.HSSF.Util.HSSFColor.Red.Index;//设置背景颜色

                        #endregion
                        // Sheets after the first get a numeric suffix, as NPOI requires sheet
                        // names to be unique within a workbook.
                        sheet = (HSSFSheet)workbook.CreateSheet(sheetCount == 1 ? "日缴费记录表" : "日缴费记录表" + sheetCount);
                        // Every column of row 0 gets an empty cell in the title style so the
                        // border runs across the merged title. Row 1 receives the header texts.
                        var firstRow = sheet.CreateRow(0);
                        var secendRow = sheet.CreateRow(1);
                        for (int j = 0; j < headers.Length; j++)
                        {
                            var cell = firstRow.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                            cell.SetCellValue("");
                            cell.CellStyle = titleStyle;
                            var seceneCell = secendRow.CreateCell(j, NPOI.SS.UserModel.CellType.String);
                            seceneCell.SetCellValue(headers[j]);
                            seceneCell.CellStyle = headerCellStyle;
                        }
                        //合并单元格
                        sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headers.Length - 1));
                        // The merged range spans columns 0 to 29 and shows the text of its
                        // top-left cell, which is why the title is set on cell 0 of row 0.
                        var titie = sheet.GetRow(0).GetCell(0);
                        titie.SetCellValue("日缴费记录表");
                    }

                    var row = sheet.CreateRow(rowIndex);
                    // Each element must be a ChargeModel. Any other element gives null here, and
                    // the first property read throws into the catch, so an empty string is
                    // returned.
                    var item = data.List[i] as ChargeModel;
                    int index = 0;
                    CreateCell(row, index++, item.LicensePlate, cellStyle);
                    CreateCell(row, index++, item.InDateTime.ToString("yyyy-MM-dd HH:mm:ss"), cellStyle);
                    CreateCell(row, index++, item.OutDateTime.ToString("yyyy-MM-dd HH:mm:ss"), cellStyle);
                    //收费
                    CreateCell(row, index++, item.ChargeInDateTime.ToString("yyyy-MM-dd HH:mm:ss"), cellStyle);
                    CreateCell(row, index++, item.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), cellStyle);
                    CreateCell(row, index++, item.PostDateTime.ToString("yyyy-MM-dd HH:mm:ss"), cellStyle);
                    CreateCell(row, index++, item.ParkTime.ToString(), cellStyle);
                    CreateCell(row, index++, item.ScoreCardDayChargeTimeH.ToString(), cellStyle);
                    CreateCell(row, index++, (item.ScoreCardNightChargeTimeH.ToString()) ?? "", cellStyle);
                    CreateCell(row, index++, item.DayChargeTimeH.ToString(), cellStyle);
                    CreateCell(row, index++, item.NightChargeTimeH.ToString(), cellStyle);
                    CreateCell(row, index++, item.Aeceivable.ToString(), cellStyle);
                    CreateCell(row, index++, item.ScoreCardDayCharge.ToString(), cellStyle);
                    CreateCell(row, index++, item.ScoreCardNightCharge.ToString(), cellStyle);
                    CreateCell(row, index++, item.ScoreDiscountMoney.ToString(), cellStyle);
                    CreateCell(row, index++, item.ScoreDiscount.ToString(), cellStyle);
                    CreateCell(row, index++, item.ShoppingBillDiscountMoney.ToString(), cellStyle);
                    CreateCell(row, index++, item.ShoppingBillDiscount.ToString(), cellStyle);
                    CreateCell(row, index++, item.DiscountMoney.ToString(), cellStyle);
                    CreateCell(row, index++, item.DiscountCount.ToString(), cellStyle);
                    CreateCell(row, index++, item.Discount.ToString(), cellStyle);
                    CreateCell(row, index++, item.DayCharge.ToString(), cellStyle);
                    CreateCell(row, index++, item.NightCharge.ToString(), cellStyle);
                    CreateCell(row, index++, item.Amount.ToString(), cellStyle);
                    CreateCell(row, index++, item.PayTypeName, cellStyle);
                    CreateCell(row, index++, item.CustPayTypeName, cellStyle);
                    CreateCell(row, index++, item.IsFreeName.ToString(), cellStyle);
                    CreateCell(row, index++, item.OperName, cellStyle);
                    CreateCell(row, index++, item.WorkstationName, cellStyle);
                    CreateCell(row, index++, item.AreaNo, cellStyle);

                    rowIndex++;
                }

                //自动列宽放在此行有效
                for (int i = 0; i < sheetCount; i++)
                {
                    // sheetCount equals the number of sheets created, so indices 0 to sheetCount -
                    // 1 cover all of them. With an empty list it stays 0 and no column is sized.
                    var currentSheet = workbook.GetSheetAt(i);
                    for (int j = 0; j < headers.Length; j++)
                    {
                        currentSheet.AutoSizeColumn(j, true);
                        currentSheet.AutoSizeColumn(j, true);
                    }
                }
                    // The using block closes the stream once the workbook has been written.
                    using (var stream = File.OpenWrite(fileName))
                    {
                        workbook.Write(stream);
                    }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("导出日报表文件失败:{0}", ex);
                // Null data and a failed write both return an empty string; the exception itself
                // is only logged.
                return string.Empty;
            }
            Logger.GetRoot().InfoFormat("生成日报表文件[{0}]", fileName);
            return fileName;
		}

		public override bool PushReport(IPusher pusher)
		{
			// Only the receiver list goes to the pusher; the file path from CreateReportFile is
			// not passed here.
			if(!pusher.Push(ReceiverAddres))
			{
			    return false;
			}
		    Logger.GetRoot().Info("推送日报表数据...");
			return true;
		}

        /// <summary>
        /// Cells are created as string cells, so every value, numbers included, is stored as text
        /// with the shared style.
        /// </summary>
        private static void CreateCell(NPOI.SS.UserModel.IRow row, int cellIndex, string value, NPOI.SS.UserModel.ICellStyle cellStyle)
		{
            var cell = row.CreateCell(cellIndex, NPOI.SS.UserModel.CellType.String);
            cell.SetCellValue(value);
            cell.CellStyle = cellStyle;
		}
	}
}
