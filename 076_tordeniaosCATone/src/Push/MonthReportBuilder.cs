/*
 * Builds the monthly summary report as an .xls workbook using NPOI and returns the path of the
 * written file, or an empty string on failure. Each record in data.List is read as a
 * CarTrafficModel and written as one row of 18 string cells under a merged title row and a label
 * row. At the same time, running totals are kept for every amount and count column. Once a sheet
 * holds 65500 data rows, a new sheet with the same headers is started. A totals row goes after the
 * data, all columns are auto-sized, and the workbook is written to ReportHost.ReportDir. Any
 * exception along the way is logged and turns into an empty result.
 */
using tordenia.os.CATone.Car;
using tordenia.os.Util;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// 月报表生成器
    /// </summary>
    public partial class MonthReportBuilder : PushReportBuilder
    {
        public MonthReportBuilder(List<string> receiverAddres) : base(receiverAddres) { }

        /// <summary>
        /// 生成报表文件
        /// </summary>
        /// <param name="data"></param>
        /// <returns>返回生成的文件的完整路径</returns>
        public override string CreateReportFile(ResResult data)
        {
            if (data == null) return string.Empty;
            DateTime now = DateTime.Now;
            // The file name uses the first day of the current month, so a run on the 17th produces
            // a name ending in 01 of that month.
            DateTime today = new DateTime(now.Year, now.Month, 1);
            string day = today.ToString("yyyyMMdd");
            string excelPath = string.Format("{0}\\月简报表_{1}.xls", ReportHost.ReportDir, day);
            try
            {
                string[] headers = new string[]{ "序号", "统计日期", "现金", "免费券券面金额", "免费券抵扣额", "VIP卡金额", "手机VIP时间金额","手机VIP积分金额"
                    ,"手机微信金额", "手机支付宝金额","POS通金额","先行后付金额","折扣总金额","免费金额","自助缴费车次","入场车次(辆)","出场车次(辆)","金额合计.折后实收金额"};
                // Legacy .xls sheets are limited to 65536 rows, so this cap leaves room for the
                // two header rows on each sheet.
                int maxSheetRowCount = 65500;
                int sheetCount = 0;
                // Data rows start at index 2 because row 0 holds the merged title and row 1 the
                // column labels.
                int rowIndex = 2;
                IWorkbook workbook = new HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet = null;
                // A thin-bordered, wrapping style shared by every data cell and total cell, and
                // used as the base for the header styles.
                NPOI.SS.UserModel.ICellStyle querystyle = workbook.CreateCellStyle();
                querystyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                querystyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                querystyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                querystyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                querystyle.WrapText = true;

                decimal GetAmountRealTotal = 0.00M;
                decimal DiscountRateTotal = 0.00M;
                decimal DiscountTotal = 0.00M;
                decimal ScoreDiscountTotal = 0.00M;
                decimal MobileTimeAmountTotal = 0.00M;
                decimal MobileScoreAmountTotal = 0.00M;
                decimal MobileWXAmountTotal = 0.00M;
                decimal MobileAlipayAmountTotal = 0.00M;
                decimal POSAmountTotal = 0.00M;
                decimal LastPaidAmountTotal = 0.00M;
                decimal DiscountAmountTotal = 0.00M;
                decimal FreeAmountTotal = 0.00M;
                decimal InvoiceTotalAmountTotal = 0.00M;
                int SelfPayCountNumber = 0;
                int CountNumberIn = 0;
                int CountNumberOut = 0;


                for (int i = 0; i < data.List.Count; i++)
                {
                    // Opens a new sheet for the first record and each time i reaches 65500 ×
                    // sheetCount; for example, i = 65500 starts sheet 2 and resets rowIndex to 2.
                    if (i == 0 || i >= maxSheetRowCount * sheetCount)
                    {

                        sheetCount++;
                        rowIndex = 2;

                        NPOI.SS.UserModel.ICellStyle headStyle = workbook.CreateCellStyle();
                        headStyle.CloneStyleFrom(querystyle);
                        headStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                        headStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                        HSSFFont headFiled = (HSSFFont)workbook.CreateFont();
                        headFiled.Color = HSSFColor.Black.Index;
                        headFiled.FontName = "宋体";
                        headFiled.FontHeightInPoints = 20;
                        headStyle.SetFont(headFiled);

                        NPOI.SS.UserModel.ICellStyle labelstyle = workbook.CreateCellStyle();
                        labelstyle.CloneStyleFrom(headStyle);
                        HSSFFont labelFiled = (HSSFFont)workbook.CreateFont();
                        labelFiled.Color = HSSFColor.Black.Index;
                        labelFiled.FontName = "宋体";
                        // FontHeight is measured in twentieths of a point, unlike
                        // FontHeightInPoints used for the title font.
                        labelFiled.FontHeight = 289;
                        labelstyle.SetFont(labelFiled);

                        // This is set after labelstyle has already been cloned from headStyle, so
                        // the red fill applies only to the title row.
                        headStyle.FillBackgroundColor = HSSFColor.Red.Index;
                        sheet = workbook.CreateSheet("月简报");
                        NPOI.SS.UserModel.IRow rowheader = sheet.CreateRow(0);
                        NPOI.SS.UserModel.IRow rowlabel = sheet.CreateRow(1);
                        //创建head和label
                        for (int j = 0; j < headers.Length; j++)
                        {
                            // Every title cell is created and styled so the merged region keeps
                            // borders across all columns; only cell 0 later gets the text.
                            var celhead = rowheader.CreateCell(j, NPOI.SS.UserModel.CellType.String); celhead.SetCellValue("");
                            celhead.CellStyle = headStyle;
                            var lable = rowlabel.CreateCell(j, NPOI.SS.UserModel.CellType.String); lable.SetCellValue(headers[j]);
                            lable.CellStyle = labelstyle;
                        }

                        // Merges row 0 across all 18 columns; there must be exactly one header per
                        // data column below.
                        sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, (headers.Length - 1)));
                        var cell0 = sheet.GetRow(0).GetCell(0); cell0.SetCellValue("月简报");

                    }

                    //创建数据
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowIndex);
                    // Each element must be a CarTrafficModel; any other type yields null here, and
                    // the resulting exception is caught below, so no file is produced.
                    CarTrafficModel reportModel = data.List[i] as CarTrafficModel;
                    int col = 0;
                    GetAmountRealTotal += reportModel.cash;
                    DiscountRateTotal += reportModel.DiscountRate;
                    DiscountTotal += reportModel.Discount;
                    ScoreDiscountTotal += reportModel.ScoreDiscount;
                    MobileTimeAmountTotal += reportModel.MobileTimeAmount;
                    MobileScoreAmountTotal += reportModel.MobileScoreAmount;
                    MobileWXAmountTotal += reportModel.MobileWXAmount;
                    MobileAlipayAmountTotal += reportModel.MobileAlipayAmount;
                    POSAmountTotal += reportModel.POSAmount;
                    LastPaidAmountTotal += reportModel.LastPaidAmount;
                    DiscountAmountTotal += reportModel.DiscountAmount;
                    FreeAmountTotal += reportModel.FreeAmount;
                    SelfPayCountNumber += reportModel.SelfPayCount;
                    CountNumberIn += reportModel.InCount;
                    CountNumberOut += reportModel.OutCount;
                    InvoiceTotalAmountTotal += reportModel.Total;


                    // The serial number is i + 1 and keeps counting across sheets, although
                    // rowIndex restarts at 2 on each new sheet.
                    CreateCell(row, col++, (i + 1).ToString(), querystyle);
                    // The cell order must match headers: date, then the twelve amounts in header
                    // order, then the self-pay, entry and exit counts, then Total.
                    CreateCell(row, col++, reportModel.stat_date, querystyle);
                    CreateCell(row, col++, reportModel.cash.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.DiscountRate.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.Discount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.ScoreDiscount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.MobileTimeAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.MobileScoreAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.MobileWXAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.MobileAlipayAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.POSAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.LastPaidAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.DiscountAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.FreeAmount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.SelfPayCount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.InCount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.OutCount.ToString(), querystyle);
                    CreateCell(row, col++, reportModel.Total.ToString(), querystyle);

                    rowIndex++;
                }

                // The totals row goes on the last sheet created. With a single sheet and three
                // records, data fills rows 2 to 4 and totals land in row 5.
                NPOI.SS.UserModel.IRow rowtotal = sheet.CreateRow(data.List.Count + 2);
                // Every pass writes the same values into the same cells, so the row ends up
                // holding the final totals. With an empty list nothing is written, and since no
                // sheet was created, the CreateRow call above throws and the method returns an
                // empty string.
                for (int j = 0; j < data.List.Count; j++)
                {
                    // The first column holds Count + 2, which is 5 for three records.
                    CreateCell(rowtotal, 0, ((data.List.Count) + 2).ToString(), querystyle);
                    CreateCell(rowtotal, 1, "合计", querystyle);
                    CreateCell(rowtotal, 2, GetAmountRealTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 3, DiscountRateTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 4, DiscountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 5, ScoreDiscountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 6, MobileTimeAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 7, MobileScoreAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 8, MobileWXAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 9, MobileAlipayAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 10, POSAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 11, LastPaidAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 12, DiscountAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 13, FreeAmountTotal.ToString(), querystyle);
                    CreateCell(rowtotal, 14, SelfPayCountNumber.ToString(), querystyle);
                    CreateCell(rowtotal, 15, CountNumberIn.ToString(), querystyle);
                    CreateCell(rowtotal, 16, CountNumberOut.ToString(), querystyle);
                    CreateCell(rowtotal, 17, InvoiceTotalAmountTotal.ToString(), querystyle);
                }
                {
                    // Sheets are revisited by index from 0 to sheetCount − 1, matching the order
                    // in which they were created.
                    for (int i = 0; i < sheetCount; i++)
                    {
                        sheet = workbook.GetSheetAt(i);
                        for (int j = 0; j < headers.Length; j++)
                        {
                            sheet.AutoSizeColumn(j, true);
                            sheet.AutoSizeColumn(j, true);
                        }
                    }
                }
                // File.OpenWrite opens an existing file or creates a new one at the report path.
                using (FileStream writer = File.OpenWrite(excelPath))
                    workbook.Write(writer);
            }
            catch (Exception ex)
            {
                // The exception is formatted into the message text; the caller sees only the empty
                // return value.
                Logger.GetRoot().ErrorFormat("导出月报表文件失败:{0}", ex);
                return string.Empty;
            }
            Logger.GetRoot().InfoFormat("生成月报表文件[{0}]", excelPath);
            return excelPath;
        }

        /// <summary>
        /// Writes every value as a string cell, so the numbers in this report are stored as text,
        /// not as numeric cells.
        /// </summary>
        private static void CreateCell(NPOI.SS.UserModel.IRow row, int cellIndex, string value, NPOI.SS.UserModel.ICellStyle cellStyle)
        {
            var cell = row.CreateCell(cellIndex, NPOI.SS.UserModel.CellType.String);
            cell.SetCellValue(value);
            cell.CellStyle = cellStyle;
        }
    }
}
