/*
 * Builds legacy .xls workbooks with NPOI and streams them to the current ASP.NET response as a
 * file download. The object-array ExportExcel reads each item's properties by reflection as
 * described by a ColumnFormat array. It writes them as text cells under a merged title row and a
 * column-header row, and spreads rows across several sheets. It can add a total row, then hands
 * the workbook to the other ExportExcel, which writes it to the response and ends the request.
 * CreateCellStyle, CreateSheet and CreateCell reproduce the same layout for callers who fill
 * sheets themselves. Both exports use HttpContext.Current, so they only work inside a web request.
 */
using System;
using System.Text;
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.IO;
using System.Web;

namespace tordenia.os.Util
{
    /// <summary>
    /// All members are static and keep no state. Every style and font is created inside the
    /// workbook passed in or built by the call.
    /// </summary>
    public class NPOIUtil
    {
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="book"></param>
        public static void ExportExcel(string fileName, IWorkbook book)
        {
            // An empty name is replaced by an 18-digit timestamp: year, month, day, hour, minute,
            // second and four fractional-second digits.
            if (fileName == "")
                fileName = string.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now);

            // The name is trimmed before reading its extension so that trailing spaces cannot hide
            // it. A ".xls" or ".xlsx" ending in any letter case is then stripped, so "report.XLSX"
            // becomes "report" and is sent as "report.xls".
            fileName = fileName.Trim();
            string ext = Path.GetExtension(fileName);

            if (ext.ToLower() == ".xls" || ext.ToLower() == ".xlsx")
                fileName = fileName.Replace(ext, string.Empty);

            // HttpContext.Current must be set. Outside a request, Current is null and this line
            // throws.
            HttpResponse response = HttpContext.Current.Response;

            // Clear discards anything already buffered, so the workbook bytes are the only
            // response body. Buffer holds the output until End sends it.
            response.Clear();
            response.Buffer = true;
            response.Charset = System.Text.Encoding.UTF8.BodyName;
            // The download is always named with the .xls extension, which matches the HSSF
            // workbook built by the other overload.
            response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName + ".xls"); //filename设置文件名，可以设置为中文
            response.ContentEncoding = System.Text.Encoding.UTF8;
            response.ContentType = "application/vnd.ms-excel; charset=UTF-8"; //文件类型
            // Write serializes the whole workbook into the response stream in one pass.
            book.Write(response.OutputStream);
            // Response.End flushes and ends the request by raising ThreadAbortException. Code
            // after a call to ExportExcel in the same request therefore does not run.
            response.End();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="list"></param>
        /// <param name="cols"></param>
        /// <param name="fileName"></param>
        public static void ExportExcel(object[] list, ColumnFormat[] cols, string fileName)
        {
            // 65500 stays under the 65,536-row limit of the .xls format. This leaves room for the
            // two header rows and the total row on the first sheet.
            int pagesize = 65500;  //sheet的行数上限
            int sheetIndex = 0;   //sheet索引
            // Data starts at row 2 because rows 0 and 1 hold the merged title and the column
            // headers.
            int rowIndex = 2;     //行数索引
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = null;
            // startRow ends up one past the last data row of the first sheet, which is where
            // CreateTotalRow places the totals.
            int startRow = 0;
            bool bTotal = false;//是否有合计选项
            var cellStyle = workbook.CreateCellStyle(); //通用的单元格样式
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.WrapText = true;
            //创建数据行和表头
            for (int i = 0; i < list.Length || i == 0; i++)
            {
                // A new sheet starts once i reaches pagesize * sheetIndex. With 70000 items,
                // sheet1 holds items 0–65499 and sheet2 holds items 65500–69999. An empty list
                // creates one sheet holding only the header rows.
                if (i == 0 || i >= pagesize * sheetIndex)//第一块和新sheet表头
                {
                    // sheetIndex counts the sheets created so far and also names them: sheet1,
                    // sheet2 and so on.
                    sheetIndex++;
                    rowIndex = 2;
                    // Each new sheet gets its own header styles and fonts, so the workbook's style
                    // count grows with the number of sheets.
                    var cellStyleFname = workbook.CreateCellStyle(); //表头样式
                    cellStyleFname.CloneStyleFrom(cellStyle);
                    cellStyleFname.Alignment = HorizontalAlignment.Center;
                    cellStyleFname.VerticalAlignment = VerticalAlignment.Center;
                    var fontFname = (HSSFFont)workbook.CreateFont();//表头字体
                    fontFname.Color = (short)NPOI.HSSF.Util.HSSFColor.Black.Index;
                    fontFname.FontName = "宋体";
                    // FontHeight is in twentieths of a point. 16 * 25 = 400 gives a 20-point
                    // title, and 289 on the header font gives about 14.45 points.
                    fontFname.FontHeight = 16 * 25;
                    cellStyleFname.SetFont(fontFname);

                    var topStyle = workbook.CreateCellStyle();
                    topStyle.CloneStyleFrom(cellStyleFname);
                    var fontTop = (HSSFFont)workbook.CreateFont();  //表头字体
                    fontTop.Color = (short)NPOI.HSSF.Util.HSSFColor.Black.Index;
                    fontTop.FontName = "宋体";
                    fontTop.FontHeight = 289;
                    topStyle.SetFont(fontTop);

                    // This is set after topStyle was cloned from cellStyleFname, so only the
                    // title-row style carries the red background colour.
                    cellStyleFname.FillBackgroundColor = (short)NPOI.HSSF.Util.HSSFColor.Red.Index;
                    sheet = workbook.CreateSheet("sheet" + sheetIndex);//创建sheet
                    var titleRow = sheet.CreateRow(0);
                    var dataRow = sheet.CreateRow(1);
                    // Every column gets a title-row cell so the merged range covers styled cells.
                    // The header text falls back to FieldName when HeaderTitle is empty.
                    for (int j = 0; j < cols.Length; j++)
                    {
                        var titleCell = titleRow.CreateCell(j, CellType.String);
                        titleCell.SetCellValue("");
                        titleCell.CellStyle = cellStyleFname;
                        var columnHeaderCell = dataRow.CreateCell(j, CellType.String);
                        columnHeaderCell.SetCellValue(string.IsNullOrEmpty(cols[j].HeaderTitle) ? cols[j].FieldName : cols[j].HeaderTitle);
                        columnHeaderCell.CellStyle = topStyle;
                    }
                    //合并单元格
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, cols.Length - 1));
                    //获取当前列的头部第一行
                    var headerCell = sheet.GetRow(0).GetCell(0);
                    // The title goes into cell 0 of row 0, and the merge above spreads it across
                    // all columns. For five columns the merge covers A1 to E1.
                    headerCell.SetCellValue(fileName);
                }
                // With an empty list the loop stops here, right after the header rows of the first
                // sheet.
                if (i >= list.Length)
                    break;

