/*
 * Builds a weekly .xls report from a list of CarTrafficModel rows with NPOI and hands it to a
 * pusher. CreateReportFile writes a merged title row, a header row, one row per record and a
 * totals row, adding to column sums as it goes. It saves the file under ReportHost.ReportDir,
 * named with the Monday of the current week from StartOfWeek, and returns the path. PushReport
 * passes the receiver list to an IPusher.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.CATone.Car;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.IO;

namespace tordenia.os.CATone.Push
{
    public partial class WeekReportBuilder : PushReportBuilder
    {
        /// <summary>
        /// The receiver list goes to the base class, and PushReport later reads it back as
        /// ReceiverAddres.
        /// </summary>
        public WeekReportBuilder(List<string> receiverAddres)
            : base(receiverAddres)
        {

        }

        /// <summary>
        /// Returns an empty string when there is no data or writing fails; the failure is logged.
        /// </summary>
        public override string CreateReportFile(ResResult data)
        {
            if (data == null || data.List.Count == 0) return string.Empty;
            // The date is the Monday of the current week with the time dropped. Run on a
            // Wednesday, it is the Monday two days earlier; run on a Sunday, it is the Monday six
            // days earlier.
            string date = DateTimeExtensions.StartOfWeek(DateTime.Now, DayOfWeek.Monday).ToString("yyyyMMdd");
            // Every run within the same week produces the same file name.
            string filename = string.Format("{0}\\周简报表_{1}.xls", ReportHost.ReportDir, date);
            try
            {
                // There are 18 headers, and their count drives the merged title width and the
                // auto-size loop. Each data row and the totals row write 18 cells in this same
                // order, so a new column must be added in all three places.
                string[] arr_title = { "序号", "统计日期", "现金", "免费券券面金额", "免费券抵扣额", "VIP卡金额", "手机VIP时间金额",
                                         "手机VIP积分金额", "手机微信金额", "手机支付宝金额", "POS通金额", "先行后付金额", "折扣总金额", "免费金额",
                                         "自助缴费车次", "入场车次(辆)", "出场车次(辆)", "金额合计.折后实收金额" };
                // size is the number of data rows per sheet, below the 65536-row limit of the .xls
                // format. page counts the sheets made so far. index is the next row to write,
                // starting at 2 after the title and header rows.
                int size = 65500;
                int page = 0;
                int index = 2;

                IWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = null;
                //工作薄第一行
                ICellStyle titleStyle = workbook.CreateCellStyle();
                titleStyle.BorderTop = BorderStyle.Thin;
                titleStyle.BorderBottom = BorderStyle.Thin;
                titleStyle.BorderRight = BorderStyle.Thin;
                titleStyle.BorderLeft = BorderStyle.Thin;
                titleStyle.WrapText = true;

                // These sums add up every record across all sheets and fill the totals row after
                // the loop.
                decimal sumcash = 0.00M;
                decimal sumDiscountRate = 0.00M;
                decimal sumDiscount = 0.00M;
                decimal sumScoreDiscount = 0.00M;
                decimal sumMobileTimeAmount = 0.00M;
                decimal sumMobileScoreAmount = 0.00M;
                decimal sumMobileWXAmount = 0.00M;
                decimal sumMobileAlipayAmount = 0.00M;
                decimal sumPOSAmount = 0.00M;
                decimal sumLastPaidAmount = 0.00M;
                decimal sumDiscountAmount = 0.00M;
                decimal sumFreeAmount = 0.00M;
                decimal sumTotal = 0.00M;
                int sumSelfPayCount = 0;
                int sumInCount = 0;
                int sumOutCount = 0;

                for (int i = 0; i < data.List.Count; i++)
                {
                    // A new sheet starts at i = 0, which makes page 1, and again when i reaches
                    // 65500 or 131000. Each sheet therefore holds up to 65500 data rows.
                    if (i == 0 || i >= size * page)
                    {
                        page++;
                        index = 2;
                        //工作薄第一行 创建
                        ICellStyle cellStyle = workbook.CreateCellStyle();
                        cellStyle.CloneStyleFrom(titleStyle);
                        cellStyle.Alignment = HorizontalAlignment.Center;
                        cellStyle.VerticalAlignment = VerticalAlignment.Center;
                        HSSFFont font = (HSSFFont)workbook.CreateFont();
                        //工作薄第一行，时间
                        font.Color = HSSFColor.Black.Index;
                        font.FontName = "宋体";//字体
                        font.FontHeight = 20 * 20;//设置字体大小(20是固定写法，想设多大就乘以多大)
                        cellStyle.SetFont(font);
                        ICellStyle titlecontentStyle = workbook.CreateCellStyle();
                        titlecontentStyle.CloneStyleFrom(cellStyle);
                        HSSFFont font2 = (HSSFFont)workbook.CreateFont();
                        font2.Color = HSSFColor.Black.Index;
                        font2.FontName = "宋体";//字体
                        font2.FontHeight = 289;
                        titlecontentStyle.SetFont(font2);

                        cellStyle.FillBackgroundColor = HSSFColor.Red.Index;
                        sheet = workbook.CreateSheet(@"周简报");

                        // Every cell of row 0 gets an empty value and the title style so the
                        // merged span shows borders throughout. Only cell 0 then receives the
                        // title text.
                        IRow row = sheet.CreateRow(0);
                        IRow rowTitle = sheet.CreateRow(1);
                        for (int j = 0; j < arr_title.Length; j++)
                        {
                            ICell _cell = row.CreateCell(j, CellType.String);
                            _cell.SetCellValue("");
                            _cell.CellStyle = cellStyle;
                            ICell _cell2 = rowTitle.CreateCell(j, CellType.String);
                            _cell2.SetCellValue(arr_title[j]);
                            _cell2.CellStyle = titlecontentStyle;
                        }
                        sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, arr_title.Length - 1));
                        ICell _cell22 = sheet.GetRow(0).GetCell(0);
                        _cell22.SetCellValue(@"周简报");
                    }

                    //创建行
                    IRow tableRow = sheet.CreateRow(index);

                    //取得数据
                    CarTrafficModel item = data.List[i] as CarTrafficModel;
                    // k is the running column index for this row. An entry that is not a
                    // CarTrafficModel leaves item null, so the next access throws and the catch
                    // returns an empty string.
                    int k = 0;
                    //计算总计数据
                    sumcash = sumcash + item.cash;
                    sumDiscountRate = sumDiscountRate + item.DiscountRate;
                    sumDiscount = sumDiscount + item.Discount;
                    sumScoreDiscount = sumScoreDiscount + item.ScoreDiscount;
                    sumMobileTimeAmount = sumMobileTimeAmount + item.MobileTimeAmount;
                    sumMobileScoreAmount = sumMobileScoreAmount + item.MobileScoreAmount;
                    sumMobileWXAmount = sumMobileWXAmount + item.MobileWXAmount;
                    sumMobileAlipayAmount = sumMobileAlipayAmount + item.MobileAlipayAmount;
                    sumPOSAmount = sumPOSAmount + item.POSAmount;
                    sumLastPaidAmount = sumLastPaidAmount + item.LastPaidAmount;
                    sumDiscountAmount = sumDiscountAmount + item.DiscountAmount;
                    sumFreeAmount = sumFreeAmount + item.FreeAmount;
                    sumSelfPayCount = sumSelfPayCount + item.SelfPayCount;
                    sumInCount = sumInCount + item.InCount;
                    sumOutCount = sumOutCount + item.OutCount;
                    sumTotal = sumTotal + item.Total;

                    // The sequence number uses i + 1, so numbering keeps counting across sheets
                    // while index restarts at 2 on each new sheet.
                    CreateCell(tableRow, k++, (i + 1).ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.stat_date, titleStyle);
                    CreateCell(tableRow, k++, item.cash.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.DiscountRate.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.Discount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.ScoreDiscount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.MobileTimeAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.MobileScoreAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.MobileWXAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.MobileAlipayAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.POSAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.LastPaidAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.DiscountAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.FreeAmount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.SelfPayCount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.InCount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.OutCount.ToString(), titleStyle);
                    CreateCell(tableRow, k++, item.Total.ToString(), titleStyle);
                    index++;
                }
                //创建合计
                IRow rowTotal = sheet.CreateRow(data.List.Count + 2);
                // Totals go on row Count + 2 of the last sheet made. With three records, data fill
                // rows 2 to 4 and the totals land on row 5. Cell 0 holds the number Count + 2,
                // cell 1 holds the label, and the sums follow in the data column order.
                for (int i = 0; i < data.List.Count; i++)
                {
                    CreateCell(rowTotal, 0, (data.List.Count + 2).ToString(), titleStyle);
                    CreateCell(rowTotal, 1, "合计", titleStyle);
                    CreateCell(rowTotal, 2, sumcash.ToString(), titleStyle);
                    CreateCell(rowTotal, 3, sumDiscountRate.ToString(), titleStyle);
                    CreateCell(rowTotal, 4, sumDiscount.ToString(), titleStyle);
                    CreateCell(rowTotal, 5, sumScoreDiscount.ToString(), titleStyle);
                    CreateCell(rowTotal, 6, sumMobileTimeAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 7, sumMobileScoreAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 8, sumMobileWXAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 9, sumMobileAlipayAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 10, sumPOSAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 11, sumLastPaidAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 12, sumDiscountAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 13, sumFreeAmount.ToString(), titleStyle);
                    CreateCell(rowTotal, 14, sumSelfPayCount.ToString(), titleStyle);
                    CreateCell(rowTotal, 15, sumInCount.ToString(), titleStyle);
                    CreateCell(rowTotal, 16, sumOutCount.ToString(), titleStyle);
                    CreateCell(rowTotal, 17, sumTotal.ToString(), titleStyle);
                }
                //自适应大小
                for (int i = 0; i < page; i++)
                {
                    // Every sheet created is auto-sized on all 18 columns. The second argument
                    // tells NPOI to take merged cells into account.
                    ISheet currSheet = workbook.GetSheetAt(i);
                    for (int j = 0; j < arr_title.Length; j++)
                    {
                        currSheet.AutoSizeColumn(j, true);
                        currSheet.AutoSizeColumn(j, true);
                    }
                }
                //导出EXCEL
                using (FileStream fs = File.OpenWrite(filename))
                {
                    workbook.Write(fs);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or saving is logged with its details, and the
                // method returns empty. The success log below runs only after the workbook has
                // been written.
                Logger.GetRoot().ErrorFormat("导出周报表文件失败:{0}", ex);
                return string.Empty;
            }
            Logger.GetRoot().InfoFormat("生成周报表文件[{0}]", filename);
            return filename;

        }

        public override bool PushReport(IPusher pusher)
        {
            // Only the receiver list is passed to the pusher. A failed push returns false without
            // logging, and a successful one logs and returns true.
            if (!pusher.Push(this.ReceiverAddres))
            {
                return false;
            }
            Logger.GetRoot().Info("推送周报表数据...");
            return true;
        }


    }

    public static class DateTimeExtensions
    {
        /// <summary>
        /// DayOfWeek runs from Sunday = 0 to Saturday = 6, so a negative difference wraps by adding
        /// 7. For Sunday with a Monday start, 0 - 1 = -1 becomes 6 and the result steps back six
        /// days. Date drops the time of day.
        /// </summary>
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }
            return dt.AddDays(-1 * diff).Date;
        }
    }
}
