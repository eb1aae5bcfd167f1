/*
 * Serves a list of license plates that get daily free parking time, answering requests for
 * listing, loading, saving and deleting entries and for plate suggestions. Page_Load reads the
 * "method" request value, looks up a public instance method declared in this class by that name
 * and invokes it through reflection. Most handlers write JSON straight to the response, while
 * GetLicenses returns an ActionResult that Page_Load executes. An exception thrown during the
 * invoked call is caught and written back as a JSON object instead of the normal reply.
 * SaveFreeTimeData and Remove both pass the same access check first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using TordeNia.CardSystem.Role.WebUI;
using System.Reflection;
using TordeNia.CardSystem.Function;
using TordeNia.Common.Data;
using TordeNia.Web.Result;
using TordeNia.Common;
using TordeNia.CardSystem.Function.Utils;
using System.Collections;
using PELVOTO.BLL;
using PELVOTO.Entity;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;


namespace PELVOTO.WebUI.Business.ParkTariff.service
{
    /// <summary>
    /// 免费时长名单服务
    /// </summary>
    public class FreePayService1 : BasePage
     {

        #region 页面数据
        /// <summary>
        /// 页面上方法回调方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string methodName = Request["method"];
            Type type = this.GetType();
            // DeclaredOnly limits the lookup to methods written in this class, so public members
            // inherited from BasePage cannot be reached. A missing "method" value makes GetMethod
            // throw ArgumentNullException here, outside the try, so that error is not turned into
            // JSON.
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null)
                throw new Exception("method is null");

            try
            {
                // A handler with exactly one parameter receives the raw "key" request value, and
                // any other handler gets no arguments. Void handlers yield null, so nothing extra
                // is executed. Exceptions raised inside the handler reach the catch wrapped in a
                // TargetInvocationException.
                ActionResult result = method.Invoke(this, method.GetParameters().Length == 1 ? new object[] { Request["key"] } : null) as ActionResult;
                if (result != null)
                    result.ExecuteResult(new HttpContextWrapper(Context));
            }
            catch (Exception ex)
            {
                // The error reply carries error = -1 with the caught exception's message and stack
                // trace.
                Hashtable ht = new Hashtable();
                ht["error"] = -1;
                ht["message"] = ex.Message;
                ht["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(ht));
            }
        }



        /// <summary>
        /// 查找免费时间列表
        /// </summary>
        public void SearchFreeTimeList()
        {
            string licensePlate = UBB.SafeCode(Context.Request["key"]);//牌照
            string queryExpired = UBB.SafeCode(Context.Request["val"]);//是否只查询有效期内的记录
            int pageIndex = Convert.ToInt32(Context.Request["pageIndex"]);
            // The client sends a zero-based page index, but GetList takes a one-based one. A
            // missing value converts to 0 and becomes 1. A value of -3 becomes -2 and is then
            // clamped to 1 below.
            pageIndex = pageIndex + 1;
            int pageSize = Convert.ToInt32(Context.Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = Context.Request["sortField"];
            string sortOrder = Context.Request["sortOrder"];

            string orderby = string.Empty;
            int count = 0;
            // The sort field is pasted into SQL text, so only names made entirely of word
            // characters are accepted. Any non-empty order other than "asc" becomes "desc", and an
            // empty order leaves the database default.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^\w+$"))
            {
                if (!string.IsNullOrWhiteSpace(sortOrder) && !sortOrder.Trim().Equals("asc", StringComparison.OrdinalIgnoreCase))
                {
                    sortOrder = "desc";
                }
                orderby = " order by " + sortField + " " + sortOrder;
            }
            if (!string.IsNullOrWhiteSpace(licensePlate))
            {
                // From here on licensePlate holds a WHERE condition rather than the plate. Single
                // quotes are doubled so the fragment stays inside the SQL literal, and the search
                // is a substring match.
                licensePlate = string.Format("LicensePlate like '%{0}%'", licensePlate.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(queryExpired) && queryExpired.Equals("true"))
            {
                // This runs only when "val" is exactly "true", case-sensitive. It keeps records
                // whose range covers the current moment, and that moment is formatted with the
                // server's current culture.
                string validFilter = string.Format("StartDateTime<='{0}' and EndDateTime>='{0}'", DateTime.Now);
                licensePlate = string.IsNullOrWhiteSpace(licensePlate) ? validFilter : licensePlate + " and " + validFilter;
            }
            // GetList fills count with the total by reference, but only the page of rows is sent
            // back.
            IList<Entity.Park_LicensePlateDiscount> list = BLL.Park_LicensePlateDiscount.Instance().GetList(pageSize, pageIndex, licensePlate, orderby, ref count);
            string re = JSON.Encode(list);
            Response.Write(re);
        }

        /// <summary>
        /// 根据Id获取详情
        /// </summary>
        public void GetModel()
        {
            string id = Request["id"];
            // A missing id converts to 0.
            Entity.Park_LicensePlateDiscount model = BLL.Park_LicensePlateDiscount.Instance().GetModel(Convert.ToInt32(id));
            string json = JSON.Encode(model);
            WJSON(json);
        }

        /// <summary>
        /// 获取操作员
        /// </summary>
        public void GetOperName()
        {
            string id = Request["id"];
            Entity.Pub_Operator model = BLL.Pub_Operator.Instance().GetModel(Convert.ToInt32(id));
            string json = JSON.Encode(model);
            WJSON(json);
        }

        /// <summary>
        /// 保存或更新
        /// </summary>
        public void SaveFreeTimeData()
        {
            base.CheckAccess("11020300");
            string data = Request["data"];
            // The payload is expected to be a JSON array of row objects. Each field is parsed in
            // its own try/catch, so a missing or malformed field falls back to 0 or an empty
            // string.
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable ht in list)
            {
                int autoId = 0;//记录ID
                try { autoId = Convert.ToInt32(ht["AutoId"].ToString()); }
                catch { }
                string licensePlate = string.Empty;//牌照
                try { licensePlate = ht["LicensePlate"].ToString(); }
                catch { }
                string startDateTime = string.Empty;//起始时间
                // The start is pinned to midnight and the end to 23:59:59, so whole days are
                // covered inclusively. A row whose start and end fall on the same day therefore
                // passes the check below.
                try { startDateTime = Convert.ToDateTime(ht["StartDateTime"].ToString()).ToString("yyyy-MM-dd 00:00:00"); }
                catch { }
                string endDateTime = string.Empty;//终止时间
                try { endDateTime = Convert.ToDateTime(ht["EndDateTime"].ToString()).ToString("yyyy-MM-dd 23:59:59"); }
                catch { }
                int everyDayFreeTime = 0;//每日免费停车时长
                try { everyDayFreeTime = Convert.ToInt32(ht["EveryDayFreeTime"].ToString()); }
                catch { }
                int cOperId = 0;//操作员
                try { cOperId = Convert.ToInt32(ht["COperID"].ToString()); }
                catch { }
                // If either date failed to parse, its string is empty and Convert.ToDateTime
                // throws FormatException. That stops the whole loop after earlier rows were
                // already written, and the cache clear at the end is skipped.
                if (Convert.ToDateTime(startDateTime) >= Convert.ToDateTime(endDateTime))
                {
                    Hashtable htTime = new Hashtable();
                    // Every row writes its own JSON object, so saving several rows writes several
                    // objects in sequence.
                    htTime.Add("Message", T("起始时间不能大于终止时间!"));
                    WJSON(htTime);
                    continue;
                }
                // For an existing id, only the modifier fields are stamped. If no record matches
                // the id, nothing is saved and nothing is written for that row.
                if (autoId > 0)
                {
                    Entity.Park_LicensePlateDiscount model = BLL.Park_LicensePlateDiscount.Instance().GetModel(autoId);
                    if (model != null)
                    {
                        model.LicensePlate = licensePlate;
                        model.StartDateTime = Convert.ToDateTime(startDateTime);
                        model.EndDateTime = Convert.ToDateTime(endDateTime);
                        model.EveryDayFreeTime = everyDayFreeTime;
                        model.MOperDateTime = DateTime.Now;
                        model.NOperID = cOperId;
                        bool isEidteSuccess = BLL.Park_LicensePlateDiscount.Instance().Update(model);
                        Hashtable htEdit = new Hashtable();
                        if (isEidteSuccess)
                        {
                            htEdit.Add("Message", T("保存成功!"));
                        }
                        else
                        {
                            htEdit.Add("Message", T("保存失败!"));
                        }
                        WJSON(htEdit);
                    }
                }
                else
                {
                    // A new record gets the creator fields instead. Add returning a value above 0
                    // counts as success.
                    Entity.Park_LicensePlateDiscount newModel = new Entity.Park_LicensePlateDiscount();
                    newModel.LicensePlate = licensePlate;
                    newModel.StartDateTime = Convert.ToDateTime(startDateTime);
                    newModel.EndDateTime = Convert.ToDateTime(endDateTime);
                    newModel.EveryDayFreeTime = everyDayFreeTime;
                    newModel.COperDateTime = DateTime.Now;
                    newModel.COperID = cOperId;
                    int freeTimeNo = BLL.Park_LicensePlateDiscount.Instance().Add(newModel);
                    Hashtable htAdd = new Hashtable();
                    if (freeTimeNo > 0)
                    {
                        htAdd.Add("Message", T("保存成功!"));
                    }
                    else
                    {
                        htAdd.Add("Message", T("保存失败!"));
                    }
                    WJSON(htAdd);
                }
            }
            // The cache is cleared once, after every row has been handled.
            DataCache.ClearCache();//刷新服务器端缓存
        }


        /// <summary>
        /// 删除免费时长名单
        /// </summary>
        public void Remove()
        {
            base.CheckAccess("11020300");
            string id = Request["id"];
            // A missing id converts to 0 before the delete.
            bool isDelSuccess = BLL.Park_LicensePlateDiscount.Instance().Delete(Convert.ToInt32(id));
            if (isDelSuccess)
            {
                WJSON(T("删除成功"));
            }
            else
            {
                WJSON(T("删除失败"));
            }
        }

        /// <summary>
        /// 牌照自动完成
        /// </summary>
        /// <param name="key">输入的关键字</param>
        /// <returns>返回牌照集合</returns>
        public ActionResult GetLicenses(string key)
        {
            // The key comes from Page_Load's "key" value; if it is null, Replace throws and the
            // error is reported as JSON. Suggestions are read from Park_InData rather than the
            // discount table, limited to 10 rows without removing duplicates, and the column is
            // aliased "text" for the caller.
            string connectionstr = System.Configuration.ConfigurationManager.ConnectionStrings["DBConnection"].ToString();
            DbContext db = new DbContext(connectionstr);
            string keyStr = key.Replace("'", "''");
            string sql = "Select top 10 LicensePlate as text from Park_InData where LicensePlate like '%{0}%'";
            sql = string.Format(sql, keyStr);
            IEnumerable<dynamic> list = db.Query(sql);
            return (new JsonResult()
            {
                Data = list
            });
        }

        #endregion

    }
}
