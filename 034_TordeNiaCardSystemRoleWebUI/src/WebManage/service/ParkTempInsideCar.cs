/*
 * Answers AJAX calls for a parking page: the request's "method" value picks a public handler on
 * the page, and that handler reads request fields, calls the BLL singletons and writes JSON or
 * plain text back. GetImport reads the first sheet of an uploaded workbook with NPOI, checks the
 * header and the rows, then inserts or updates temporary inside cars keyed by plate.
 * GetImportPlateExcel reads an eight-column sheet and creates a Pub_HR_User for each row whose
 * mobile number is not yet on file. GetImportData reads a sheet through OLE DB using column names
 * chosen by the client. SaveImportData then stores the posted rows, and the remaining handlers
 * search, save, delete and look up HR users and their photos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using NPOI.SS.UserModel;
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    // excel数据
    public class ParkExcelData
    {
        /// <summary>
        /// Name of the sheet that GetExcelData read, as reported by the OLE DB schema table (for
        /// example a "$"-suffixed sheet name).
        /// </summary>
        public string TableName = "";
        /// <summary>
        /// One entry per column of the filled table, in column order, so a client can offer the
        /// header names for mapping even when the rows themselves are dropped.
        /// </summary>
        public IList<ParkExcelDataColumns> ColumnsName = new List<ParkExcelDataColumns>();
        /// <summary>
        /// Filled by GetExcelData into a table named "Data"; it is replaced by an empty DataSet
        /// when the caller asks for column names only.
        /// </summary>
        public DataSet Data = new DataSet();
    }
    // excel 列
    public class ParkExcelDataColumns
    {
        /// <summary>
        /// Header text of one sheet column, taken from the DataTable column name.
        /// </summary>
        public string Name = "";
    }
    // 临时进场车辆操作结果
    public class TempCarResult
    {
        /// <summary>
        /// Stays false unless GetImport stores at least one row.
        /// </summary>
        public bool IsSuccess = false;
        /// <summary>
        /// Holds the first validation stop message, an exception message or a generic "no matching
        /// records" text; it can be set even when IsSuccess is true, for example when reading
        /// stopped part way through.
        /// </summary>
        public string Msg = "";
        /// <summary>
        /// JSON text of the rows that were stored, filled by GetImport when at least one row
        /// succeeded.
        /// </summary>
        public string Data = "";
    }
    //月卡车导入Excel列定义
    public class ImportParkTempInsideCarExcelColumns
    {

        /// <summary>
        /// Holds the eight cells of one row from the monthly-card import sheet as raw strings, in
        /// the column order that GetImportPlateExcel checks in the header; dates and gender are
        /// converted later, when a user record is built.
        /// </summary>
        public ImportParkTempInsideCarExcelColumns()
        {
        }
        /// <summary>
        /// 车牌
        /// </summary>
        public string LicensePlateNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string FstName { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Gender { get; set; }
        /// <summary>
        /// 出生日期
        /// </summary>
        public string Birthday { get; set; }
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdentityNo { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 月卡启用日期
        /// </summary>
        public string StartDateTime { get; set; }
        /// <summary>
        /// 月卡截止日期
        /// </summary>
        public string ExpiryDate { get; set; }
    }

    // 临时进场车辆Excel列定义
    public class ImportTempInsideCarExcelColumns
    {
        /// <summary>
        /// Holds one trimmed row of the temporary-car import sheet: plate, owner name, mobile and
        /// an optional comment taken from the fourth column.
        /// </summary>
        public ImportTempInsideCarExcelColumns()
        {
        }
        // 车牌
        public string Plate { get; set; }
        // 姓名
        public string Name { get; set; }
        // 手机号
        public string Mobile { get; set; }
        // 说明
        public string Comment { get; set; }
    }
    /// <summary>
    /// Page whose public parameterless methods act as endpoints; each handler reads its own inputs
    /// from Request and writes its own response.
    /// </summary>
    public class ParkTempInsideCar : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Type.GetMethod(string) only finds public methods, so the private helpers below can't
            // be reached this way; a name that matches no public method leads to the exception
            // below.
            string mthod = Request["method"];
            Type t = GetType();
            var mi = t.GetMethod(mthod);
            if (mi == null) throw new Exception("method is null");

            try
            {
                // Invoked with no arguments, so every endpoint must take no parameters and read
                // its inputs from Request.
                mi.Invoke(this, null);
            }
            catch (Exception ex)
            {
            }
            finally
            {

            }
        }
        //获取月卡车导入文件中的所有数据
        public void GetImportPlateExcel()
        {
            // IsSuccess is never set here; the client tells success from failure by whether Msg is
            // empty.
            var result = new TempCarResult();
            List<ImportParkTempInsideCarExcelColumns> exceldatalistTemp = new List<ImportParkTempInsideCarExcelColumns>();
            try
            {
                // The path is relative to the site and is resolved with Server.MapPath before the
                // file is opened.
                string filepath = Request["filepath"].ToString();
                IWorkbook wk = null;
                FileStream fs = new FileStream(Server.MapPath(filepath), FileMode.Open, FileAccess.Read);
                // ".xlsx" is tested first because ".xls" is a prefix of it; "a.xlsx" would also
                // match the ".xls" test. For any other extension wk stays null, GetSheetAt throws,
                // and the outer catch puts the exception text in Msg.
                if (filepath.IndexOf(".xlsx") > 0)
                {
                    wk = new XSSFWorkbook(fs);
                }
                else if (filepath.IndexOf(".xls") > 0)
                {
                    wk = new HSSFWorkbook(fs);
                }
                ISheet sheet = wk.GetSheetAt(0);
                IRow row;
                // LastRowNum is the zero-based index of the last row, hence "<=". Row 0 must be
                // the header; a bad header stops the loop before any data row is read.
                for (int index = 0; index <= sheet.LastRowNum; index++)
                {
                    row = sheet.GetRow(index);
                    if (index == 0)
                    {
                        try
                        {
                            // All eight header cells must match, in this exact order; both sides
                            // go through T so that translated header text still matches. A missing
                            // header cell throws, and the catch below reports it the same way.
                            if (!(T(row.GetCell(0).ToString()).Equals(T("车牌")) && T(row.GetCell(1).ToString()).Equals(T("姓名")) && T(row.GetCell(2).ToString()).Equals(T("性别")) && T(row.GetCell(3).ToString()).Equals(T("出生日期")) && T(row.GetCell(4).ToString()).Equals(T("身份证")) && T(row.GetCell(5).ToString()).Equals(T("手机号")) && T(row.GetCell(6).ToString()).Equals(T("月卡启用日期")) && T(row.GetCell(7).ToString()).Equals(T("月卡截止日期"))))
                            {
                                result.Msg = "导入文件不合要求,请检查导入文件";
                                break;
                            }
                        }
                        catch
                        {
                            result.Msg = "导入文件不合要求,请检查导入文件";
                            break;
                        }
                    }
                    else
                    {
                        // Rows that NPOI returns as null are skipped. Any other row must have all
                        // eight cells present, otherwise ToString on a null cell throws and the
                        // outer catch ends the read.
                        if (row != null)
                        {
                            ImportParkTempInsideCarExcelColumns carExcelColumns = new ImportParkTempInsideCarExcelColumns();
                            carExcelColumns.LicensePlateNo = row.GetCell(0).ToString();
                            carExcelColumns.FstName = row.GetCell(1).ToString();
                            carExcelColumns.Gender = row.GetCell(2).ToString();
                            carExcelColumns.Birthday = row.GetCell(3).ToString();
                            carExcelColumns.IdentityNo = row.GetCell(4).ToString();
                            carExcelColumns.Mobile = row.GetCell(5).ToString();
                            carExcelColumns.StartDateTime = row.GetCell(6).ToString();
                            carExcelColumns.ExpiryDate = row.GetCell(7).ToString();
                            // Plate, name, mobile and both card dates are required; gender,
                            // birthday and ID number may be blank. The first row that fails stops
                            // the whole loop, but rows already collected are still processed
                            // below. Example: rows 1 and 3 are complete and row 2 has no mobile,
                            // so row 1 is kept, Msg names the mobile field, and row 3 is never
                            // read.
                            if (string.IsNullOrWhiteSpace(carExcelColumns.LicensePlateNo))
                            {
                                result.Msg = "车牌为必填项,请检查导入文件";
                                break;
                            }
                            else if (string.IsNullOrWhiteSpace(carExcelColumns.FstName))
                            {
                                result.Msg = "姓名为必填项,请检查导入文件";
                                break;
                            }
                            else if (string.IsNullOrWhiteSpace(carExcelColumns.Mobile))
                            {
                                result.Msg = "手机号为必填项,请检查导入文件";
                                break;
                            }
                            else if (string.IsNullOrWhiteSpace(carExcelColumns.StartDateTime))
                            {
                                result.Msg = "月卡启用日期为必填项,请检查导入文件";
                                break;
                            }
                            else if (string.IsNullOrWhiteSpace(carExcelColumns.ExpiryDate))
                            {
                                result.Msg = "月卡截止日期为必填项,请检查导入文件";
                                break;
                            }
                            exceldatalistTemp.Add(carExcelColumns);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            // Runs even after a validation stop or an exception, for whatever rows were collected
            // up to that point.
            foreach (var item in exceldatalistTemp)
            {
                int carsCount = 0;
                // Looks up one user by mobile number, with single quotes doubled for the SQL
                // literal. A match is counted through carsCount and no new user is created for it.
                IList<TordeNia.CardSystem.Role.Entity.Pub_HR_User> carinfo = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(1, 1, string.Format("where mobile='{0}'", item.Mobile.Replace("'", "''")), "", ref carsCount);
                TordeNia.CardSystem.Role.Entity.Pub_HR_User pub_hr_user = new TordeNia.CardSystem.Role.Entity.Pub_HR_User();
                if (carsCount > 0)
                {
                    pub_hr_user = carinfo[0];
                }
                else
                {
                    try
                    {
                        try
                        {
                            // A birthday that can't be parsed leaves the entity's default value
                            // and does not block the insert.
                            pub_hr_user.Birthday = Convert.ToDateTime(item.Birthday);
                        }
                        catch
                        {

                        }
                        pub_hr_user.FstName = item.FstName;
                        // Gender 1 is stored only when the cell equals the translated text for
                        // male; any other value, blank included, stores 2.
                        pub_hr_user.Gender = 2;
                        if (item.Gender == T("男"))
                        {
                            pub_hr_user.Gender = 1;
                        }
                        pub_hr_user.IdentityNo = item.IdentityNo;
                        pub_hr_user.Mobile = item.Mobile;
                        // Each new user gets the next generated number. Because AutoUserNo reads
                        // the latest matching record, the Add at the end of each pass is what lets
                        // the next row get a different number.
                        pub_hr_user.UserNo = AutoUserNo();
                        pub_hr_user.CDateTime = DateTime.Now;
                        pub_hr_user.COperID = pageMember.OperID;
                        pub_hr_user.LMDateTime = pub_hr_user.CDateTime;
                        pub_hr_user.COperID = pageMember.OperID;
                        pub_hr_user.OperDateTime = pub_hr_user.CDateTime;
                        // A failed insert is ignored for this row, and the loop moves on to the
                        // next collected row.
                        pub_hr_user.AutoID = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().Add(pub_hr_user);
                    }
                    catch
                    {

                    }
                }
            }
            WJSON(result);
        }
        //
        public void SaveImportData()
        {
            try
            {
                string data = Request["data"];
                // Expects a JSON array of objects; each object is passed whole to the
                // Park_TempInsideCar constructor.
                ArrayList list = (ArrayList)Function.Utils.JSON.Decode(data);
                bool bol = false;
                foreach (Hashtable hashtable in list)
                {
                    TordeNia.CardSystem.Role.Entity.Park_TempInsideCar carTemp = new TordeNia.CardSystem.Role.Entity.Park_TempInsideCar(hashtable);
                    // Rows missing plate, name or mobile are skipped without a message.
                    if (string.IsNullOrWhiteSpace(carTemp.Plate) || string.IsNullOrWhiteSpace(carTemp.Name) || string.IsNullOrWhiteSpace(carTemp.Mobile))
                    {
                        continue;
                    }
                    // 已存在记录，则先不管
                    if (TordeNia.CardSystem.Role.BLL.Park_TempInsideCar.Instance().Exists(carTemp.Plate))
                    {
                        continue;
                    }
                    else
                    {
                        // 写入临时车辆表
                        TordeNia.CardSystem.Role.BLL.Park_TempInsideCar.Instance().Add(carTemp);
                        // Set on the first successful Add, so "success" means at least one row was
                        // inserted, not that every row was.
                        bol = true;
                    }
                }
                if (bol)
                {
                    Response.Write("success");
                }
                else
                {
                    // Written when every row was skipped, either for missing fields or because its
                    // plate already exists.
                    Response.Write("未找到可以导入的数据");
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// 获取导入的数据
        /// </summary>
        public void GetImportData()
        {

            string data = Request["data"];
            // Each element names an uploaded file ("Photo") and the sheet column headers to read
            // for plate, name, mobile and comment, so the client chooses the column mapping.
            ArrayList list = (ArrayList)Function.Utils.JSON.Decode(data);
            foreach (Hashtable hashtable in list)
            {
                string photo = hashtable["Photo"].ToString();
                string plate = hashtable["Plate"].ToString();
                string name = hashtable["Name"].ToString();
                string mobile = hashtable["Mobile"].ToString();
                string comment = hashtable["Comment"].ToString();
                // 获取数据
                ParkExcelData excelData = GetExcelData(photo, true);

                // 循环读取数据
                IList<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar> carList = new List<TordeNia.CardSystem.Role.Entity.Park_TempInsideCar>();
                if (excelData.Data.Tables != null && excelData.Data.Tables.Count > 0)
                {
                    int rowCount = excelData.Data.Tables[0].Rows.Count;
                    for (int i = 0; i < rowCount; i++)
                    {
                        TordeNia.CardSystem.Role.Entity.Park_TempInsideCar carTemp = new TordeNia.CardSystem.Role.Entity.Park_TempInsideCar();
                        try
                        {
                            // Cells are read by header name; a name that isn't a column throws,
                            // the exception text is written to the response, and the partly filled
                            // car is still added to the list.
                            carTemp.Plate = excelData.Data.Tables[0].Rows[i][plate].ToString();
                            carTemp.Name = excelData.Data.Tables[0].Rows[i][name].ToString();
                            carTemp.Mobile = excelData.Data.Tables[0].Rows[i][mobile].ToString();
                            carTemp.Comment = excelData.Data.Tables[0].Rows[i][comment].ToString();
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex);
                        }
                        carList.Add(carTemp);
                    }
                }
                // 返回JSON数据
                WJSON(carList);
            }

        }

        // 获取excel数据
        private ParkExcelData GetExcelData(string filepath, bool isgetdata)
        {
            filepath = Server.MapPath(filepath);
            // The Jet provider with "Excel 8.0" reads the older binary workbook format. No HDR
            // setting is given, so the provider's default applies, which treats the first row as
            // column names.
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ";Extended Properties=Excel 8.0;";
            OleDbConnection conn = new OleDbConnection(strConn);
            conn.Open();
            DataTable sheetNames = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            // Column 2 of the Tables schema rowset is TABLE_NAME; the first row's value is used as
            // the sheet to query.
            string tableName = sheetNames.Rows[0][2].ToString();

            ParkExcelData data = new ParkExcelData { TableName = tableName };

            // 查询数据
            OleDbDataAdapter myCommand = null;
            string strExcel = string.Format("select * from [{0}]", tableName);
            myCommand = new OleDbDataAdapter(strExcel, strConn);
            // The table is named "Data", and Tables[0] below refers to it because the DataSet
            // starts empty.
            myCommand.Fill(data.Data, "Data");
            if (data.Data != null)
            {
                int cloumnCount = data.Data.Tables[0].Columns.Count;
                for (int i = 0; i < cloumnCount; i++)
                {
                    data.ColumnsName.Add(new ParkExcelDataColumns()
                    {
                        Name = data.Data.Tables[0].Columns[i].ColumnName
                    });
                }
            }
            // 如果不需要读取数据，则尽量缩小返回值
            if (!isgetdata)
            {
                // Header names were already copied into ColumnsName, so dropping the rows keeps
                // them while making the returned object smaller.
                data.Data = new DataSet();
            }
            conn.Close();
            return data;

        }

        // 从Excel中批量读取车辆
        public void GetImport()
        {
            // Rows that were actually inserted or updated; their JSON becomes result.Data.
            List<ImportTempInsideCarExcelColumns> successTemp = new List<ImportTempInsideCarExcelColumns>();
            TempCarResult result = new TempCarResult();

            List<ImportTempInsideCarExcelColumns> exceldatalistTemp = new List<ImportTempInsideCarExcelColumns>();

            try
            {
                string filepath = Request["filepath"].ToString();
                // An empty path answers at once with a message and skips both the read and the
                // store steps.
                if (string.IsNullOrWhiteSpace(filepath))
                {
                    result.Msg = T("上传文件不能为空");
                    WJSON(result);
                    return;
                }
                IWorkbook wk = null;
                FileStream fs = new FileStream(Server.MapPath(filepath), FileMode.Open, FileAccess.Read);
                if (filepath.IndexOf(".xlsx") > 0)
                {
                    wk = new XSSFWorkbook(fs);
                }
                else if (filepath.IndexOf(".xls") > 0)
                {
                    wk = new HSSFWorkbook(fs);
                }
                ISheet sheet = wk.GetSheetAt(0);
                IRow row;
                for (int index = 0; index <= sheet.LastRowNum; index++)
                {
                    row = sheet.GetRow(index);
                    if (index == 0)
                    {
                        try
                        {
                            // Only the first three header cells are checked; a fourth comment
                            // column is optional. Any mismatch, or a missing cell that throws,
                            // stops the read before any data row is taken.
                            if (!T(row.GetCell(0).ToString()).Equals(T("车牌")) || !T(row.GetCell(1).ToString()).Equals(T("车主姓名")) || !T(row.GetCell(2).ToString()).Equals(T("车主手机号")))
                            {
                                result.Msg = T("导入文件不合要求,请检查导入文件");
                                break;
                            }
                        }
                        catch
                        {
                            result.Msg = T("导入文件不合要求,请检查导入文件");
                            break;
                        }
                    }
                    else
                    {
                        if (row != null)
                        {
                            // 跳过空行
                            if (IsRowEmpty(row))
                            {
                                continue;
                            }
                            ImportTempInsideCarExcelColumns tempcarExcel = new ImportTempInsideCarExcelColumns();
                            tempcarExcel.Plate = row.GetCell(0).ToString().Trim();
                            tempcarExcel.Name = row.GetCell(1).ToString().Trim();
                            tempcarExcel.Mobile = row.GetCell(2).ToString().Trim();
                            // Convert.ToString returns an empty string for a null cell, so a
                            // missing comment cell is allowed here, while the first three cells
                            // must exist.
                            tempcarExcel.Comment = Convert.ToString(row.GetCell(3)).Trim();
                            // 车牌必填项
                            if (string.IsNullOrWhiteSpace(tempcarExcel.Plate))
                            {
                                result.Msg = T("车牌为必填项,请检查导入文件");
                                break;
                            }
                            // 车主姓名为必填项
                            else if (string.IsNullOrWhiteSpace(tempcarExcel.Name))
                            {
                                result.Msg = T("车主姓名为必填项,请检查导入文件");
                                break;
                            }
                            // 车主手机号不能为空
                            else if (string.IsNullOrWhiteSpace(tempcarExcel.Mobile))
                            {
                                result.Msg = T("车主手机号为必填项，请检查导入文件");
                                break;
                            }
                            exceldatalistTemp.Add(tempcarExcel);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            if (exceldatalistTemp != null && exceldatalistTemp.Count > 0)
            {
                foreach (ImportTempInsideCarExcelColumns item in exceldatalistTemp)
                {
                    // 判断是否有数据
                    if (TordeNia.CardSystem.Role.BLL.Park_TempInsideCar.Instance().Exists(item.Plate))
                    {
                        int CarId = 0;
                        // 获取该车牌对应的记录里的CarId
                        CarId = TordeNia.CardSystem.Role.BLL.Park_TempInsideCar.Instance().GetCarId(item.Plate);
                        // A zero CarId only records a message; the update below is still attempted
                        // with CarId 0, and the row counts as a success only if Update returns
                        // true.
                        if (CarId == 0)
                        {
                            result.Msg = "未获取到已存在车牌记录的CarId";
                        }
                        // 如果有，则按照车牌更新
                        TordeNia.CardSystem.Role.Entity.Park_TempInsideCar model = new TordeNia.CardSystem.Role.Entity.Park_TempInsideCar { Plate = item.Plate, Name = item.Name, Mobile = item.Mobile, Comment = item.Comment, CarId = CarId };
                        if (TordeNia.CardSystem.Role.BLL.Park_TempInsideCar.Instance().Update(model))
                        {
                            successTemp.Add(item);
                        }
                    }
                    else
                    {
                        // 如果没有，则新增
                        TordeNia.CardSystem.Role.Entity.Park_TempInsideCar carTemp = new TordeNia.CardSystem.Role.Entity.Park_TempInsideCar();
                        try
                        {
                            carTemp.Plate = item.Plate;
                            carTemp.Name = item.Name;
                            carTemp.Mobile = item.Mobile;
                            carTemp.Comment = item.Comment;
                            int autoID = TordeNia.CardSystem.Role.BLL.Park_TempInsideCar.Instance().Add(carTemp);
                            // Add returns the new key, and only a positive key counts the row as
                            // stored.
                            if (autoID > 0)
                            {
                                successTemp.Add(item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An insert exception sets Msg and the loop goes on to the next row.
                            result.Msg = ex.Message;
                        }
                    }
                }
            }

            result.IsSuccess = false;
            // Example: out of four valid rows, three are stored and one fails, so IsSuccess is
            // true, Data holds those three rows and Msg may still hold the failure text.
            if (successTemp != null && successTemp.Count > 0)
            {
                result.IsSuccess = true;
                result.Data = Function.Utils.JSON.Encode(successTemp);
            }
            else
            {
                // The generic text is used only when no earlier message explains why nothing was
                // stored.
                if (string.IsNullOrWhiteSpace(result.Msg))
                {
                    result.Msg = T("没有符合条件的记录");
                }
            }
            WJSON(result);
        }

        /// <summary>
        /// 下拉菜单 读取CompanyID
        /// </summary>
        public void LoadComboxByCompanyID()
        {
            // Convert.ToInt16 gives 0 for a missing value and throws OverflowException for
            // anything outside the short range, before any query runs.
            int CompanyID = Convert.ToInt16(Request["CompanyID"]);
            int RecordCount = 0;
            // Page size int.MaxValue with page 1 returns every matching user in a single page,
            // sorted by first name; the numeric id is compared with the CompanyName column.
            WJSON(TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(int.MaxValue, 1, string.Format("where CompanyName='{0}' ", CompanyID), " order by fstname ", ref RecordCount));
        }
        public void SearchPubHRUserByCompanyID()
        {
            // The company value goes through UBB.SafeCode, and its single quotes are also doubled
            // where it is placed in the SQL literal below.
            string key = UBB.SafeCode(Request["CompanyID"]);
            int pageIndex = 0;
            try
            {
                pageIndex = Convert.ToInt32(Request["pageIndex"]);
            }
            catch
            {
            }
            // The client sends a zero-based page index and GetList expects one-based; a missing or
            // invalid value becomes 0 and then 1. Example: -5 becomes -4, which the check below
            // raises to 1.
            pageIndex++;
            // A missing or non-numeric page size stays 0 and is passed on as it is.
            int PageSize = 0;
            try
            {
                PageSize = Convert.ToInt32(Request["pageSize"]);
            }
            catch
            {
            }
            if (pageIndex < 1) { pageIndex = 1; }

            string sortField = "";
            try
            {
                sortField = Request["sortField"];
            }
            catch
            {
            }
            string sortOrder = "";
            try
            {
                sortOrder = Request["sortOrder"];
            }
            catch
            {
            }
            // "2>1" is always true, so each later filter can simply be appended with " and ".
            string strWhere = " where 2>1 ";
            if (!string.IsNullOrWhiteSpace(key))
            {
                strWhere += " and (CompanyName='" + key.Replace("'", "''") + "' ) ";
            }
            try
            {
                // An optional, URL-decoded filter from the client, appended as one more condition.
                string advsearchType = Server.UrlDecode(Request["advsearchType"]);
                if (!string.IsNullOrWhiteSpace(advsearchType))
                {
                    strWhere += " and " + advsearchType;
                }
            }
            catch
            {
            }


            // This overload returns a Hashtable that is serialized as a whole, unlike the IList
            // overload used elsewhere.
            Hashtable r = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(PageSize, pageIndex, strWhere, sortField, sortOrder);
            string result = TordeNia.CardSystem.Function.Utils.JSON.Encode(r);
            Response.Write(result);
        }
        public void SearchPubHRUser()
        {
            string key = UBB.SafeCode(Request["key"]);
            int pageIndex = 0;
            try
            {
                pageIndex = Convert.ToInt32(Request["pageIndex"]);
            }
            catch
            {
            }
            // Same paging rule as the company search: zero-based index from the client, one-based
            // for GetList, never below 1.
            pageIndex++;
            int PageSize = 0;
            try
            {
                PageSize = Convert.ToInt32(Request["pageSize"]);
            }
            catch
            {
            }
            if (pageIndex < 1) { pageIndex = 1; }

            string sortField = "";
            try
            {
                sortField = Request["sortField"];
            }
            catch
            {
            }
            string sortOrder = "";
            try
            {
                sortOrder = Request["sortOrder"];
            }
            catch
            {
            }
            string strWhere = " where 2>1 ";
            int DeptID = 0;
            try
            {
                // A missing or non-numeric DeptID stays 0, and 0 means no department filter.
                DeptID = Convert.ToInt32(Request["DeptID"].ToString());
            }
            catch
            {
            }
            if (DeptID > 0)
            {
                strWhere += " and DeptID=" + DeptID.ToString();
            }
            if (!string.IsNullOrWhiteSpace(key))
            {
                key = key.Replace("'", "''");
                // The key is matched as a substring of user number, first name or second name.
                // Example: key "01" matches user number "A0012".
                strWhere += " and (UserNo like '%" + key + "%' or FstName like '%" + key + "%' or SndName like '%" + key + "%') ";
            }
            try
            {
                string advsearchType = Server.UrlDecode(Request["advsearchType"]);
                if (!string.IsNullOrWhiteSpace(advsearchType))
                {
                    strWhere += " and " + advsearchType;
                }
            }
            catch
            {
            }


            Hashtable r = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(PageSize, pageIndex, strWhere, sortField, sortOrder);
            string result = TordeNia.CardSystem.Function.Utils.JSON.Encode(r);
            Response.Write(result);
        }

        public void SavePubHRUser()
        {
            string data = Request["data"];
            ArrayList list = (ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(data);

            foreach (Hashtable hashtable in list)
            {
                int id = 0;
                try
                {
                    // A missing or non-numeric AutoID leaves id at 0, which takes the insert path
                    // below.
                    id = Convert.ToInt32(hashtable["AutoID"].ToString());
                }
                catch
                {
                }
                string Icon16 = hashtable["Icon16"].ToString();
                object Icon16Base64 = hashtable["Icon16Base64"];
                // update = true means an existing record keeps its stored photo; every branch that
                // sets Photo explicitly clears it.
                bool update = true;
                TordeNia.CardSystem.Role.Entity.Pub_HR_User pub_hr_user = new TordeNia.CardSystem.Role.Entity.Pub_HR_User(hashtable);
                if (string.IsNullOrWhiteSpace(Icon16))
                {
                    // No path and no Base64 value clears the photo, which removes it from an
                    // existing user as well.
                    if (Icon16Base64 == null)
                    {
                        pub_hr_user.Photo = null;
                        update = false;
                    }
                    else
                    {
                        // An empty Base64 string leaves update true, so an edit keeps the stored
                        // photo.
                        if (!string.IsNullOrEmpty(Icon16Base64.ToString()))
                        {
                            byte[] file = Convert.FromBase64String(Icon16Base64.ToString());
                            pub_hr_user.Photo = file;
                            update = false;
                        }
                    }
                }
                else
                {
                    // Only a path longer than ten characters with an image extension is read from
                    // disk; any other path leaves update true and the stored photo is kept.
                    if (Icon16.Length > 10 && IsImageFile(Server.MapPath(Icon16)))
                    {
                        System.IO.FileStream myfs = System.IO.File.OpenRead(Server.MapPath(Icon16));
                        byte[] mypic = new byte[myfs.Length];
                        myfs.Read(mypic, 0, mypic.Length);
                        myfs.Close();
                        pub_hr_user.Photo = mypic;
                        update = false;
                    }
                }
                if (id < 1)
                {
                    pub_hr_user.CDateTime = DateTime.Now;
                    pub_hr_user.COperID = pageMember.OperID;
                    pub_hr_user.LMDateTime = pub_hr_user.CDateTime;
                    pub_hr_user.COperID = pageMember.OperID;
                    pub_hr_user.OperDateTime = pub_hr_user.CDateTime;
                }
                else
                {
                    TordeNia.CardSystem.Role.Entity.Pub_HR_User m = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel(id);
                    pub_hr_user.LMDateTime = DateTime.Now;
                    pub_hr_user.LMOperID = pageMember.OperID;
                    pub_hr_user.OperDateTime = DateTime.Now;
                    // Creation time and creator are copied from the stored record, so an edit
                    // can't change them.
                    pub_hr_user.CDateTime = m.CDateTime;
                    pub_hr_user.COperID = m.COperID;
                    pub_hr_user.OperDateTime = m.CDateTime;
                    if (update)
                    {
                        pub_hr_user.Photo = m.Photo;
                    }
                }
                // Positive ids update the record; zero or negative ids insert a new one after the
                // duplicate number check.
                if (id > 0)
                {
                    try
                    {
                        TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().Update(pub_hr_user);
                        Response.Write("success");
                        TordeNia.CardSystem.Function.DataCache.ClearCache();
                        // The cache is cleared after each successful write so that the cached
                        // lookups below see the change. This log call differs from the insert
                        // branch's only in its fourth argument.
                        WriteLog("", "", 13, 2, T("用户"), pub_hr_user.FstName, 0, 0, "");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message.ToString());
                    }
                }
                else
                {
                    if (TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().ExistsUserNo(pub_hr_user.UserNo))
                    {
                        string strerr = string.Format("已存在编号{0}，请重新输入!", pub_hr_user.UserNo);
                        Response.Write(strerr);
                        // A duplicate user number ends the whole request, and any entries after it
                        // in the posted list are not saved.
                        return;
                    }
                    try
                    {
                        TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().Add(pub_hr_user);
                        // "success" is written once per saved entry, so a list of several entries
                        // yields the text repeated.
                        Response.Write("success");
                        TordeNia.CardSystem.Function.DataCache.ClearCache();
                        WriteLog("", "", 13, 1, T("用户"), pub_hr_user.FstName, 0, 0, "");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message.ToString());
                    }
                }
            }
        }
        public void RemovePubHRUser()
        {
            string id = Request["id"];
            if (string.IsNullOrEmpty(id))
                return;
            // The id value is a comma-separated list; the checks below receive the full string and
            // the delete loop uses the split parts.
            string[] ids = id.Split(',');

            // The Exists check runs only when IsDelUserClearCard returns false; the IsAllClearCard
            // check below runs in both cases.
            if (!TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().IsDelUserClearCard())
            {
                //检查是否已经分配发送过卡
                if (TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().Exists(id))
                {
                    W(T("已有卡片正在使用选中的用户,不能删除"));
                    return;
                }
            }
            //检查是否已经分配发送过卡
            if (TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().IsAllClearCard(id) == false)
            {
                W(T("已有卡片正在使用选中的用户,不能删除"));
                return;
            }
            foreach (string strid in ids)
            {
                // The model is fetched before Delete so that its first name can still be written
                // to the log afterward.
                TordeNia.CardSystem.Role.Entity.Pub_HR_User m = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel(Convert.ToInt32(strid));
                TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().Delete(Convert.ToInt32(strid));
                WriteLog("", "", 13, 3, T("用户"), m.FstName, 0, 0, "");
            }
        }

        public void GetPubHRUserInfo()
        {
            try
            {
                string id = Request["id"];
                // A missing or non-numeric id throws in Convert.ToInt32, and the message is
                // written as the response.
                TordeNia.CardSystem.Role.Entity.Pub_HR_User model = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel(Convert.ToInt32(id));
                string result = TordeNia.CardSystem.Function.Utils.JSON.Encode(model);
                Response.Write(result);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }
        public void GetPubHRUserInfoByUserNo()
        {
            string id = Request["UserNo"];
            // Uses the GetModel overload that takes the user number as a string.
            TordeNia.CardSystem.Role.Entity.Pub_HR_User model = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel(id);
            string result = TordeNia.CardSystem.Function.Utils.JSON.Encode(model);
            Response.Write(result);
        }
        public void GetPubHRUserInfoNameByIDFromCache()
        {
            string id = Request["id"];
            // Reads through the cache that SavePubHRUser clears after each write.
            TordeNia.CardSystem.Role.Entity.Pub_HR_User model = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModelByCache(Convert.ToInt32(id));
            Response.Write(model.FstName);
        }
        public void GetPubHRUserInfoNameByUserNoFromCache()
        {
            string id = Request["UserNo"];
            TordeNia.CardSystem.Role.Entity.Pub_HR_User model = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModelByCache(id);
            Response.Write(model.FstName);
        }

        public void RemovePubHRUserCheck()
        {
            string id = Request["id"];
            int roomID = 0;
            // A non-numeric id becomes room 0.
            int.TryParse(id, out roomID);
            int RecordCount = 0;
            // The list itself is not used; only the count returned through RecordCount is written,
            // and it tells the client how many users are tied to that room.
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_User> carinfo = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(100, 1, " where RoomID=" + roomID, "", ref RecordCount);
            Response.Write(RecordCount.ToString());
        }

        private string AutoUserNo()
        {
            string id = "";
            int RecordCount = 0;
            // Matches user numbers that start with Prefix, a member of BasePage.
            string where = string.Format(" where UserNo like '{0}%' ", Prefix);

            // Fetches one record, the one with the highest AutoID among the matches, and
            // Common.GetAutoNo derives the next number from it.
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_User> userInfo = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(1, 1, where, " order by  AutoID desc ", ref RecordCount);
            if (RecordCount > 0)
            {
                string code = TordeNia.CardSystem.Function.Common.GetAutoNo(userInfo[0].UserNo);
                if (! string.IsNullOrWhiteSpace(code))
                {
                    id = code;
                }
                else
                {
                    // Used when GetAutoNo gives a blank result; the same value is used when no
                    // number starts with the prefix. Example: with prefix P and no matches, the
                    // result is P followed by "000000".
                    id = Prefix + "000000";
                }
            }
            else
            {
                id = Prefix + "000000";
            }

            return id;
        }
        /// <summary>
        /// Lets the client show the number that a new user would receive. Nothing is reserved, so a
        /// later insert can still run into the duplicate check in SavePubHRUser.
        /// </summary>
        public void GetAutoUserNo()
        {
            Response.Write(AutoUserNo());
        }
        public void PubHRUserInfoAll()
        {
            string key = UBB.SafeCode(Request["key"]);


            int iTop = 0;
            try
            {
                iTop = Convert.ToInt32(Request["pagesize"]);
            }
            catch
            {
            }
            // A missing, invalid or non-positive page size falls back to 10 results.
            if (iTop < 1)
            {
                iTop = 10;
            }
            int RecordCount = 0;
            // SQL Server concatenation with a NULL operand gives NULL, so isnull turns an empty
            // second name into '' first. Example: user number "A001", no second name and first
            // name "Chen" combine to "A001Chen", which matches key "01C".
            IList<TordeNia.CardSystem.Role.Entity.Pub_HR_User> userInfo = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetList(iTop, 1, string.Format("where UserNo+isnull(SndName,'')+FstName like '%{0}%' ", key), "", ref RecordCount);
            WJSON(userInfo);
        }

        public void GetPhoto()
        {
            // The file is served only when its extension passes IsImageFile; otherwise nothing is
            // written.
            string file = Server.MapPath(Request["data"]);
            if (!IsImageFile(file))
            {
                return;
            }
            System.IO.FileStream myfs = System.IO.File.OpenRead(file);
            byte[] myphoto = new byte[myfs.Length];
            myfs.Read(myphoto, 0, myphoto.Length);
            myfs.Close();
            if (myphoto.Length > 0)
            {
                // Headers and any buffered output are cleared so that the response body holds only
                // the image bytes; a zero-length file writes nothing.
                Response.ClearHeaders();
                Response.Clear();
                Response.ClearContent();
                Response.BinaryWrite(myphoto);
            }
        }

        public void GetPhotoByID()
        {
            int id = Convert.ToInt32(Request["ID"]);
            try
            {
                TordeNia.CardSystem.Role.Entity.Pub_HR_User model = TordeNia.CardSystem.Role.BLL.Pub_HR_User.Instance().GetModel(id);
                // The length is written as text first. When the photo has bytes, Response.Clear
                // removes that buffered text before the image is sent; when it has none, the
                // response is just "0". A null photo throws, and the exception text is written
                // instead.
                Response.Write(model.Photo.Length.ToString());
                if (model.Photo.Length > 0)
                {
                    Response.ClearHeaders();
                    Response.Clear();
                    Response.ClearContent();
                    Response.BinaryWrite(model.Photo);
                }

            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        public void GetForbidDelStatus()
        {
            // Reads the "ForbidDelUserCardCar" setting from the "Parking" group and returns its
            // raw value as text.
            TordeNia.CardSystem.Role.Entity.Sys_InfoSet cars = TordeNia.CardSystem.Role.BLL.Sys_InfoSet.GetModelByItemName("Parking", "ForbidDelUserCardCar");
            Response.Write(cars.ItemValue);
        }

        private bool IsImageFile(string path)
        {
            // Compares the lower-cased extension, so ".JPG" is accepted; a path with no extension
            // gives an empty string and is rejected.
            string ext = Path.GetExtension(path).ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif" || ext == ".bmp";
        }

        private bool IsRowEmpty(IRow row)
        {
            // For a row with no cells, NPOI reports FirstCellNum and LastCellNum as -1, so the
            // loop body doesn't run and the row counts as empty.
            for (int c = row.FirstCellNum; c < row.LastCellNum; c++)
            {
                ICell cell = row.GetCell(c);
                if (cell != null && cell.CellType != CellType.Blank)
                {
                    return false;
                }
                // The loop ends after its first pass, so the result depends on the cell at
                // FirstCellNum alone: a present, non-blank cell there makes the row non-empty.
                break;
            }
            return true;
        }
    }
}
