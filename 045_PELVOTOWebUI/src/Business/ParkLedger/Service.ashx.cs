/*
 * Imports a vehicle ledger from an uploaded Excel workbook into the Park_LedgerLaster table.
 * GetImport opens the workbook with NPOI as .xlsx or .xls and checks the first row's fourteen
 * headers. Each later row becomes a ParkLedgerInfo: GetValueType reads the cells,
 * FormatDischargeStage codes the emission stage, and three Sys_TypeList lists turn colour, fuel
 * and vehicle-type names into codes. ImportInfo then runs one transaction that deletes stored rows
 * with the same plates and inserts the new ones in a single statement. The caller gets a
 * JsonResult whose Result holds either a message or the imported rows encoded as JSON.
 */
using MELTERIA.Entity;
using PELVOTO.Entity;
using PELVOTO.WebUI.Business.ParkDiscount;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkLedger {
    /// <summary>
    /// 台账服务
    /// </summary>
    public class Service : DefaultHandler {

        #region 导入
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="filepath">路径</param>
        /// <returns></returns>
        public ActionResult GetImport(string filepath) {
            // Filled only after ImportInfo reports inserted rows, so the returned data never
            // includes rows that were parsed but not stored.
            var reslist = new List<ParkLedgerInfo>();
            var result = new Result();

            // Collects every parsed row; nothing reaches the database until the whole sheet has
            // been read.
            var reslut_T = new List<ParkLedgerInfo>();
            // Declared outside the try so the catch can log the index of the row being read when
            // the failure happened.
            int temprownums = 0;
            try {
                string path = filepath;
                // A blank path returns at once with only a message, leaving IsSuccess at its
                // default.
                if (string.IsNullOrWhiteSpace(path)) {
                    result.Msg = "上传文件不能为空";
                    return new JsonResult { Data = result };
                }
                // Each lookup list is fetched once before the loop, and every row's names are
                // matched against these same lists.
                var platetype = MELTERIA.BLL.Sys_TypeList.Instance().GetListBySysType("LedgerPlateColor");// 获取车辆颜色
                var fuelType = MELTERIA.BLL.Sys_TypeList.Instance().GetListBySysType("LedgerFuelType");// 获取燃料类型
                var carType = MELTERIA.BLL.Sys_TypeList.Instance().GetListBySysType("LedgerCarType");// 获取车辆类型

                IWorkbook xssfworkbook = null;
                // Maps the virtual upload path to a physical file path on the server.
                string localFilePath = HttpContext.Current.Server.MapPath(path);
                var fileStream = File.OpenRead(localFilePath);
                // ".xlsx" must be tested before ".xls", because ".xls" is also found inside
                // "a.xlsx"; a position greater than 0 means the name does not begin with the
                // extension.
                if (path.IndexOf(".xlsx") > 0) {
                    xssfworkbook = new XSSFWorkbook(fileStream);
                } else if (path.IndexOf(".xls") > 0) {
                    xssfworkbook = new HSSFWorkbook(fileStream);
                }
                fileStream.Close();

                IRow rw;
                var sheet = xssfworkbook.GetSheetAt(0);
                // LastRowNum is the zero-based index of the last row, so the loop uses <= to reach
                // it.
                for (int rownums = 0; rownums <= sheet.LastRowNum; rownums++) {
                    temprownums = rownums;
                    rw = sheet.GetRow(rownums);
                    // Row 0 is only the header check; data starts at row 1.
                    if (rownums == 0) {
                        try {
                            // Every header must match exactly, except column 9, where any text
                            // beginning with 运输量 is accepted. A mismatch, or a missing header cell
                            // that throws, sets the message and leaves the loop with no rows
                            // collected, so nothing is imported.
                            if (!rw.GetCell(0).ToString().Equals("车牌号") ||
                                !rw.GetCell(1).ToString().Equals("环保登记编号或内部管理号牌") ||
                                !rw.GetCell(2).ToString().Equals("注册日期") ||
                                !rw.GetCell(3).ToString().Equals("车辆识别代码") ||
                                !rw.GetCell(4).ToString().Equals("发动机号码") ||
                                !rw.GetCell(5).ToString().Equals("排放阶段") ||
                                !rw.GetCell(6).ToString().Equals("随车清单") ||
                                !rw.GetCell(7).ToString().Equals("行驶证") ||
                                !rw.GetCell(8).ToString().Equals("运输货物名称") ||
                                !rw.GetCell(9).ToString().StartsWith("运输量") ||
                                !rw.GetCell(10).ToString().Equals("车队名称") ||
                                !rw.GetCell(11).ToString().Equals("车牌颜色") ||
                                !rw.GetCell(12).ToString().Equals("燃料类型") ||
                                !rw.GetCell(13).ToString().Equals("车辆类型")
                            ) {
                                result.Msg = "导入文件不合要求,请检查导入文件";
                                break;
                            }
                        } catch {
                            result.Msg = "导入文件不合要求,请检查导入文件";
                            break;
                        }
                    } else {
                        // Rows that do not exist in the sheet come back as null; they are logged
                        // and skipped instead of failing the import.
                        if (rw != null) {
                            var ledger = new ParkLedgerInfo();
                            // GetValueType returns null for a missing cell, so ToString throws
                            // here and the outer catch ends the read.
                            ledger.LicensePlate = GetValueType(rw.GetCell(0)).ToString(); //车牌号
                            ledger.EnvironmentalCode = GetValueType(rw.GetCell(1)).ToString(); //环保登记编号或内部管理号牌
                            // Convert.ToDateTime keeps a DateTime from a date-formatted cell,
                            // parses text, and turns null into DateTime.MinValue.
                            ledger.RegisterDate = Convert.ToDateTime(GetValueType(rw.GetCell(2))); //注册日期
                            ledger.VIN = GetValueType(rw.GetCell(3)).ToString(); //车辆识别代码
                            ledger.EngineNO = rw.GetCell(4).ToString(); //发动机号码
                            // For example, "国 5" becomes "5" and "电动" becomes "D".
                            ledger.DischargeStage = FormatDischargeStage(GetValueType(rw.GetCell(5)).ToString()); //排放阶段
                            ledger.AccompanyList = GetValueType(rw.GetCell(6)).ToString();  //随车清单
                            ledger.DrivingLicense = GetValueType(rw.GetCell(7)).ToString(); //行驶证
                            ledger.ShipmentName = GetValueType(rw.GetCell(8)).ToString(); //运输货物名称
                            // FreightVolume is set only when the cell exists and is not blank;
                            // otherwise it stays at 0.
                            if (rw.GetCell(9) != null && !String.IsNullOrEmpty(GetValueType(rw.GetCell(9)).ToString())) ledger.FreightVolume = Convert.ToDecimal(GetValueType(rw.GetCell(9)).ToString()); //运输量
                            ledger.MotorcadeName = GetValueType(rw.GetCell(10)).ToString(); //车队名称
                            // An empty plate aborts the whole import before ImportInfo runs, so
                            // rows read earlier are not stored either.
                            if (string.IsNullOrEmpty(ledger.LicensePlate)) {
                                result.Msg = "导入失败，车牌为空!";
                                result.IsSuccess = false;
                                result.Data = null;
                                return new JsonResult() { Data = result };
                            }
                            //车牌颜色
                            if (rw.GetCell(11) != null) {
                                var tempStr = GetValueType(rw.GetCell(11)).ToString();
                                if (!string.IsNullOrEmpty(tempStr)) {
                                    var desc = platetype.FirstOrDefault(a => a.ItemName == tempStr);
                                    if (desc != null) {
                                        ledger.PlateColor = desc.ItemID;
                                        ledger.PlateColorName = tempStr;
                                    }
                                }
                            }
                            //燃料类型
                            if (rw.GetCell(12) != null) {
                                var tempStr = GetValueType(rw.GetCell(12)).ToString();
                                if (!string.IsNullOrEmpty(tempStr)) {
                                    var desc = fuelType.FirstOrDefault(a => a.ItemName == tempStr);
                                    if (desc != null) {
                                        ledger.FuelType = desc.ItemValue;
                                        ledger.FuelTypeName = tempStr;
                                    }
                                }
                            }

                            //车辆类型
                            if (rw.GetCell(13) != null) {
                                var tempStr = GetValueType(rw.GetCell(13)).ToString();
                                if (!string.IsNullOrEmpty(tempStr)) {
                                    var desc = carType.FirstOrDefault(a => a.ItemName == tempStr);
                                    if (desc != null) {
                                        ledger.CarType = desc.ItemValue;
                                        ledger.CarTypeName = tempStr;
                                    }
                                }
                            }
                            reslut_T.Add(ledger);
                        } else {
                            Common.Log.Warn(string.Format("台账信息[{0}]为空行", temprownums));
                        }
                    }
                }
                xssfworkbook.CloneSheet(0);
                xssfworkbook.Close();
            } catch (Exception ex) {
                // The log message carries the row index, so a maintainer can find the row that
                // failed.
                Common.Log.Error(string.Format("导入台账信息[{0}]:", temprownums), ex);
                result.Msg = "导入失败，请检查导入文件！\r\n";
            }
            // With no rows collected (header error, exception before the first row, or an empty
            // sheet), the message set earlier is returned unchanged.
            if (reslut_T.Count > 0) {
                // Returns the statement's affected-row count, so 0 means nothing was inserted.
                int i = ImportInfo(reslut_T);//导入台账成功返回插入的数量
                if (i > 0) {
                    reslist.AddRange(reslut_T);
                    result.IsSuccess = true;
                    result.Data = JSON.Encode(reslist);
                } else {
                    result.Msg = "导入失败,请检查导入文件!";
                    result.IsSuccess = false;
                    result.Data = null;
                    return new JsonResult() { Data = result };
                }
            }
            return new JsonResult() { Data = result };
        }
        #endregion

        #region 私有

        /// <summary>
        /// 导入台账信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private int ImportInfo(List<ParkLedgerInfo> list) {

            // Deleting and inserting share one transaction, so they are committed together after
            // the insert.
            Service.BeginTransaction(); //开启事务

            //根据车牌删除存在的台账信息
            var carnos = (from p in list select "'" + EscapeSql(p.LicensePlate) + "'").ToList();
            // Builds a list of quoted plates for IN, e.g. 'A1','B2'.
            string carnoStr = string.Join(",", carnos);
            //查询用户是否存在
            string checksqlstr = string.Format("select LicensePlate from Park_LedgerLaster where LicensePlate in ({0}) ", carnoStr);
            // Each result is read dynamically through its LicensePlate member; only plates already
            // stored come back.
            List<object> objlist = Service.Query(checksqlstr).ToList();
            List<string> chklist = new List<string>();
            foreach (dynamic item in objlist) {
                chklist.Add(item.LicensePlate);
            }
            //删除用户
            if (chklist.Count > 0) {
                chklist = (from p in chklist select "'" + EscapeSql(p) + "'").ToList();
                carnoStr = string.Join(",", chklist);
                // Removing the stored rows first makes a re-imported plate replace its old ledger
                // entry instead of adding a second one.
                string delsqlstr = string.Format("delete from Park_LedgerLaster where LicensePlate in ({0}) ", carnoStr);
                Service.Excute(delsqlstr);
            }

            var valuelist = new List<string>();
            foreach (var item in list) {
                // Every row in one import gets its own DateTime.Now, written as yyyy-MM-dd
                // HH:mm:ss.
                item.CDateTime = DateTime.Now;
                // FreightVolume ({9}) and PlateColor ({12}) are numbers and stay unquoted; every
                // other value sits inside single quotes, which is why the text fields pass through
                // EscapeSql.
                string valstr = string.Format("('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}',{9},'{10}', '{11}',{12},'{13}', '{14}')",
                    EscapeSql(item.LicensePlate), EscapeSql(item.EnvironmentalCode), item.RegisterDate, EscapeSql(item.VIN),
                    EscapeSql(item.EngineNO), EscapeSql(item.DischargeStage), EscapeSql(item.AccompanyList), EscapeSql(item.DrivingLicense),
                    EscapeSql(item.ShipmentName), item.FreightVolume, EscapeSql(item.MotorcadeName), item.CDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    item.PlateColor, EscapeSql(item.FuelType), EscapeSql(item.CarType));
                valuelist.Add(valstr);
            }
            valuelist = (from p in valuelist select p).ToList();
            var infostr = string.Join(",", valuelist);
            // The tuples are joined into one VALUES table constructor, e.g. "(...),(...)" for two
            // rows, and read through the alias t, so all rows go in with a single INSERT ...
            // SELECT.
            string sqlstr = string.Format(@"insert into Park_LedgerLaster ([LicensePlate]
                   ,[EnvironmentalCode]
                   ,[RegisterDate]
                   ,[VIN]
                   ,[EngineNO]
                   ,[DischargeStage]
                   ,[AccompanyList]
                   ,[DrivingLicense]
                   ,[ShipmentName]
                   ,[FreightVolume]
                   ,[MotorcadeName]
                   ,[CDateTime],PlateColor,FuelType,CarType) 
select t.[LicensePlate]
                   ,t.[EnvironmentalCode]
                   ,t.[RegisterDate]
                   ,t.[VIN]
                   ,t.[EngineNO]
                   ,t.[DischargeStage]
                   ,t.[AccompanyList]
                   ,t.[DrivingLicense]
                   ,t.[ShipmentName]
                   ,t.[FreightVolume]
                   ,t.[MotorcadeName]
                   ,t.[CDateTime],PlateColor,FuelType,CarType from (values {0}) 
as t([LicensePlate]
    ,[EnvironmentalCode]
    ,[RegisterDate]
    ,[VIN]
    ,[EngineNO]
    ,[DischargeStage]
    ,[AccompanyList]
    ,[DrivingLicense]
    ,[ShipmentName]
    ,[FreightVolume]
    ,[MotorcadeName]
    ,[CDateTime],PlateColor,FuelType,CarType)", infostr);
            // Excute returns the affected-row count, which GetImport uses to decide success.
            var res = Service.Excute(sqlstr);
            Service.Commit();//提交事务
            return res;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value) {
            // Doubles each quote so the value stays inside a SQL literal, e.g. O'Neil becomes
            // O''Neil; null stays null and string.Format prints it as empty, giving ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取Excel里的单元格值
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private static object GetValueType(ICell cell) {
            // Null tells callers the cell is absent, unlike a blank cell, which yields an empty
            // string.
            if (cell == null)
                return null;
            switch (cell.CellType) {
                case CellType.Blank: //BLANK:
                    return "";
                case CellType.Boolean: //BOOLEAN:
                    return cell.BooleanCellValue;
                case CellType.Numeric: //NUMERIC:
                    // A non-zero data format is tried as a date, since 0 is Excel's General
                    // format; if reading a date throws, the plain number is returned.
                    short cellStyle = cell.CellStyle.DataFormat;
                    if (cellStyle != 0) {
                        try {
                            return cell.DateCellValue;
                        } catch { }
                    }
                    return cell.NumericCellValue;
                case CellType.String: //STRING:
                    // Text is trimmed, so padded names still match the lookup lists and the
                    // header-free rows.
                    return cell.StringCellValue.Trim();
                case CellType.Error: //ERROR:
                    return cell.ErrorCellValue;
                case CellType.Formula: //FORMULA:                    
                // Formula cells are not evaluated; the formula text with a leading "=" is returned
                // instead.
                default:
                    return "=" + cell.CellFormula;
            }
        }

        /// <summary>
        /// 排放阶段格式化成程序所需的字母
        /// </summary>
        /// <returns></returns>
        private static string FormatDischargeStage(string dischargeStage) {
            if (string.IsNullOrEmpty(dischargeStage)) return "";
            var dischargeStageNew = dischargeStage.Trim();
            // Inner spaces are removed too, so "国 3" and "国3" both map to "3".
            switch (dischargeStageNew.Replace(" ", "")) {
                case "国0":
                    return "0";
                case "国1":
                    return "1";
                case "国2":
                    return "2";
                case "国3":
                    return "3";
                case "国4":
                    return "4";
                case "国5":
                    return "5";
                case "国6":
                    return "6";
                case "电动":
                    return "D";
                case "无排放阶段":
                    return "X";
            }
            // Any stage not listed, such as "国七", is stored as "5".
            return "5";
        }



        #endregion

    }

    /// <summary>
    /// 台账对象
    /// </summary>
    public class ParkLedgerInfo {
        /// <summary>
        /// 车牌号
        /// </summary>
        public string LicensePlate { set; get; }
        /// <summary>
        /// 环保登记编号或内部管理号牌
        /// </summary>
        public string EnvironmentalCode { set; get; }
        /// <summary>
        /// 注册日期
        /// </summary>
        public DateTime RegisterDate { set; get; }
        /// <summary>
        /// 车辆识别代码
        /// </summary>
        public string VIN { set; get; }
        /// <summary>
        /// 发动机号码
        /// </summary>
        public string EngineNO { set; get; }
        /// <summary>
        /// 排放阶段
        /// </summary>
        public string DischargeStage { set; get; }
        /// <summary>
        /// 排放阶段
        /// </summary>
        public string DischargeStageName { set; get; }
        /// <summary>
        /// 随车清单
        /// </summary>
        public string AccompanyList { set; get; }
        /// <summary>
        /// 行驶证
        /// </summary>
        public string DrivingLicense { set; get; }
        /// <summary>
        /// 运输货物名称
        /// </summary>
        public string ShipmentName { set; get; }
        /// <summary>
        /// 运输量
        /// </summary>
        public decimal FreightVolume { set; get; }
        /// <summary>
        /// 车队名称
        /// </summary>
        public string MotorcadeName { set; get; }
        /// <summary>
        /// 登记时间
        /// </summary>
        public DateTime CDateTime { set; get; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public int PlateColor { set; get; }

        /// <summary>
        /// 车牌颜色名称
        /// </summary>
        public string PlateColorName { set; get; }

        /// <summary>
        /// 燃料类型
        /// </summary>
        public string FuelType { set; get; }

        /// <summary>
        /// 燃料类型名称
        /// </summary>
        public string FuelTypeName { set; get; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public string CarType { set; get; }

        /// <summary>
        /// 车辆类型名称
        /// </summary>
        public string CarTypeName { set; get; }

        /// <summary>
        /// These defaults stay in place whenever an imported colour, fuel or vehicle-type name is
        /// blank or not found.
        /// </summary>
        public ParkLedgerInfo() {
            PlateColor = 0;
            FuelType = "A";
            CarType = "X99";

            PlateColorName = "蓝";
            FuelTypeName = "汽油";
            CarTypeName = "其它";
        }
    }
}