                //填充内容
                var itemRow = sheet.CreateRow(rowIndex);
                for (int j = 0; j < cols.Length; j++)
                {
                    string cellValue = null;
                    // Values are read by reflection and converted to text. Each FieldName
                    // must name a public property on every item; a null value becomes empty text.
                    var propValue = list[i].GetType().GetProperty(cols[j].FieldName).GetValue(list[i], null);
                    // CellType only chooses how the value becomes text. Every column is still
                    // written as a string cell by CreateCell.
                    switch (cols[j].CellType)
                    {
                        // Formula columns are treated as dates. The value must be a DateTime, and
                        // it is formatted with CellFormat unless DateUtil.IsEmpty reports it as
                        // empty, in which case the cell is blank.
                        case CellType.Formula:
                            DateTime dtTime = (DateTime)propValue;
                            if (DateUtil.IsEmpty(dtTime))
                                cellValue = string.Empty;
                            else
                                cellValue = ((DateTime)propValue).ToString(cols[j].CellFormat);
                            break;
                        // The Numeric and default branches produce the same result,
                        // Convert.ToString of the value, so numbers also end up as text.
                        case CellType.Numeric://(数值)
                            cellValue = Convert.ToString(propValue);
                            break;
                        default:
                            cellValue = Convert.ToString(propValue);
                            break;
                    }


                    // Each value in a totalled column must be text that Convert.ToDecimal accepts.
                    // The sum is added onto the TotalValue the column already holds, so values
                    // "12.5" and "7" starting from 0 give 19.5.
                    if (cols[j].NeedTotal)
                    {
                        cols[j].TotalValue += System.Convert.ToDecimal(cellValue);
                        bTotal = true;
                    }
                    CreateCell(itemRow, j, cellValue, cellStyle);
                }

