/*
 * Reads parking bookings from the first sheet of an .xlsx workbook into a list of
 * BookingOrderModel records held by a ResResult. StartRow and StartCol say where the data begins,
 * taken from configuration with fallbacks. ImportParkBooking walks down the rows from there until
 * a row is missing or its first data cell is empty. Any error replaces the whole result with error
 * code 1 and the message.
 */
using tordenia.os.Park.Booking;
using tordenia.os.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using DateUtil = tordenia.os.Util.DateUtil;
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.Norvebex
{
    public class NorvebexBusiness : NorvebexService
    {
        /// <summary>
        /// 读取Excel文件停车数据的起始行
        /// </summary>
        public int StartRow
        {
            get
            {
                // 1-based row number; an unset or non-numeric config value leaves the default 3,
                // because the parse exception is swallowed.
                int row = 3;
                if (!string.IsNullOrEmpty(Config.Get("booking.file.startRow")))
                {
                    try
                    {
                        row = int.Parse(Config.Get("booking.file.startRow"));
                    }
                    catch (Exception)
                    {
                    }
                }
                return row;
            }
        }

        /// <summary>
        /// 读取Excel文件停车数据的起始列
        /// </summary>
        public int StartCol
        {
            get
            {
                // 1-based column, default 1, following the same fallback rules as StartRow.
                int col = 1;
                if (!string.IsNullOrEmpty(Config.Get("booking.file.startCol")))
                {
                    try
                    {
                        col = int.Parse(Config.Get("booking.file.startCol"));
                    }
                    catch (Exception)
                    {
                    }
                }
                return col;
            }
        }

        /// <summary>
        /// 导入停车预约记录
        /// </summary>
        /// <param name="bookingFile">预约记录Excel文件</param>
        /// <returns></returns>
        public ResResult ImportParkBooking(string bookingFile)
        {
            var result = new ResResult();
            try
            {
                
                IWorkbook workbook = new XSSFWorkbook(bookingFile);
                ISheet sheet = workbook.GetSheetAt(0);
                int row = StartRow;
                int col = StartCol;
				int write_col = col - 1; //配置的列从1开始
                // GetRow is zero-based, hence row - 1: with the default StartRow of 3, the first
                // row read is index 2.
                IRow right = sheet.GetRow(row - 1);
                List<ResultData> list = new List<ResultData>();
                result.List = list;
                // Offsets from the first data column: +2 holds the credential, +4 the start day,
                // +5 the end day and +6 the order number; the first column itself only decides
                // whether the row counts.
                while (right != null && !string.IsNullOrEmpty(right.Cells[write_col].StringCellValue))
                {
                    // The start text gets "000000" and the end text "235959" appended before
                    // DateUtil.FromLongText reads them.
                    BookingOrderModel model = new BookingOrderModel
                    {
                        OrderNo = right.Cells[write_col + 6].ToString(),//停车订单编号,预约编号
                        Credential = right.Cells[write_col + 2].ToString(),//业主身份凭据
                        Type = 1,// 预约类型   线下为1   目前暂时定在线下
                        Status = 1,//预约状态  目前就只支持已预约
                        StartTime = DateUtil.FromLongText(right.Cells[write_col + 4].ToString() + "000000"),//预约开始时间
                        CDateTime = DateTime.Now,//申请时间
                        EndTime = DateUtil.FromLongText(right.Cells[write_col + 5].ToString() + "235959")//预约过期时间
                    };
                    // Both reuse CDateTime, so the three timestamps on a row are identical.
                    model.LMDateTime = model.CDateTime;//最后更新时间
                    model.ApplyDate = model.CDateTime;//预约订单申请时间
                    list.Add(model);
                    row++;
                    right = sheet.GetRow(row - 1);
                }
                workbook.Close();
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("从停车预约文件中获取停车预约记录时出现错误。", e);
                // This new ResResult replaces the one holding the partial list, so callers see no
                // rows at all on failure.
                result = new ResResult(1, "从停车预约文件中获取停车预约记录时出现错误：" + e.Message);
            }
            return result;
        }
    }
}
