/*
 * Serves the screens that issue, list, edit, delete and bulk-import parking discount and free-time
 * records stored in Park_YC_Discount, always answering with JSON. Every query is built as SQL
 * text, with user strings passed through EscapeSql, and run through the Service query helpers.
 * Create, edit, delete and import also write a Park_YCDiscountLog row through InsertDiscountLog,
 * which logs only records not tied to a business or discount. Delete also copies the record into
 * Park_YC_DiscountHistory before removing it. Import runs in two passes: it parses every
 * spreadsheet row first, then validates and inserts the rows one at a time.
 */
using PELVOTO.BLL;
using PELVOTO.Charge.Web;
using PELVOTO.Entity;
using TordeNia.Common;
using TordeNia.Common.Ajax;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace PELVOTO.WebUI.Business.ParkDiscount
{
    /// <summary>
    /// Handler whose public methods are the request endpoints; OperID, used as creator or modifier,
    /// comes from the base handler.
    /// </summary>
    public class Service : TordeNia.Web.Handlers.DefaultHandler
    {
        /// <summary>
        /// Reads the Parking/DiscountUseFreeTime setting as a single text value and returns it
        /// unchanged.
        /// </summary>
        public ActionResult GetDiscountUserFreeTime()
        {
            string strSql = @"select ItemValue from Sys_InfoSet where  SysType = 'Parking' and ItemName = 'DiscountUseFreeTime'";
            string freeTime = Service.GetSingle<string>(strSql);
            return new JsonResult() { Data = freeTime };
        }

        /// <summary>
        /// 获取数据库
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public JsonResult Gets(int? pageIndex, int? pageSize)
        {
            // Defaults return the first 25 rows when the caller gives no paging values.
            int start = 0;
            int end = 25;
            var filter = HttpContext.Current.Request.Form["data"];
            if (pageSize.HasValue && pageIndex.HasValue)
            {
                // For example, pageIndex 2 and pageSize 20 give start 40 and end 60, so rows with
                // rowId 41 to 60 are kept.
                start = pageIndex.Value * pageSize.Value;
                end = start + pageSize.Value;
            }
            // The count query reuses the same WHERE text below, so the total matches the filter
            // but not the page.
            string strTotal = @"select count(AutoId) from Park_YC_Discount A ";
            string strSql = @"select *  from ( ";
            strSql += @"select A.Comment,A.Name,A.Mobile,A.AutoID ,A.LicensePlate ,Convert(varchar(16),A.StartTime,20) StartTime,Convert(varchar(16),A.EndTime,20) EndTime ";
            strSql += @",A.BusinessID  ,B.BusinessName ,A.DiscountID,A.OnlyOne,C.DiscountName,D.OperName,A.Status,case A.Status when 1 then '已使用' else '未使用' end StatusStr, Convert(varchar(16),A.CDateTime,20) CDateTime ";
            strSql += @",E.OperName as MOperName,Convert(varchar(16),A.MDateTime,20) MDateTime ";
            // Rows are numbered newest-created first; the outer query later cuts the page by this
            // rowId.
            strSql += @",ROW_NUMBER() over (order by  A.CDatetime desc) as rowId ";
            strSql += @" from Park_YC_Discount A left join Park_BusinessSet B on A.BusinessID=B.BusinessID
                       left join Park_DiscountSet C on A.BusinessID=C.BusinessID and A.DiscountID=C.DiscountID
                      left join Pub_Operator D on A.COperID=D.OperID    left join Pub_Operator E on A.MOperID=E.OperID  ";
            //搜索条件
            if (filter != null)
            {
                string sqlWhere = " where ";
                // The form field is a JSON array of filter objects; each object adds its
                // conditions to the same WHERE text.
                ArrayList list = (ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(filter as string);
                bool hasBegin = false;
                foreach (Hashtable item in list)
                {
                    if (item["begin"]!=null&&item["begin"].ToString().Trim().Length>0)
                    {
                        // The cast requires the JSON decoder to have produced a DateTime for a
                        // non-blank "begin".
                        DateTime begin = (DateTime)item["begin"];
                        hasBegin = true;
                        sqlWhere += "  A.CDateTime >='" + begin + "' ";
                    }
                    if (item["end"]!=null && item["end"].ToString().Trim().Length>0)
                    {
                        DateTime endTime = (DateTime)item["end"];
                        if (hasBegin)
                        {
                            sqlWhere += "  and  ";
                        }
                        // A trailing AND is left here so the LIKE clause below can follow straight
                        // on.
                        sqlWhere += "  A.CDateTime <='" + endTime + "' AND";
                    }
                    // Adds the joining AND when only "begin" was given, e.g. "where A.CDateTime
                    // >='…' AND A.LicensePlate LIKE …".
                    if (hasBegin && !sqlWhere.TrimEnd().EndsWith("AND"))
                    {
                        sqlWhere += " AND ";
                    }
                    // Plate, Name and Mobile are always matched by substring; an empty value
                    // becomes LIKE '%%'. Name and Mobile are wrapped in ISNULL so rows with NULL
                    // still match. All three keys must be present in the filter object.
                    sqlWhere += string.Format(" A.LicensePlate LIKE '%{0}%' AND ISNULL(A.Name,'') LIKE '%{1}%' AND ISNULL(A.Mobile,'') LIKE '%{2}%' ", EscapeSql(item["LicensePlate"].ToString().Trim()), EscapeSql(item["Name"].ToString().Trim()), EscapeSql(item["Mobile"].ToString().Trim()));
                }
                // " where " alone is 7 characters, so this appends only when some condition text
                // was added.
                if (sqlWhere.Length > 10)
                {
                    strSql += sqlWhere;
                    strTotal += sqlWhere;
                }
            }
            int total = Service.GetSingle<int>(strTotal);
            // The page bounds are placed into {0} and {1} by the Format call below, after the
            // count has already been run.
            strSql += @" ) b where rowId > {0} and rowid<= {1} ";
            strSql = string.Format(strSql, start, end);

            // A ControllerLanguage value of "1" switches the status labels in the loop below from
            // the Chinese texts to English.
            PELVOTO.Entity.Sys_InfoSet infoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "ControllerLanguage");

            var discounts = Service.Query<Park_YC_DisCountList>(strSql).ToList();
            for (int i = 0; i < discounts.Count(); i++)
            {
                if (infoSet.ItemValue == "1")
                {
                    switch (discounts[i].StatusStr)
                    {
                        case "已使用":
                            discounts[i].StatusStr = "Used";
                            break;
                        case "未使用":
                            discounts[i].StatusStr = "Unused";
                            break;
                        default:
                            break;
                    }
                }

                if (discounts[i].OnlyOne != null)
                {
                    // ManyTime is the inverse of OnlyOne; it is left unset when OnlyOne is NULL.
                    discounts[i].ManyTime = !(discounts[i].OnlyOne.Value);
                }
            }
            var result = new Hashtable()
            {
                { "data", discounts },
                { "total", total }
            };
            return new JsonResult() { Data = result };
        }
        /// <summary>
        /// 获取车牌
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ActionResult GetLicenses(string key)
        {
            // Single quotes are doubled here by hand; key must not be null.
            string keyStr = key.Replace("'", "''");
            // Suggests at most 10 plates from Park_InData that contain the typed text.
            string strSql = @"Select top 10 LicensePlate as ID,LicensePlate as Name from Park_InData where LicensePlate like '%{0}%'";
            string sql = string.Format(strSql, keyStr);
            var list = Service.Query(sql);
            return new JsonResult() { Data = list };
        }
        public ActionResult Get(int id)
        {
            // BD joins the two ids as "BusinessID:DiscountID", e.g. business 3 and discount 7 give
            // "3:7", which is the same ID format GetDiscounts returns for the dropdown.
            string strSql = @"SELECT AutoID
	                        ,LicensePlate
	                        ,Convert(varchar(16),StartTime,20) StartTime
	                        ,Convert(varchar(16),EndTime,20) EndTime
                            ,OnlyOne	
	                        ,cast(BusinessID as varchar(10))+':'+cast(DiscountID as varchar(10)) BD
                            ,Status,Name,Mobile,Comment
                        FROM Park_YC_Discount 
                        WHERE AutoID={0} ";
            string sql = string.Format(strSql, id);
            IEnumerable<dynamic> dynamicList = Service.Query(sql);
            dynamic model = null;
            if (dynamicList != null && dynamicList.Count() > 0)
            {
                model = dynamicList.FirstOrDefault();
                if (model.OnlyOne != null)
                {
                    // The form works with 1/0 rather than the boolean OnlyOne.
                    model.OnlyOneAssist = model.OnlyOne ? 1 : 0;
                }
                string carNo = model.LicensePlate;
                // Adds the plate's entry time, or an empty string, for display.
                string inTime = GetParkInTime(carNo);
                model.inTime = inTime;
            }
            else
            {
                // When no row has this id, a blank form model is returned: AutoID 0 marks it as
                // new, and the window runs from midnight today to 23:59:59 today.
                model = new
                {
                    AutoID = 0,
                    OnlyOneAssist = 0,
                    StartTime = DateTime.Now.Date.ToString("yyyy-MM-dd"),
                    EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                };
            }
            return new JsonResult() { Data = model };
        }
        public ActionResult Delete(int id)
        {
            try
            {
                // The plate is recorded in CaldaFen_DeleteRecord with Type 0 before deletion; any
                // failure here is swallowed so the delete still goes ahead.
                string carNo = Service.GetSingle<string>(string.Format("SELECT LicensePlate FROM Park_YC_Discount WHERE AutoId = {0}", id));
                if (!string.IsNullOrEmpty(carNo))
                {
                    PELVOTO.Entity.CaldaFen_DeleteRecord model = new PELVOTO.Entity.CaldaFen_DeleteRecord { Plate = carNo, Type = 0 };
                    PELVOTO.BLL.CaldaFen_DeleteRecord.Instance().Add(model);
                }
            }
            catch
            { }
            // Only unused records (Status 0) are removed by this statement.
            string strSql = "delete from Park_YC_Discount where AutoID={0} and Status=0";
            string sql = string.Format(strSql, id);
            try
            {
                // The record is read while it still exists so it can be logged and copied to the
                // history table; errors in this block are swallowed.
                Park_YC_Discount discount = GetDiscountById(id);

                InsertDiscountLog("删除", discount);

                discount.UploadStatus = false;
                // AutoID and BD are excluded from the history insert: BD is not a table column,
                // and AutoID comes from the table's own identity.
                Service.Insert(discount, new[] { "AutoID", "BD" }, true,"Park_YC_DiscountHistory");
            }
            catch
            { }
            Service.Excute(sql);
            return new JsonResult() { Data = true };
        }
        public ActionResult GetBusinesses()
        {
            // Business list for dropdowns, exposed as ID/Name pairs.
            var list = Service.Query(@"select BusinessID ID,BusinessName Name from Park_BusinessSet");
            return new JsonResult() { Data = list };
        }
        public ActionResult GetDiscounts()
        {
            // The composite "BusinessID:DiscountID" ID lets one dropdown value carry both keys.
            var list = Service.Query(@"select cast(BusinessID as varchar(10))+':'+cast(DiscountID as varchar(10)) ID,DiscountName Name
                                from Park_DiscountSet");
            return new JsonResult() { Data = list };
        }
        private void Valid(Park_YC_Discount model)
        {
            // Equal start and end times are rejected as well.
            if (model.StartTime >= model.EndTime)
                throw new Exception("起始时间不能大于结束时间");
        }
        /// <summary>
        /// 检查时间段是否重叠
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool CheckCouponTimeValid(bool edit, Park_YC_Discount model)
        {
            // Returns false when any other record for the same plate, used or not, overlaps the
            // new window. Touching ends are allowed: existing 10:00–12:00 against new 12:00–13:00
            // matches no branch, because @start<EndTime fails and @end<=EndTime fails. New
            // 11:00–13:00 matches the first branch.
            string strSql = @"
            declare @start datetime
            declare @end datetime
            set @start='" + model.StartTime + @"'
            set @end='" + model.EndTime + @"'
            select * from Park_YC_Discount where LicensePlate='" + EscapeSql(model.LicensePlate) + @"' 
            and
            ( (@start>=StartTime and @end>=StartTime and @start<EndTime and @end>=EndTime)
            or (@start<=StartTime and @end>=StartTime and @start<=EndTime and @end>=EndTime)
            or (@start<=StartTime and @end>StartTime and @start<=EndTime and @end<=EndTime)
            or (@start>=StartTime and @end>=StartTime and @start<=EndTime and @end<=EndTime)
            or (@start=StartTime and @end=EndTime)
            ) 

            ";
            if (edit)
            {
                // When editing, the record's own row is excluded so it cannot clash with itself.
                strSql += "  and AutoID<>  " + model.AutoID + "";
            }
            var list = Service.Query(strSql);
            if (list != null && list.Count() > 0)
                return false;
            return true;
        }
        public ActionResult Save([Bind(Format = TordeNia.Web.Handlers.Format.Json)]dynamic json)
        {
            ModelBinder binder = new ModelBinder();
            // AutoID 0 means a new record; any other value edits an existing one.
            if (json.AutoID == 0)
            {
                Park_YC_Discount model = new Park_YC_Discount();
                binder.BindModel(json, model);
                Valid(model);

                // New records start unused (Status 0) and not yet uploaded.
                model.Status = 0;
                model.COperID = OperID;
                model.CDateTime = DateTime.Now;
                model.UploadStatus = false;

                // AutoID and BD are excluded from the insert.
                Service.Insert(model, new[] { "AutoID", "BD" }, true, "Park_YC_Discount");
            }
            else
            {
                // Only unused records can be edited; if none matches, nothing is changed and true
                // is still returned.
                string strSql = @"SELECT * FROM Park_YC_Discount WHERE AutoID={0} and Status=0";
                string sql = string.Format(strSql, Convert.ToInt32(json.AutoID));
                IEnumerable<Park_YC_Discount> models = Service.Query<Park_YC_Discount>(sql);
                if (models != null && models.Count() > 0)
                {
                    Park_YC_Discount model = models.First();
                    binder.BindModel(json, model);

                    Valid(model);

                    model.MOperID = OperID;
                    model.MDateTime = DateTime.Now;
                    // Clearing UploadStatus marks the edited record to be uploaded again.
                    model.UploadStatus = false;
                    Service.Update(model, new[] { "AutoID" }, new[] { "BD" }, true, "Park_YC_Discount");
                }
            }
            return new JsonResult() { Data = true };
        }
        /// <summary>
        /// 获取车牌当前入场时间
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public ActionResult GetInParkTime(string carNo)
        {
            object inTimeData = null;
            string inTime = GetParkInTime(carNo);
            // Input is the yyyy-MM-dd HH:mm:ss text from GetParkInTime, so Substring(0,16) keeps
            // "yyyy-MM-dd HH:mm".
            if (inTime != null && !string.IsNullOrEmpty(inTime.ToString()))
            {
                inTimeData = new
                {
                    inTime = inTime,
                    convertStr = inTime.Substring(0, 16),
                };
            }
            else
            {
                // With no entry record, the current time is offered as the display value.
                inTimeData = new
                {
                    inTime = "",
                    convertStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                };
            }
            
            return new JsonResult() { Data = inTimeData };
        }
        /// <summary>
        /// 获取车牌进场时间
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        private string GetParkInTime(string carNo)
        {
            // Style 20 gives "yyyy-MM-dd HH:mm:ss"; only the first matching row is read.
            string strSql = "select Top(1) convert(varchar(30),InDateTime,20) InDateTime from Park_InData  where LicensePlate = '" + EscapeSql(carNo) + "'";
            string inTimeObj = Service.GetSingle<string>(strSql);

            if (inTimeObj != null && !string.IsNullOrEmpty(inTimeObj.ToString()))
            {
                // Never returns null: a missing entry gives an empty string.
                return inTimeObj;
            }
            else
                return "";
        }
        /// <summary>
        /// 增删改返回: true false其他
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult SaveFreeTime([Bind(Format = TordeNia.Web.Handlers.Format.Json)]dynamic json)
        {
            ModelBinder binder = new ModelBinder();

            // Free-time variant of Save: it also checks overlaps, truncates seconds, and writes a
            // log row.
            if (json.AutoID == 0)
            {
                Park_YC_Discount model = new Park_YC_Discount();
                binder.BindModel(json, model);

                // The form sends OnlyOneAssist as text; only "1" makes the discount single-use.
                model.OnlyOne = (json.OnlyOneAssist == "1");
                if (model.StartTime >= model.EndTime)
                    throw new Exception("起始时间不能大于结束时间");
                model.Status = 0;
                model.COperID = base.OperID;
                model.CDateTime = DateTime.Now;
                // The overlap check runs on the submitted times, before the seconds are zeroed
                // below.
                if (!CheckCouponTimeValid(false, model))
                {
                    throw new Exception("折扣时段不能与已发行折扣时段重叠！");
                }
                // Rounds both times down to the whole minute, e.g. 08:30:45 becomes 08:30:00.
                model.StartTime = Convert.ToDateTime(model.StartTime.ToString("yyyy-MM-dd HH:mm:00"));
                model.EndTime = Convert.ToDateTime(model.EndTime.ToString("yyyy-MM-dd HH:mm:00"));
                // Name, Mobile and Comment are assigned only when the payload value is non-empty.
                if (!string.IsNullOrEmpty(json.Name))
                {
                    model.Name = json.Name;
                }
                if (!string.IsNullOrEmpty(json.Mobile))
                {
                    model.Mobile = json.Mobile;
                }
                if (!string.IsNullOrEmpty(json.Comment))
                {
                    model.Comment = json.Comment;
                }
                Service.Insert(model, new[] { "AutoID", "BD" }, true, "Park_YC_Discount");
                // Logged after the insert, under the "新增" operation name.
                InsertDiscountLog("新增", model);
            }
            else
            {
                string strSql = @"SELECT * FROM Park_YC_Discount WHERE AutoID={0} and Status=0";
                string sql = string.Format(strSql, Convert.ToInt32(json.AutoID));
                IEnumerable<Park_YC_Discount> models = Service.Query<Park_YC_Discount>(sql);
                if (models != null && models.Count() > 0)
                {
                    Park_YC_Discount model = models.First();
                    binder.BindModel(json, model);
                    // The row was loaded with Status 0, so this rejects an edit whose bound
                    // payload sets Status above zero.
                    if (model.Status > 0)
                    {
                        throw new Exception("已使用数据不能修改！");
                    }
                    model.OnlyOne = (json.OnlyOneAssist == "1");
                    if (model.StartTime >= model.EndTime)
                        throw new Exception("起始时间不能大于结束时间");
                    model.MOperID = base.OperID;
                    model.MDateTime = DateTime.Now;
                    // The true flag excludes this record's own AutoID from the overlap search.
                    if (!CheckCouponTimeValid(true, model))
                    {
                        throw new Exception("折扣时段不能与已发行折扣时段重叠！");
                    }
                    model.StartTime = Convert.ToDateTime(model.StartTime.ToString("yyyy-MM-dd HH:mm:00"));
                    model.EndTime = Convert.ToDateTime(model.EndTime.ToString("yyyy-MM-dd HH:mm:00"));
                    if (!String.IsNullOrEmpty(json.Name))
                    {
                        model.Name = json.Name;
                    }

                    if (!String.IsNullOrEmpty(json.Mobile))
                    {
                        model.Mobile = json.Mobile;
                    }

                    if (!String.IsNullOrEmpty(json.Comment))
                    {
                        model.Comment = json.Comment;
                    }
                    // An edit marks the record for upload again.
                    model.UploadStatus = false;
                    Service.Update(model, new[] { "AutoID" }, new[] { "BD" }, true, "Park_YC_Discount");
                    InsertDiscountLog("编辑", model);
                }
            }
            return new JsonResult() { Data = true };
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public ActionResult GetImport(string filepath)
        {
            List<ImportCarDiscountInfo> lsAddCarInfo = new List<ImportCarDiscountInfo>();
            Result result = new Result();
            List<ImportCarDiscountInfo> lsCarInfo = new List<ImportCarDiscountInfo>();
            try
            {
                string fileName = filepath;
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    result.Msg = "上传文件不能为空";
                    return new JsonResult { Data = result };
                }
                IWorkbook workbook = null;
                // The path is relative to the site and is mapped to disk here.
                string str = HttpContext.Current.Server.MapPath(fileName);
                FileStream stream = File.OpenRead(str);
                // ".xlsx" is tested first because ".xls" is also contained in it; any other
                // extension leaves workbook null, and the outer catch then handles the error.
                if (fileName.IndexOf(".xlsx") > 0)
                {
                    workbook = new XSSFWorkbook(stream);
                }
                else if (fileName.IndexOf(".xls") > 0)
                {
                    workbook = new HSSFWorkbook(stream);
                }
                stream.Close();
                stream.Close();
                ISheet sheetAt = workbook.GetSheetAt(0);
                for (int i = 0; i <= sheetAt.LastRowNum; i++)
                {
                    IRow row = sheetAt.GetRow(i);
                    // Row 0 must hold the three expected headings in columns 0–2; a wrong or
                    // unreadable header stops parsing with nothing queued.
                    if (i == 0)
                    {
                        try
                        {
                            if (!row.GetCell(0).ToString().Equals("车牌号") || !row.GetCell(1).ToString().Equals("免费开始时间") || !row.GetCell(2).ToString().Equals("免费结束时间"))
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
                    else if (row != null)
                    {
                        // Columns: 0 plate, 1 start, 2 end, 3 OnlyOne as an integer, 4 name, 5
                        // mobile, 6 comment; a missing or unparseable cell leaves that field
                        // unset.
                        ImportCarDiscountInfo item = new ImportCarDiscountInfo();
                        try
                        {
                            item.CarNo = row.GetCell(0).ToString().Trim();
                        }
                        catch
                        {
                        }
                        try
                        {
                            item.StartTime = row.GetCell(1).ToString().Trim();
                        }
                        catch
                        {
                        }
                        try
                        {
                            item.EndTime = row.GetCell(2).ToString().Trim();
                        }
                        catch
                        {
                        }
                        try
                        {
                            item.OnlyOne = Convert.ToInt32(row.GetCell(3).ToString().Trim());
                        }
                        catch
                        {
                        }
                        if (row.GetCell(4) != null && !string.IsNullOrEmpty(row.GetCell(4).ToString().Trim()))
                        {
                            item.Name = row.GetCell(4).ToString().Trim();
                        }
                        if (row.GetCell(5) != null && !string.IsNullOrEmpty(row.GetCell(5).ToString().Trim()))
                        {
                            item.Mobile = row.GetCell(5).ToString().Trim();
                        }
                        if (row.GetCell(6) != null && !string.IsNullOrEmpty(row.GetCell(6).ToString().Trim()))
                        {
                            item.Comment = row.GetCell(6).ToString().Trim();
                        }
                        // A row without plate, start or end aborts the whole import before
                        // anything is inserted, because inserts happen only in the second pass.
                        if (string.IsNullOrWhiteSpace(item.CarNo) || string.IsNullOrWhiteSpace(item.StartTime) || string.IsNullOrWhiteSpace(item.EndTime))
                        {
                            result.Msg = "导入失败,请检查导入文件!";
                            result.IsSuccess = false;
                            result.Data = null;
                            return new JsonResult { Data = result };
                        }
                        lsCarInfo.Add(item);
                    }
                }
                workbook.CloneSheet(0);
                workbook.Close();
            }
            catch (Exception)
            {
                // Any exception while reading the file ends up with this message; rows parsed
                // before it stay queued.
                result.Msg = "重复上传文件！请重新打开进行上传！\r\n";
            }
            if ((lsCarInfo != null) && (lsCarInfo.Count > 0))
            {
                foreach (ImportCarDiscountInfo info in lsCarInfo)
                {
                    Park_YC_Discount model = new Park_YC_Discount();
                    try
                    {
                        try
                        {
                            model.LicensePlate = info.CarNo;
                            // A date that cannot be converted stops the import, but rows already
                            // inserted in earlier passes of this loop remain.
                            model.StartTime = Convert.ToDateTime(info.StartTime);
                            model.EndTime = Convert.ToDateTime(info.EndTime);
                            // Any non-zero OnlyOne counts as single-use.
                            model.OnlyOne = Convert.ToBoolean(info.OnlyOne);
                            model.Name = info.Name;
                            model.Mobile = info.Mobile;
                            model.Comment = info.Comment;
                        }
                        catch
                        {
                            result.Msg = "导入失败,请检查导入文件!";
                            result.IsSuccess = false;
                            result.Data = null;
                            return new JsonResult { Data = result };
                        }
                        // A row is inserted only if no identical plate/start/end record exists, it
                        // overlaps no window for the plate, and start is before end; rejected rows
                        // are skipped silently.
                        if (!ExistCarDiscount(info) && CheckCouponTimeValid(false, model) && model.StartTime < model.EndTime)
                        {
                            AddCarDiscount(info);
                            lsAddCarInfo.Add(info);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Success means at least one row was added; Data then holds the added rows as JSON.
            result.IsSuccess = false;
            if ((lsAddCarInfo != null) && (lsAddCarInfo.Count > 0))
            {
                result.IsSuccess = true;
                result.Data = JSON.Encode(lsAddCarInfo);
            }
            else
            {
                // An earlier error message is kept; the generic "no matching records" text is used
                // only when none was set.
                if (string.IsNullOrWhiteSpace(result.Msg))
                {
                    result.Msg = "没有符合条件的记录";
                }
            }
            return new JsonResult { Data = result };
        }
        /// <summary>
        /// 判断已存在车牌折扣信息
        /// </summary>
        /// <param name="objCarDiscount"></param>
        /// <returns></returns>
        private bool ExistCarDiscount(ImportCarDiscountInfo objCarDiscount)
        {
            // Exact match on plate and on the start and end texts as they appear in the file, so
            // it finds only duplicates with the same window.
            string strSql = "select count(*) from Park_YC_Discount where LicensePlate = '" + EscapeSql(objCarDiscount.CarNo) + "' and StartTime='" + EscapeSql(objCarDiscount.StartTime) + "' and EndTime='" + EscapeSql(objCarDiscount.EndTime) + "'";
            int count = Service.GetSingle<int>(strSql);
            return count > 0;
        }
        /// <summary>
        /// 增加免费车牌
        /// </summary>
        /// <param name="objCarDiscount"></param>
        private void AddCarDiscount(ImportCarDiscountInfo objCarDiscount)
        {
            // Start and end are inserted as the raw file text; EscapeSql turns a missing name,
            // mobile or comment into an empty string rather than NULL.
            string strSql = "insert into Park_YC_Discount(LicensePlate,StartTime,EndTime,Status,COperID,CDateTime,OnlyOne,Name,Mobile,Comment)values('" + EscapeSql(objCarDiscount.CarNo) + "','" + EscapeSql(objCarDiscount.StartTime) + "','" + EscapeSql(objCarDiscount.EndTime) + "',0," + base.OperID + ",'" + DateTime.Now + "'," + objCarDiscount.OnlyOne + ",'" + EscapeSql(objCarDiscount.Name) + "','" + EscapeSql(objCarDiscount.Mobile) + "','" + EscapeSql(objCarDiscount.Comment) + "');";
            Service.Excute(strSql);
            //write discount log
            Park_YC_Discount model = new Park_YC_Discount();
            model.LicensePlate = objCarDiscount.CarNo;
            model.StartTime = Convert.ToDateTime(objCarDiscount.StartTime);
            model.EndTime = Convert.ToDateTime(objCarDiscount.EndTime);
            model.COperID = OperID;
            model.CDateTime = DateTime.Now;
            model.Status = 0;
            model.Name = objCarDiscount.Name;
            model.Mobile = objCarDiscount.Mobile;
            model.Comment = objCarDiscount.Comment;
            InsertDiscountLog("导入", model);
        }
        /// <summary>
        /// 插入折扣记录
        /// </summary>
        /// <param name="OperationName"></param>
        /// <param name="model"></param>
        private void InsertDiscountLog(string OperationName, Park_YC_Discount model)
        {
            // Nothing is logged without a record or an operation name.
            if (model == null || string.IsNullOrEmpty(OperationName))
            {
                return;
            }
            try
            {

                // Records tied to a business or discount id above zero are not logged; only
                // plate-only free-time records reach the log.
                if ((model.DiscountID ?? 0) > 0 || (model.BusinessID ?? 0) > 0)
                {
                    return;
                }
            }
            catch
            {
            }
            Park_YCDiscountLog discountLog = new Park_YCDiscountLog();
            discountLog.OperationName = OperationName;
            discountLog.StartTime = model.StartTime;
            discountLog.EndTime = model.EndTime;
            discountLog.LicensePlate = model.LicensePlate;
            discountLog.Status = model.Status;
            // The log records the operator who performed this action, not the record's creator.
            discountLog.COperID = OperID;
            discountLog.OperTime = DateTime.Now;
            Service.Insert(discountLog, new[] { "AutoID" }, true, "Park_YCDiscountLog");
        }
        /// <summary>
        /// Builds the listing columns for one record and returns null when the id does not exist.
        /// The row number is computed over the whole table before the id filter is applied.
        /// </summary>
        private Park_YC_DisCountList GetDiscountListById(int id)
        {
            string sql = @"  select *  from ( 
            select A.AutoID ,A.LicensePlate ,Convert(varchar(16),A.StartTime,20) StartTime,Convert(varchar(16),A.EndTime,20) EndTime 
            ,A.BusinessID  ,B.BusinessName ,A.DiscountID,A.OnlyOne,C.DiscountName,D.OperName,A.Status,Convert(varchar(16),A.CDateTime,20) CDateTime 
            ,E.OperName as MOperName,Convert(varchar(16),A.MDateTime,20) MDateTime
            ,ROW_NUMBER() over (order by  A.CDatetime desc) as rowId 
            from Park_YC_Discount A left join Park_BusinessSet B on A.BusinessID=B.BusinessID
            left join Park_DiscountSet C on A.BusinessID=C.BusinessID and A.DiscountID=C.DiscountID
            left join Pub_Operator D on A.COperID=D.OperID    left join Pub_Operator E on A.MOperID=E.OperID ) b
            where b.AutoId =  " + id + "";
            List<Park_YC_DisCountList> dis_List = Service.Query<Park_YC_DisCountList>(sql).ToList();
            if (dis_List.Count < 1)
                return null;
            else
            {
                return dis_List[0];
            }
        }

        private Park_YC_Discount GetDiscountById(int id)
        {
            // Reads the raw row and maps it by hand, so NULL columns stay unset on the entity.
            string sql = "select * from Park_YC_Discount where AutoID=" + id + "  order by AutoID ";
            DataTable dt = Service.QueryTable(sql);
            if (dt.Rows.Count < 1)
                return null;
            DataRow dr = dt.Rows[0];
            Park_YC_Discount d = new Park_YC_Discount();
            d.StartTime = Convert.ToDateTime(dr["StartTime"].ToString());
            d.EndTime = Convert.ToDateTime(dr["EndTime"].ToString());
            d.LicensePlate = dr["LicensePlate"].ToString();
            var status = dr["Status"].ToString();
            d.Status = Convert.ToInt32(dr["Status"].ToString());
            if (dr["BusinessID"] != DBNull.Value)
                d.BD = dr["BusinessID"].ToString() + ":" + dr["DiscountID"].ToString();
            if (dr["Name"] != DBNull.Value)
                d.Name = dr["Name"].ToString();
            if (dr["Mobile"] != DBNull.Value)
                d.Mobile = dr["Mobile"].ToString();
            if (dr["OnlyOne"] != DBNull.Value)
                d.OnlyOne = Convert.ToBoolean(dr["OnlyOne"]);
            if (dr["Comment"] != DBNull.Value)
                d.Comment = dr["Comment"].ToString();
            return d;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Null becomes an empty string, and each quote is doubled, e.g. O'Brien becomes
            // O''Brien, so the value stays inside its quoted SQL literal.
            return (value ?? "").Replace("'", "''");
        }
    }
}