                // startRow is updated only while the first sheet is being filled. With 3 items,
                // rows 2 to 4 hold data and startRow is 5. With 70000 items, startRow stops at
                // 65502 while the totals still include the second sheet's rows.
                rowIndex++;
                if (sheetIndex == 1)
                    startRow = rowIndex;
            }
            // bTotal is set only when some column has NeedTotal and at least one item was written.
            if (bTotal)//添加合计行
            {
                CreateTotalRow(workbook, startRow, cols);
            }
            //处理宽度
            for (int tmp = 0; tmp < sheetIndex; tmp++)
            {
                // sheetIndex equals the number of sheets created, so every sheet is visited.
                // Passing true makes AutoSizeColumn take merged cells into account.
                var tmpSheet = workbook.GetSheetAt(tmp);
                for (int col = 0; col < cols.Length; col++)
                {
                    tmpSheet.AutoSizeColumn(col, true);
                    tmpSheet.AutoSizeColumn(col, true);
                }
            }

            //导出excel
            ExportExcel(fileName, workbook);
        }

        /// <summary>
        /// 生成Excel中的合计行
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="rowCountAtFirstSheet"></param>
        /// <param name="cols"></param>
        private static void CreateTotalRow(IWorkbook workbook, int rowCountAtFirstSheet, ColumnFormat[] cols)
        {
            // Totals always go on the first sheet, even when the data spilled onto later sheets.
            ISheet sheet = workbook.GetSheetAt(0);
            var cellStyle = workbook.CreateCellStyle(); //合计行样式
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.WrapText = false;
            var font = (HSSFFont)workbook.CreateFont();//合计行字体
            font.Color = (short)NPOI.HSSF.Util.HSSFColor.Red.Index;
            font.FontName = "宋体";
            font.FontHeight = 289;
            cellStyle.SetFont(font);
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.WrapText = true;

            // The caller passes the row just below the first sheet's last data row, so the totals
            // sit directly under the data.
            var rowLast = sheet.CreateRow(rowCountAtFirstSheet);
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].NeedTotal)
                {
                    // Totalled columns show TotalValue as text formatted with the current culture.
                    // Other columns get empty bordered cells so the row's borders are complete.
                    CreateCell(rowLast, i, cols[i].TotalValue.ToString(), cellStyle);
                }
                else
                {
                    CreateCell(rowLast, i, "", cellStyle);
                }
            }
        }

        /// <summary>
        /// 创建带边框的单元格样式
        /// </summary>
        /// <param name="workbook"></param>
        /// <returns></returns>
        public static ICellStyle CreateCellStyle(IWorkbook workbook)
        {
            // This is the same thin-bordered, wrapping style that ExportExcel builds internally.
            // It is meant to be passed to CreateSheet and CreateCell.
            var cellStyle = workbook.CreateCellStyle();
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.WrapText = true;
            return cellStyle;
        }

        /// <summary>
        /// 创建指定样式的表格
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="cellStyle"></param>
        /// <param name="reportName"></param>
        /// <param name="headerTitle"></param>
        /// <returns></returns>
        public static ISheet CreateSheet(IWorkbook workbook, ICellStyle cellStyle,string reportName, string[] headerTitle)
        {
            // This reproduces the header block of ExportExcel for a caller-supplied list of
            // titles. reportName is used both as the sheet name and as the merged title text.
            var cellStylFName = workbook.CreateCellStyle(); //表头样式
            cellStylFName.CloneStyleFrom(cellStyle);
            cellStylFName.Alignment = HorizontalAlignment.Center;
            cellStylFName.VerticalAlignment = VerticalAlignment.Center;
            var fontFname = (HSSFFont)workbook.CreateFont();//表头字体
            fontFname.Color = (short)NPOI.HSSF.Util.HSSFColor.Black.Index;
            fontFname.FontName = "宋体";
            fontFname.FontHeight = 16 * 25;
            cellStylFName.SetFont(fontFname);

            var cellStyleTop = workbook.CreateCellStyle();
            cellStyleTop.CloneStyleFrom(cellStylFName);
            var fontTop = (HSSFFont)workbook.CreateFont();  //表头字体
            fontTop.Color = (short)NPOI.HSSF.Util.HSSFColor.Black.Index;
            fontTop.FontName = "宋体";
            fontTop.FontHeight = 289;
            cellStyleTop.SetFont(fontTop);

            // As in ExportExcel, the red background is applied after cloning, so only the
            // title-row style carries it.
            cellStylFName.FillBackgroundColor = (short)NPOI.HSSF.Util.HSSFColor.Red.Index;
            var sheet = workbook.CreateSheet(reportName);//创建sheet
            var titleRow = sheet.CreateRow(0);
            var headerRow = sheet.CreateRow(1);
            for (int i = 0; i < headerTitle.Length; i++)
            {
                var cell = titleRow.CreateCell(i, CellType.String);
                cell.SetCellValue("");
                cell.CellStyle = cellStylFName;
                var columnHeaderCell = headerRow.CreateCell(i, CellType.String);
                columnHeaderCell.SetCellValue(headerTitle[i]);
                columnHeaderCell.CellStyle = cellStyleTop;
            }
            //合并单元格
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headerTitle.Length - 1));
            //获取当前列的头部第一行
            var headerCell = sheet.GetRow(0).GetCell(0);
            headerCell.SetCellValue(reportName);

            // The returned sheet has rows 0 and 1 filled. Callers add data from row 2 onward, for
            // example with CreateCell.
            return sheet;
        }

        /// <summary>
        /// 创建指定样式的单元格
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellIndex"></param>
        /// <param name="value"></param>
        /// <param name="cellStyle"></param>
        /// <returns></returns>
        public static ICell CreateCell(IRow row, int cellIndex, string value, ICellStyle cellStyle)
        {
            // The cell is always created as a string cell, so numbers and dates passed in as text
            // display as text in Excel.
            var cell = row.CreateCell(cellIndex, CellType.String);
            cell.SetCellValue(value);
            cell.CellStyle = cellStyle;
            return cell;
        }

    }

    /// <summary>
    /// 输出Excel时设置每个字段的输出样式
    /// </summary>
    public class ColumnFormat
    {
        private string _fieldName;
        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        private string _headerTitle;
        /// <summary>
        /// 表头显示名称
        /// </summary>
        public string HeaderTitle
        {
            get { return _headerTitle; }
            set { _headerTitle = value; }
        }

        /// <summary>
        /// Formula makes ExportExcel format the value as a DateTime using CellFormat. Any other
        /// value converts the property with Convert.ToString.
        /// </summary>
        private NPOI.SS.UserModel.CellType _cellType;
        /// <summary>
        /// 单元类型
        /// </summary>
        public CellType CellType
        {
            get { return _cellType; }
            set { _cellType = value; }
        }

        /// <summary>
        /// This is a DateTime format string, and it is read only for Formula columns.
        /// </summary>
        private string _cellFormat;
        /// <summary>
        /// 单元格格式
        /// </summary>
        public string CellFormat
        {
            get { return _cellFormat; }
            set { _cellFormat = value; }
        }

        /// <summary>
        /// When true, ExportExcel adds each cell's decimal value to TotalValue and CreateTotalRow
        /// prints the sum.
        /// </summary>
        private bool _needTotal;
        /// <summary>
        /// 是否合计
        /// </summary>
        public bool NeedTotal
        {
            get { return _needTotal; }
            set { _needTotal = value; }
        }
        private string _totalTitle;
        /// <summary>
        /// 合计标题
        /// </summary>
        public string TotalTitle
        {
            get { return _totalTitle; }
            set { _totalTitle = value; }
        }

        /// <summary>
        /// ExportExcel adds to this value and never resets it. An array reused for a second export
        /// starts from the previous sum.
        /// </summary>
        private decimal _totalValue;
        /// <summary>
        /// 合计值
        /// </summary>
        public decimal TotalValue
        {
            get { return _totalValue; }
            set { _totalValue = value; }
        }

        #region 构造函数

        /// <summary>
        /// The parameterless constructor sets the type to String, matching the default used by the
        /// shorter overloads below.
        /// </summary>
        public ColumnFormat()
        {
            CellType = NPOI.SS.UserModel.CellType.String;
        }

        /// <summary>
        /// Each shorter constructor forwards to the next one with defaults: String type, empty
        /// format, no total and an empty total title.
        /// </summary>
        public ColumnFormat(string fieldName, string headerTitle):this(fieldName, headerTitle, NPOI.SS.UserModel.CellType.String)
        {
        }

        public ColumnFormat(string fieldName, string headerTitle,NPOI.SS.UserModel.CellType cellType) 
            : this(fieldName, headerTitle, cellType, string.Empty)
        {
        }

        public ColumnFormat(string fieldName, string headerTitle, NPOI.SS.UserModel.CellType cellType,string cellFormat)
             : this(fieldName, headerTitle, cellType,cellFormat, false)
        {
        }

        public ColumnFormat(string fieldName, string headerTitle, NPOI.SS.UserModel.CellType cellType, string cellFormat,bool needTotal)
            : this(fieldName, headerTitle, cellType, cellFormat, needTotal, string.Empty)
        {
        }

        public ColumnFormat(string fieldName, string headerTitle, NPOI.SS.UserModel.CellType cellType, string cellFormat, bool needTotal,string totalTitle)
        {
            FieldName = fieldName;
            HeaderTitle = headerTitle;
            CellType = cellType;
            CellFormat = cellFormat;
            NeedTotal = needTotal;
            TotalTitle = totalTitle;
        }
        #endregion
    }
}
