/*
 * Handles operation-log requests from a web front end. Each request names a public method of this
 * page in its "method" parameter; Page_Load finds that method by reflection and invokes it with no
 * arguments. The invoked method reads its own inputs from the request and writes its answer
 * straight to the response, usually as JSON. Searching, saving, deleting and fetching a single
 * record all go through the Sys_OperLog business object. An exception from the invoked method
 * becomes a JSON object with error -1, and AfterInvoke runs whenever invocation was attempted.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;


namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public partial class SysOperLog : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
            string methodName = Request["method"];
            Type m = this.GetType();

            // GetMethod by name alone matches only public methods, case-sensitively. When it
            // returns null, the exception is thrown before the try block, so it is not written as
            // JSON and AfterInvoke does not run.
            System.Reflection.MethodInfo mi = m.GetMethod(methodName);
            if (mi == null)
                throw new Exception("method is null");

            try
            {
                BeforeInvoke(methodName);
                // Reflection wraps any exception thrown by the target in a
                // TargetInvocationException. The message written at 41 is therefore that wrapper's
                // message.
                mi.Invoke(this, null);

            }
            catch (Exception ex)
            {
                Hashtable errors = new Hashtable();
                errors["error"] = -1;
                errors["message"] = ex.Message;
                errors["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(errors));
            }
            finally
            {
                AfterInvoke(methodName);
            }
        }
        protected void BeforeInvoke(string methodName)
        {

        }
        protected void AfterInvoke(string methodName)
        {
        }

        #region 检索操作日志
        /// <summary>
        /// 检索操作日志
        /// </summary>
        public void SearchSysOperLog()
        {
            string key = UBB.SafeCode(Request["key"]);
            // The client sends a zero-based page index, which becomes one-based here. "0" gives 1,
            // a missing value gives Convert.ToInt32(null) = 0 and then 1, and "-5" gives -4, which
            // the check below raises to 1.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]); pageIndex++;
            // A missing pageSize converts to 0 and is passed to GetList unchanged.
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = Request["sortField"];
            string sortOrder = Request["sortOrder"];
            // A sort field is kept only when it names a public property or field of the entity,
            // ignoring case. Otherwise it becomes null and GetList gets no sort column.
            if (!string.IsNullOrEmpty(sortField) && !IsSysOperLogMember(sortField))
            {
                sortField = null;
            }
            // Only "asc" or "desc" in any letter case survive; any other order is dropped.
            if (!string.IsNullOrEmpty(sortOrder)
                && !string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(sortOrder, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sortOrder = null;
            }
            if (!string.IsNullOrWhiteSpace(key))
            {
                // The key is turned into a where fragment with single quotes doubled, so ab'c
                // becomes like '%ab''c%'. An empty or whitespace key is passed on as it came.
                key = string.Format(" where (WorkStationNo like '%{0}%' ) ", key.Replace("'", "''"));
            }

            Hashtable result = BLL.Sys_OperLog.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);

            string json = JSON.Encode(result);
            Response.Write(json);
        }

        /// <summary>
        /// Matches case-insensitively against the public instance properties and fields of the
        /// Sys_OperLog entity.
        /// </summary>
        private static bool IsSysOperLogMember(string name)
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase;
            Type entityType = typeof(TordeNia.CardSystem.Role.Entity.Sys_OperLog);
            return entityType.GetProperty(name, flags) != null || entityType.GetField(name, flags) != null;
        }
        #endregion

        #region 保存操作日志
        /// <summary>
        /// 保存操作日志
        /// </summary>
        public void SaveSysOperLog()
        {
            string sid = Request.Url.ToString();

            string data = Request["data"];
            // The data parameter must decode to a JSON array of objects, or this cast fails.
            ArrayList arrayList = (ArrayList)JSON.Decode(data);

            foreach (Hashtable ht in arrayList)
            {
                // Description, WorkStationNo, LogID1 and ErrorDesc must be present in each row;
                // calling ToString on a missing key throws.
                string Description = ht["Description"].ToString();

                DateTime OperDateTime = DateTime.Now;

                string WorkStationNo = ht["WorkStationNo"].ToString();

                string LogID1 = ht["LogID1"].ToString();

                // Numeric fields fall back to 0 when they are missing or not numbers, because the
                // conversion error is swallowed.
                int LogID2 = 0; try { LogID2 = Convert.ToInt32(ht["LogID2"].ToString()); }
                catch { }
                int LogID3 = 0; try { LogID3 = Convert.ToInt32(ht["LogID3"].ToString()); }
                catch { }
                try { LogID2 = Convert.ToInt32(ht["LogID2"].ToString()); }
                catch { }

                int OperResult = 0; try { OperResult = Convert.ToInt32(ht["OperResult"].ToString()); }
                catch { }

                int ErrorID = 0; try { ErrorID = Convert.ToInt32(ht["ErrorID"].ToString()); }
                catch { }

                string ErrorDesc = ht["ErrorDesc"].ToString();

                // The operator always comes from the logged-in member, never from the posted data.
                int OperID = pageMember.OperID;
                int AutoID = 0; try { AutoID = Convert.ToInt32(ht["AutoID"].ToString()); }
                catch { }

                TordeNia.CardSystem.Role.Entity.Sys_OperLog sysOperLog;
                // An AutoID below 1 marks a new record. Only new records get the current time; an
                // existing record keeps its stored OperDateTime.
                if (AutoID < 1)
                {
                    sysOperLog = new TordeNia.CardSystem.Role.Entity.Sys_OperLog();
                    sysOperLog.OperDateTime = OperDateTime; ;
                }
                else
                {
                    sysOperLog = BLL.Sys_OperLog.Instance().GetModel(AutoID);
                }



                sysOperLog.AutoID = AutoID;
                sysOperLog.Description = Description;
                sysOperLog.ErrorDesc = ErrorDesc;
                sysOperLog.ErrorID = ErrorID;
                sysOperLog.LogID1 = LogID1;
                sysOperLog.LogID2 = LogID2;
                sysOperLog.LogID3 = LogID3;
                sysOperLog.OperID = OperID;
                sysOperLog.OperResult = OperResult;
                sysOperLog.WorkStationNo = WorkStationNo;


                if (AutoID > 0)
                {
                    try
                    {
                        BLL.Sys_OperLog.Instance().Update(sysOperLog);
                        // "success" is written once per saved row, so two rows produce
                        // "successsuccess". The cache is cleared after every write.
                        Response.Write("success");

                        TordeNia.CardSystem.Function.DataCache.ClearCache();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    try
                    {
                        BLL.Sys_OperLog.Instance().Add(sysOperLog);
                        Response.Write("success");
                        TordeNia.CardSystem.Function.DataCache.ClearCache();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }
        #endregion

        #region 删除操作日志
        /// <summary>
        /// 删除操作日志
        /// </summary>
        public void RemoveSysOperLog()
        {
            // Expects comma-separated numeric ids. An empty value returns without writing
            // anything.
            string ids = Request["id"];
            if (string.IsNullOrEmpty(ids))
                return;
            string[] idArray = ids.Split(',');

            for (int i = 0, j = idArray.Length; i < j; i++)
            {
                string id = idArray[i];

                // A non-numeric id throws at that point, after the earlier ids have already been
                // deleted.
                BLL.Sys_OperLog.Instance().Delete(Convert.ToInt32(id));
            }
        }
        #endregion

        #region 根据id获取
        /// <summary>
        /// 根据id获取
        /// </summary>
        public void GetSysOperLogInfo()
        {
            string id = Request["id"];
            // A missing id converts to 0, which is passed to GetModel.
            Entity.Sys_OperLog operLog = BLL.Sys_OperLog.Instance().GetModel(Convert.ToInt32(id));
            string json = JSON.Encode(operLog);
            Response.Write(json);

        }
        #endregion
    }
}
