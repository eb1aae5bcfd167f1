/*
 * Serves AJAX requests for duty records through reflection dispatch on the "method" value. Each
 * public handler reads the request, calls the Pub_HR_Duty business layer and writes JSON or plain
 * text. Saves take a JSON array of rows, choose insert or update from each row's DutyID and check
 * for a duplicate DutyName. On success they write "success", clear DataCache and log the change.
 * Reads come as a paged, sorted search filtered by name, a single row, a name only, or the whole
 * list.
 */
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public partial class PubHrDuty : BasePage
    {
        #region Method Invoker
        /// <summary>
        /// Only public handlers are reachable by this lookup. An unknown name throws before the
        /// try. A handler's own exception reaches the catch wrapped by reflection, so the message
        /// written is the wrapper's and the original is its InnerException.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string name = Request["method"];
            var callType = GetType();
            MethodInfo mi = callType.GetMethod(name);

            if (mi == null)
                throw new Exception("method is null");

            try
            {
                mi.Invoke(this, null);
            }
            catch (Exception ex)
            {
                var result = new Hashtable();
                result["error"] = -1;
                result["message"] = ex.Message;
                result["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(result));
            }
        }
        #endregion

        /// <summary>
        /// Keeps null, empty, or a string of only word characters and dots such as "DutyName"; any
        /// other value becomes null.
        /// </summary>
        private static string SortFieldOf(string field)
        {
            return string.IsNullOrEmpty(field) || Regex.IsMatch(field, @"^[\w.]+$") ? field : null;
        }

        /// <summary>
        /// Keeps null, empty, "asc" or "desc" ignoring case; any other value becomes null.
        /// </summary>
        private static string SortOrderOf(string order)
        {
            return string.IsNullOrEmpty(order)
                || order.Equals("asc", StringComparison.OrdinalIgnoreCase)
                || order.Equals("desc", StringComparison.OrdinalIgnoreCase) ? order : null;
        }

        /// <summary>
        /// 分页数据
        /// </summary>
        public void SearchPubHRDuty()
        {
            string key = UBB.SafeCode(Request["key"]);
            // Converts the zero-based client index to one-based: a missing value becomes 0 and
            // then 1, "2" becomes 3, and negatives are clamped to 1 below.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = SortFieldOf(Request["sortField"]);
            string sortOrder = SortOrderOf(Request["sortOrder"]);
            //有过滤条件
            if (!string.IsNullOrWhiteSpace(key))
            {
                // The keyword becomes a LIKE filter on DutyName with single quotes doubled. An
                // empty or whitespace-only key is passed on unchanged as the filter.
                key = " where (DutyName like '%" + key.Replace("'", "''") + "%' ) ";
            }
            var ht = BLL.Pub_HR_Duty.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);
            string jsonStr = JSON.Encode(ht);
            Response.Write(jsonStr);
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        public void SavePubHRDuty()
        {
            //获取当前地址
            string path = Request.Url.ToString();
            string data = Request["data"];
            // Requires a JSON array. A non-array body yields null and the foreach throws, which
            // Page_Load reports as an error object.
            var arrayList = JSON.Decode(data) as ArrayList;
            foreach (Hashtable htable in arrayList)
            {
                int tempID = 0;
                try
                {
                    // A missing or non-numeric DutyID lands in the empty catch and leaves 0, so
                    // the row is inserted as new.
                    tempID = Convert.ToInt32(htable["DutyID"].ToString());
                }
                catch
                {


                }
                Entity.Pub_HR_Duty model = new Entity.Pub_HR_Duty(htable);
                // New rows share one timestamp and operator for both the creation and
                // last-modified pairs. Updates keep the stored creation pair and refresh only the
                // last-modified pair.
                if (tempID < 1)
                {
                    model.CDateTime = DateTime.Now;
                    model.COperID = pageMember.OperID;
                    model.LMOperID = model.COperID;
                    model.LMDateTime = model.CDateTime;
                }
                else
                {
                    Entity.Pub_HR_Duty pmodel = BLL.Pub_HR_Duty.Instance().GetModel(tempID);
                    model.CDateTime = pmodel.CDateTime;
                    model.COperID = pmodel.COperID;
                    model.LMDateTime = DateTime.Now;
                    model.LMOperID = pageMember.OperID;
                }

                if (tempID > 0)
                {

                    // Only the name and ID go to the duplicate check. Each row writes its own
                    // response text, so a batch produces one message per row.
                    if (BLL.Pub_HR_Duty.Instance().Exists(model.DutyName, tempID))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {
                            BLL.Pub_HR_Duty.Instance().Update(model);
                            Response.Write("success");
                            // Cleared only after a successful write, so a failed update or a
                            // duplicate leaves the cache untouched.
                            DataCache.ClearCache();
                            WriteLog("", "", 13, 2, BasePage.T("岗位"), model.DutyName, 0, 0, "");
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message.ToString());
                        }
                    }
                }
                else
                {
                    if (BLL.Pub_HR_Duty.Instance().Exists(model.DutyName, tempID))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {
                            BLL.Pub_HR_Duty.Instance().Add(model);
                            Response.Write("success");

                            DataCache.ClearCache();
                            WriteLog("", "", 13, 1, BasePage.T("岗位"), model.DutyName, 0, 0, "");
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void RemovePubHRDuty()
        {

            string ids = Request["id"];
            if (String.IsNullOrEmpty(ids)) return;
            // The comma list is processed in order. Each duty is read first so its name can be
            // logged after the delete. A non-numeric entry throws partway, after the earlier ids
            // have already been removed.
            string[] iArry = ids.Split(',');
            for (int i = 0, length = iArry.Length; i < length; i++)
            {
                String theId = iArry[i];
                Entity.Pub_HR_Duty pmodel = BLL.Pub_HR_Duty.Instance().GetModel(Convert.ToInt32(theId));
                BLL.Pub_HR_Duty.Instance().Delete(Convert.ToInt32(theId));
                WriteLog("", "", 13, 3, BasePage.T("岗位"), pmodel.DutyName, 0, 0, "");
            }
        }

        /// <summary>
        /// Writes only the totalCount of duties whose PDutyID equals the id. A non-numeric id
        /// counts those with PDutyID=0.
        /// </summary>
        public void RemovePubHRDutyCheck()
        {
            string ids = Request["id"];
            int dutyID;
            int.TryParse(ids, out dutyID);
            int totalCount = 0;
            IList<Entity.Pub_HR_Duty> list = BLL.Pub_HR_Duty.Instance().GetList(100, 1, " where PDutyID=" + dutyID, "", ref totalCount);
            Response.Write(totalCount.ToString());
        }

        /// <summary>
        /// 根据ID获取单行数据
        /// </summary>
        public void GetPubHRDutyInfo()
        {
            try
            {
                string ids = Request["id"];
                Entity.Pub_HR_Duty model = BLL.Pub_HR_Duty.Instance().GetModel(Convert.ToInt32(ids));
                string jsonSting = JSON.Encode(model);
                Response.Write(jsonSting);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 根据ID获取名称
        /// </summary>
        public void GetPubHRDutyInfoName()
        {
            try
            {
                string ids = Request["id"];
                Entity.Pub_HR_Duty model = BLL.Pub_HR_Duty.Instance().GetModel(Convert.ToInt32(ids));
                // Any failure is swallowed and nothing is written.
                Response.Write(model.DutyName);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public void GetAll()
        {
            // The parameterless GetList returns the full list, written as one JSON array.
            IList<Entity.Pub_HR_Duty> list = BLL.Pub_HR_Duty.Instance().GetList();
            Response.Write(JSON.Encode(list));
        }

    }

}
