/*
 * Serves the dictionary-entry admin endpoints with the same reflection dispatch as the category
 * page. Page_Load looks up the public method named by "method" and invokes it, and each handler
 * reads Request and writes its reply directly to Response. Every entry belongs to one category
 * through CategoryID. The plain handlers take the category id or path from the client, while the
 * ByCode variants resolve it from a category code through Pub_Dict_Category's cache. Saves clear
 * DataCache after each successful write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Collections;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function.Utils;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    /// <summary>
    /// 字典数据
    /// </summary>
    public partial class DictInfo : BasePage
    {

        /// <summary>
        /// Only public parameterless methods are reachable by name. A missing method value makes
        /// GetMethod throw before the try block, and an unknown name trips the null check.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //方法从客户端传入
            //根据方法名，执行不同的方法
            String reqMethod = Request["method"];
            //获取当前类的类型
            Type t = this.GetType();
            //再获取当前类型的方法
            System.Reflection.MethodInfo m = (t.GetMethod(reqMethod));
            if (m == null) throw new Exception("method is null");
            try
            {
                // Errors thrown inside the handler arrive wrapped in TargetInvocationException, so
                // the message and stack trace written below describe the wrapper rather than the
                // original error.
                m.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // The error object is appended after anything the handler already wrote.
                Hashtable error = new Hashtable();
                error["error"] = -1;
                error["message"] = ex.Message;
                error["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(error));
            }
            finally { }

        }
        /// <summary>
        /// 字典数据搜索
        /// </summary>
        public void SearchDictInfo()
        {
            //查询关键字
            String key = TordeNia.CardSystem.Function.UBB.SafeCode(Request["key"]);
            // pids receives the same normalization as on the category page. If the value is null,
            // the Replace calls throw and the try skips them.
            string pids = TordeNia.CardSystem.Function.UBB.SafeCode(Request["pids"]);
            try
            {
                pids = pids.Replace("-", "0");
                pids = pids.Replace(",0", "");
            }
            catch
            { }
            //分页参数
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            // The zero-based client index becomes one-based, and missing or negative values end up
            // as page 1.
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            //排序参数
            string columnName = Request["sortField"];
            string columnOrder = Request["sortOrder"];
            if (!string.IsNullOrWhiteSpace(key))
            {
                // From here on, key holds the WHERE clause passed to GetList.
                key = " where (Code like '%" + key + "%' or FullName like '%" + key + "%') ";
            }
            if (!string.IsNullOrWhiteSpace(pids)&&pids!="0")
            {
                // Unlike the category search, this expects a single category id. A multi-segment
                // path such as "0,3" does not parse, and the exception surfaces through Page_Load.
                int categoryId = Convert.ToInt32(pids);
                if (string.IsNullOrWhiteSpace(key))
                {
                    key = " where CategoryID=" + categoryId.ToString() + "  ";
                }
                else {
                    key += " and (  CategoryID=" + categoryId.ToString() + "    ) ";
                }
            }
            //获取列表
            Hashtable hash = TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().GetList(pageSize, pageIndex, key, columnName, columnOrder);
            //返回JSON
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(hash);
            Response.Write(json);
        }

        /// <summary>
        /// 字典数据搜索ByCode
        /// </summary>
        public void SearchDictInfoByCode()
        {
            //查询关键字
            String key = TordeNia.CardSystem.Function.UBB.SafeCode(Request["key"]);
            string Code = Request["Code"];
            // The category is resolved from Code through the category cache. Its AutoID always
            // filters the result, so a search never spans categories.
            Entity.Pub_Dict_Category pdimodel= TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(Code);
            int pids = pdimodel.AutoID;
            //分页参数
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            //排序参数
            string columnName = Request["sortField"];
            string columnOrder = Request["sortOrder"];
            if (!string.IsNullOrWhiteSpace(key))
            {
                key = " where (Code like '%" + key + "%' or FullName like '%" + key + "%') ";
            }
            if (string.IsNullOrWhiteSpace(key))
            {
                key = " where CategoryID=" + pids;
            }
            else
            {
                key += " and (  CategoryID=" + pids + "    ) ";
            }
            //获取列表
            Hashtable hash = TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().GetList(pageSize, pageIndex, key, columnName, columnOrder);
            //返回JSON
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(hash);
            Response.Write(json);
        }

        /// <summary>
        /// 保存字典数据
        /// </summary>
        public void SaveDictInfo()
        {
            string url = Request.Url.ToString();
            string data = Request["data"];
            // Each row of the JSON array is saved on its own and writes its own message, so the
            // response can hold several messages back to back.
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable hash in list)
            {
                string code = hash["Code"].ToString();
                // PID is the category path sent by the client. After normalization, its last
                // segment (or the one before a trailing "0") becomes CategoryID. Example: "0,3,-"
                // normalizes to "0,3" and gives CategoryID 3; an unparsable last segment leaves 0.
                string PID = hash["PID"].ToString();
                PID = PID.Replace("-", "0");
                PID = PID.Replace(",0", "");
                string[] ps = PID.Split((char)',');
                int pid = 0;
                try
                {
                    pid = Convert.ToInt32(ps[ps.Length - 1]);
                }
                catch
                {
                }
                if (ps.Length > 1)
                {
                    if (ps[ps.Length - 1].ToString() == "0")
                    {
                        pid = Convert.ToInt32(ps[ps.Length - 2]);
                    }
                }
                string fullname = hash["FullName"].ToString();
                // Missing FullName, PingYing, WuBi, InputCode, Remark or Code keys throw and stop
                // the remaining rows. Missing OrderNum, IsEnable and AutoID instead fall back to
                // 0, false and 0.
                string pingying = hash["PingYing"].ToString();
                string wubi = hash["WuBi"].ToString();
                string inputcode = hash["InputCode"].ToString();
                string remark = hash["Remark"].ToString();
                int ordernum = 0;
                try
                {
                    ordernum = Convert.ToInt32(hash["OrderNum"].ToString());
                }
                catch
                {
                }
                bool isenable = false;
                try
                {
                    // IsEnable counts as true only for a case-insensitive "true"; any other value,
                    // or a missing key, leaves it false.
                    if (hash["IsEnable"].ToString().ToLower() == "true")
                    {
                        isenable = true;
                    }
                }
                catch { }
                int autoid = 0;
                try
                {
                    autoid = Convert.ToInt32(hash["AutoID"].ToString());
                }
                catch
                {
                }
                Entity.Pub_Dict_Info model = null;
                // A new row gets CreateTime now. An existing row is loaded first, so fields not
                // assigned below keep their stored values.
                if (autoid < 1)
                {
                    model = new Entity.Pub_Dict_Info();
                    model.CreateTime = DateTime.Now;
                }
                else
                {
                    model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().GetModel(autoid);
                }

                model.AutoID = autoid;
                model.CategoryID = pid;
                model.Code = code;
                model.FullName = fullname;
                model.InputCode = inputcode;
                model.IsEnable = isenable;
                model.OperID = pageMember.OperID;
                model.OrderNum = ordernum;
                model.PingYing = pingying;
                model.Remark = remark;
                model.WuBi = wubi;
                if (autoid > 0)
                {
                    // Exists receives FullName, CategoryID and the row's own AutoID (0 for
                    // inserts). When it reports true, the fixed message is written and the row is
                    // not saved.
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Exists(model.FullName, model.CategoryID, autoid))
                    {
                        Response.Write("当前节点已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        //修改
                        try
                        {
                            TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Update(model);
                            Response.Write("success");
                            //清除缓存
                            TordeNia.CardSystem.Function.DataCache.ClearCache();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
                else
                {
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Exists(model.FullName, model.CategoryID, 0))
                    {
                        Response.Write("当前节点已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        //插入
                        try
                        {
                            TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Add(model);
                            Response.Write("success");
                            //清除缓存
                            TordeNia.CardSystem.Function.DataCache.ClearCache();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 保存字典数据ByCode
        /// </summary>
        public void SaveDictInfoByCode()
        {
            string data = Request["data"];
            string Code = Request["Code"];
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable hash in list)
            {
                // The category is resolved from Code on every row, and its AutoID becomes the
                // CategoryID of each entry.
                Entity.Pub_Dict_Category pdimodel = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(Code);
                int pid = pdimodel.AutoID;
                string fullname = hash["FullName"].ToString();
                // PingYing, WuBi and InputCode are always blanked, so updating an existing entry
                // through this method clears their stored values. Code is set to FullName.
                string pingying = "";
                string wubi = "";
                string inputcode = "";
                string remark = hash["Remark"].ToString();
                int ordernum = 0;
                try
                {
                    ordernum = Convert.ToInt32(hash["OrderNum"].ToString());
                }
                catch
                {
                }
                bool isenable = false;
                try
                {
                    if (hash["IsEnable"].ToString().ToLower() == "true")
                    {
                        isenable = true;
                    }
                }
                catch { }
                int autoid = 0;
                try
                {
                    autoid = Convert.ToInt32(hash["AutoID"].ToString());
                }
                catch
                {
                }
                Entity.Pub_Dict_Info model = null;
                if (autoid < 1)
                {
                    model = new Entity.Pub_Dict_Info();
                    model.CreateTime = DateTime.Now;
                }
                else
                {
                    model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().GetModel(autoid);
                }

                model.AutoID = autoid;
                model.CategoryID = pid;
                model.Code = fullname;
                model.FullName = fullname;
                model.InputCode = inputcode;
                model.IsEnable = isenable;
                model.OperID = pageMember.OperID;
                model.OrderNum = ordernum;
                model.PingYing = pingying;
                model.Remark = remark;
                model.WuBi = wubi;
                if (autoid > 0)
                {
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Exists(model.FullName, model.CategoryID, autoid))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        //修改
                        try
                        {
                            TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Update(model);
                            Response.Write("success");
                            //清除缓存
                            TordeNia.CardSystem.Function.DataCache.ClearCache();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
                else
                {
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Exists(model.FullName, model.CategoryID, 0))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                    }
                    else
                    {
                        //插入
                        try
                        {
                            TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Add(model);
                            Response.Write("success");
                            //清除缓存
                            TordeNia.CardSystem.Function.DataCache.ClearCache();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 删除字典数据
        /// </summary>
        public void RemoveDictInfo()
        {
            // id is a comma-separated list of AutoIDs deleted in order. A non-numeric entry throws
            // after the earlier entries are already gone.
            String id = Request["id"];
            if (string.IsNullOrEmpty(id))
                return;
            String[] arr = id.Split(',');
            for (int i = 0, length = arr.Length; i < length; i++)
            {
                var temp = arr[i];
                TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().Delete(Convert.ToInt32(temp));
            }
        }

        /// <summary>
        /// 按父级取子级
        /// </summary>
        public void GetDictInfo()
        {
            // Builds the same {data:[{id,name}]} literal as the category page from the rows whose
            // PID equals parentid, optionally narrowed by Code. A missing parentid or FullID
            // throws on ToString, and an empty result writes nothing.
            int parentid = Convert.ToInt32(Request["parentid"].ToString().Trim());
            string fullid = Request["FullID"].ToString().Trim();

            string key = " where PID=" + parentid.ToString();
            if (!string.IsNullOrWhiteSpace(fullid))
            {
                key += " and Code='" + fullid.Replace("'", "''") + "'";
            }

            int count = 0; //记录数(求不带Top语句记录的总数)
            // Fetches up to 10000 rows as a single page, with no order clause passed.
            IList<Entity.Pub_Dict_Info> ls = TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().GetList(10000, 1, key, "", ref count);
            if (ls.Count < 1)
            {
                return;
            }
            int i = 0;
            string data = "{data:[";
            foreach (Entity.Pub_Dict_Info model in ls)
            {
                if (i < 1)
                {
                    // Names are escaped with JavaScriptStringEncode, so quotes and backslashes in
                    // FullName stay inside the quoted string.
                    data += "{id:" + model.AutoID.ToString() + ",name:\"" + HttpUtility.JavaScriptStringEncode(model.FullName) + "\"}";
                }
                else
                {
                    data += ",{id:" + model.AutoID.ToString() + ",name:\"" + HttpUtility.JavaScriptStringEncode(model.FullName) + "\"}";
                }
                i++;
            }
            data += "]}";
            Response.Write(data);
        }

        public void GetDictInfoInfo()
        {
            // A missing id converts to 0 and is passed to GetModel unchanged; the resulting entity
            // is encoded whole.
            string id = Request["id"];
            Entity.Pub_Dict_Info model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Info.Instance().GetModel(Convert.ToInt32(id));
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(model);
            Response.Write(json);
        }



    }
}
