/*
 * Serves AJAX requests for department records through the same reflection dispatch: the "method"
 * value names a public handler, which reads request values, calls the Pub_HR_Dept business layer
 * and writes the result. Queries are scoped by an OrgType read from the query string, defaulting
 * to 0, so lists, inserts and duplicate checks work within one organisation type. Save responses
 * are plain text, either "success" or a message, rather than JSON. Each successful write clears
 * DataCache. RemovePubHRDeptCheck reports how many departments have a given department as parent.
 */
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public partial class PubHrDept : BasePage
    {
        #region Method Invoker
        /// <summary>
        /// Only public handlers are found by this lookup. An unknown name throws before the try.
        /// Exceptions raised inside a handler arrive wrapped by reflection, so the written message
        /// is the wrapper's and the original exception is its InnerException.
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
        /// Null or empty input passes through, as does a string of only word characters and dots
        /// such as "DeptName". Anything else becomes null.
        /// </summary>
        private static string SortFieldOf(string field)
        {
            return string.IsNullOrEmpty(field) || Regex.IsMatch(field, @"^[\w.]+$") ? field : null;
        }

        /// <summary>
        /// Only null, empty, "asc" or "desc" in any letter case survive; other values become null.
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
        public void SearchPubHRDept()
        {
            string key = UBB.SafeCode(Request["key"]);
            // The zero-based client index becomes one-based: "0" becomes 1, a missing value
            // becomes 0 and then 1, and "-3" becomes -2 and is clamped to 1.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = SortFieldOf(Request["sortField"]);
            string sortOrder = SortOrderOf(Request["sortOrder"]);

            int OrgType = 0;
            // OrgType must appear in the query string itself, not only in form data; when it is
            // absent or non-numeric it ends as 0. The empty block exists only so the else can
            // reset the value.
            if (Request.QueryString.AllKeys.Contains("OrgType") && int.TryParse(Request["OrgType"], out OrgType)) { }
            else
            {
                OrgType = 0;
            }


            StringBuilder strWhere = new StringBuilder();
            // The OrgType filter is always present, so the keyword is appended with AND. Single
            // quotes in the keyword are doubled, so "O'Neil" is matched as the literal text O'Neil
            // inside the LIKE pattern.
            strWhere.AppendFormat(" where OrgType = {0} ", OrgType);

            //有过滤条件
            if (!string.IsNullOrWhiteSpace(key))
            {
                strWhere.AppendFormat(" AND (DeptName like '%{0}%' ) ", key.Replace("'", "''"));
            }
            var ht = BLL.Pub_HR_Dept.Instance().GetList(pageSize, pageIndex, strWhere.ToString(), sortField, sortOrder);
            string jsonStr = JSON.Encode(ht);
            Response.Write(jsonStr);
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        public void SavePubHRDept()
        {
            //获取当前地址
            string path = Request.Url.ToString();
            string data = Request["data"];

            // Read once for the whole batch. It is applied to new rows and to the duplicate check,
            // while an updated row keeps whatever OrgType the posted data carried.
            int OrgType = 0;
            if (Request.QueryString.AllKeys.Contains("OrgType") && int.TryParse(Request["OrgType"], out OrgType)) { }
            else
            {
                OrgType = 0;
            }
            var arrayList = JSON.Decode(data) as ArrayList;
            foreach (Hashtable htable in arrayList)
            {
                int tempID = 0;
                try
                {
                    // The ID is read straight from the row rather than from the entity. A missing
                    // or non-numeric DeptID throws here and is caught, leaving 0 so the row is
                    // treated as new.
                    tempID = Convert.ToInt32(htable["DeptID"].ToString());
                }
                catch
                {


                }

                Entity.Pub_HR_Dept pmodel = null;
                Entity.Pub_HR_Dept model = new Entity.Pub_HR_Dept(htable);
                // New rows get matching creation and last-modified stamps. Existing rows copy
                // their creation fields from the stored record and refresh only the last-modified
                // pair.
                if (tempID < 1)
                {
                    model.CDateTime = DateTime.Now;
                    model.COperID = pageMember.OperID;
                    model.LMOperID = model.COperID;
                    model.LMDateTime = model.CDateTime;
                    model.OrgType = OrgType;
                }
                else
                {
                    pmodel = BLL.Pub_HR_Dept.Instance().GetModel(tempID);
                    model.CDateTime = pmodel.CDateTime;
                    model.COperID = pmodel.COperID;
                    model.LMDateTime = DateTime.Now;
                    model.LMOperID = pageMember.OperID;
                }

                if (tempID > 0)
                {

                    // Duplicates are checked by name together with the row's ID, parent department
                    // and OrgType. Each row writes its own text, so a batch of two rows can write
                    // "success" twice or a mix of messages.
                    if (BLL.Pub_HR_Dept.Instance().Exists(model.DeptName, tempID, model.PDeptID, OrgType))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {
                            BLL.Pub_HR_Dept.Instance().Update(model);
                            Response.Write("success");
                            // Runs only after the update succeeded, so a failed update leaves the
                            // cache as it was.
                            DataCache.ClearCache();
                            WriteLog("", "", 13, 2, BasePage.T("部门"), model.DeptName, 0, 0, "");
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message.ToString());
                        }
                    }
                }
                else
                {
                    if (BLL.Pub_HR_Dept.Instance().Exists(model.DeptName, tempID, model.PDeptID, OrgType))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {
                            BLL.Pub_HR_Dept.Instance().Add(model);
                            Response.Write("success");

                            DataCache.ClearCache();
                            WriteLog("", "", 13, 1, BasePage.T("部门"), model.DeptName, 0, 0, "");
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
        public void RemovePubHRDept()
        {

            string ids = Request["id"];
            if (String.IsNullOrEmpty(ids)) return;
            // ids is a comma list. Each department is read before its delete so its name can be
            // logged. A non-numeric entry throws mid-loop, after the earlier deletions have
            // already run.
            string[] iArry = ids.Split(',');
            for (int i = 0, length = iArry.Length; i < length; i++)
            {
                String theId = iArry[i];
                Entity.Pub_HR_Dept pmodel = BLL.Pub_HR_Dept.Instance().GetModel(Convert.ToInt32(theId));
                BLL.Pub_HR_Dept.Instance().Delete(Convert.ToInt32(theId));
                WriteLog("", "", 13, 3, BasePage.T("部门"), pmodel.DeptName, 0, 0, "");
            }
        }

        /// <summary>
        /// Writes the totalCount of departments whose PDeptID equals the given id. A non-numeric id
        /// counts those with PDeptID=0.
        /// </summary>
        public void RemovePubHRDeptCheck()
        {
            string ids = Request["id"];
            int deptID;
            int.TryParse(ids, out deptID);
            int totalCount = 0;
            IList<Entity.Pub_HR_Dept> list = BLL.Pub_HR_Dept.Instance().GetList(100, 1, " where PDeptID=" + deptID, "", ref totalCount);
            Response.Write(totalCount.ToString());
        }

        /// <summary>
        /// 根据IDS获取单行数据
        /// </summary>
        public void GetPubHRDeptInfo()
        {
            try
            {
                string ids = Request["id"];
                Entity.Pub_HR_Dept model = BLL.Pub_HR_Dept.Instance().GetModel(Convert.ToInt32(ids));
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
        public void GetPubHRDeptInfoName()
        {
            try
            {
                string ids = Request["id"];
                Entity.Pub_HR_Dept model = BLL.Pub_HR_Dept.Instance().GetModel(Convert.ToInt32(ids));
                // Exceptions are swallowed, so a bad id produces an empty response.
                Response.Write(model.DeptName);
            }
            catch (Exception)
            {

            }
        }

        public void GetAll()
        {
            int totalCount = 0;

            int OrgType = 0;
            if (Request.QueryString.AllKeys.Contains("OrgType") && int.TryParse(Request["OrgType"], out OrgType)) { }
            else
            {
                OrgType = 0;
            }
            StringBuilder strWhere = new StringBuilder();
            // OrgType 2 selects both type 0 and type 1 departments. Any other value, including the
            // default 0, filters on that value alone. Up to 10000 rows come back in one page.
            if (OrgType == 2)
            {
                strWhere.Append(" where (OrgType = 0 OR OrgType = 1) ");
            }
            else
            {
                strWhere.AppendFormat(" where OrgType = {0} ", OrgType);
            }




            IList<Entity.Pub_HR_Dept> list = BLL.Pub_HR_Dept.Instance().GetList(10000, 1, strWhere.ToString(), "", ref totalCount);
            Response.Write(JSON.Encode(list));
        }

    }
}
