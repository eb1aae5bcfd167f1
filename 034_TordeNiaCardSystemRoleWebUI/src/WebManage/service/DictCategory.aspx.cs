/*
 * Serves the dictionary-category admin endpoints. Each request names a public method in its
 * "method" parameter, and Page_Load invokes that method by reflection; every handler then reads
 * its own inputs from Request and writes its reply straight to Response. Category rows form a
 * tree: PIDS holds the comma-separated ancestor path and PID holds its last node. The save methods
 * build that path from client input, GedPIDS and GetDictCategoryInfoByCode normalize or strip it,
 * and the search matches against it. Writes go through the Pub_Dict_Category singleton and then
 * clear DataCache, which the cache-based lookups here read from.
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
    /// 实现字典分类
    /// 方法从客户端传入
    /// </summary>
    public partial class DictCategory : BasePage
    {

        /// <summary>
        /// Type.GetMethod with only a name finds public methods only. Any public parameterless
        /// method on this page therefore becomes callable by name, including ones added later,
        /// while private helpers such as GedPIDS cannot be reached. A missing "method" value makes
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
                // Invoke passes no arguments, so a handler that takes parameters fails with a
                // parameter-count error, which the catch below reports. Exceptions raised inside a
                // handler arrive wrapped in TargetInvocationException, so the message and stack
                // trace written below describe that wrapper, and the original error is its
                // InnerException.
                m.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // The error object is appended after anything the handler already wrote, for
                // example a "success" from rows saved earlier in the same request.
                Hashtable error = new Hashtable();
                error["error"] = -1;
                error["message"] = ex.Message;
                error["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(error));
            }
            finally { }

        }
        /// <summary>
        /// 字典分类搜索
        /// </summary>
        public void SearchDictCategory()
        {
            // Permission is checked before any input is read.
            CheckAccess("10010101");//判断权限
            //查询关键字
            String key = TordeNia.CardSystem.Function.UBB.SafeCode(Request["key"]);
            // GedPIDS returns the normalized ancestor path. Single quotes are doubled here because
            // the path is spliced into a quoted LIKE pattern below.
            string pids = GedPIDS().Replace("'", "''");
            //分页参数
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            // The client sends a zero-based page index while GetList takes a one-based one, so 0
            // becomes 1. A missing value converts to 0 and also becomes 1, and negative values are
            // clamped to 1.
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
                // From here on, key holds a whole WHERE clause that is handed to GetList, not the
                // search text.
                key = " where (Code like '%" + key + "%' or FullName like '%" + key + "%') ";
            }
            if (!string.IsNullOrWhiteSpace(pids) && pids != "0")
            {
                if (string.IsNullOrWhiteSpace(key))
                {
                    // Both sides are wrapped in commas so that only whole path segments match. A
                    // PIDS of "0,3,7" becomes ",0,3,7," and matches pids "3" or "3,7", but not
                    // "33".
                    key = " where ','+PIDS+',' like '%," + pids + ",%'  ";
                }
                else
                {
                    key += " and ( ','+PIDS+',' like '%," + pids + ",%'  ) ";
                }
            }
            //获取列表
            Hashtable hash = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetList(pageSize, pageIndex, key, columnName, columnOrder);
            //返回JSON
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(hash);
            Response.Write(json);
        }
        /// <summary>
        /// 字典分类搜索子级
        /// </summary>
        public void SearchDictCategorySon()
        {
            string Code = TordeNia.CardSystem.Function.UBB.SafeCode(Request["Code"]);
            IList<Entity.Pub_Dict_Category> ls = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetALLListByCodeFromCache(Code);
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(ls);
            Response.Write(json);
        }
        /// <summary>
        /// 保存字典分类
        /// </summary>
        public void SaveDictCategory()
        {
            string url = Request.Url.ToString();
            string data = Request["data"];
            // data is a JSON array of row objects, and each row is saved on its own. One request
            // can insert some rows, update others and write one message per row back to back.
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable hash in list)
            {
                // A missing Code, FullName, PID or Remark key throws on ToString and abandons the
                // remaining rows through the Page_Load handler. A missing IsLeaf or AutoID instead
                // falls back to false or 0.
                string code = hash["Code"].ToString();
                string fullname = hash["FullName"].ToString();
                bool isLeaf = false;
                try
                {
                    if (hash["IsLeaf"].ToString().ToLower() == "true")
                    {
                        isLeaf = true;
                    }
                }
                catch { }
                string PID = hash["PID"].ToString();
                // PID arrives as a comma-separated path in which "-" marks the root. "-" becomes
                // "0" and every ",0" is removed, which drops a trailing root marker and also the
                // leading zero of any later segment. Example: "0,3,-" becomes "0,3,0" and then
                // "0,3".
                PID = PID.Replace("-", "0");
                PID = PID.Replace(",0", "");
                string[] pids = PID.Split((char)',');
                int pid = 0;
                try
                {
                    // The last path segment is taken as the direct parent, so "0,3" gives pid 3.
                    // If that segment does not parse, as with an empty path, pid stays 0.
                    pid = Convert.ToInt32(pids[pids.Length - 1]);
                }
                catch
                {
                }
                // When the last segment is still "0", the parent is taken from the segment before
                // it.
                if (pids.Length > 1)
                {
                    if (pids[pids.Length - 1].ToString() == "0")
                    {
                        pid = Convert.ToInt32(pids[pids.Length - 2]);
                    }
                }
                string remark = hash["Remark"].ToString();
                int autoid = 0;
                try
                {
                    autoid = Convert.ToInt32(hash["AutoID"].ToString());
                }
                catch
                {
                }
                Entity.Pub_Dict_Category model = null;
                // An AutoID below 1 marks a new row, which gets CreateTime now and LeafDepth 0.
                // Otherwise the stored record is loaded, so fields not assigned below keep their
                // saved values.
                if (autoid < 1)
                {
                    model = new Entity.Pub_Dict_Category();
                    model.CreateTime = DateTime.Now;
                    model.LeafDepth = 0;
                }
                else
                {
                    model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModel(autoid);
                }

                // For a new row this sets AutoID to 0 until Add returns the real key.
                model.AutoID = autoid;
                model.Code = code;
                model.FullName = fullname;
                model.IsLeaf = isLeaf;
                model.OperID = pageMember.OperID;
                model.PID = pid;
                // PIDS stores the whole normalized path and PID only its last node, so the two
                // must stay in step whenever either is edited.
                model.PIDS = PID;
                model.Remark = remark;
                // Updates and inserts are checked against different access codes, row by row.
                // Exists receives FullName, PID and the row's own AutoID (0 for inserts); when it
                // reports true, the message is written and the row is not saved.
                if (autoid > 0)
                {
                    CheckAccess("10010103");//判断权限
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Exists(model.FullName, model.PID, autoid))
                    {
                        Response.Write(T("当前节点已存在相同编码，请重新输入!"));
                    }
                    else
                    {
                        //修改
                        try
                        {
                            // The cache is cleared after every successful write, and once more
                            // after the loop ends.
                            TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Update(model);
                            Response.Write("success");
                            WriteLog(string.Empty, "10010103", 13, 2, string.Format(T("修改{0}的记录"), T("字典分类表")));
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
                    CheckAccess("10010102");//判断权限
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Exists(model.FullName, model.PID, 0))
                    {
                        Response.Write(T("当前节点已存在相同编码，请重新输入!"));
                    }
                    else
                    {
                        //插入
                        try
                        {
                            model.AutoID = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Add(model);
                            Response.Write("success");
                            WriteLog(string.Empty, "10010102", 13, 1, "新增Pub_Dict_Category表记录AutoID=" + model.AutoID.ToString());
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
            //保存后重加载缓存
            TordeNia.CardSystem.Function.DataCache.ClearCache();
        }
        /// <summary>
        /// 保存字典分类子级
        /// </summary>
        public void SaveDictCategorySon()
        {
            string url = Request.Url.ToString();
            string data = Request["data"];
            string code = Request["Code"];
            // Here each row's PID is a path relative to the category named by the Code parameter,
            // not an absolute path.
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable hash in list)
            {
                string fullname = hash["FullName"].ToString();
                bool isLeaf = false;
                try
                {
                    if (hash["IsLeaf"].ToString().ToLower() == "true")
                    {
                        isLeaf = true;
                    }
                }
                catch { }
                string PID = hash["PID"].ToString();
                PID = PID.Replace("-", "0");
                PID = PID.Replace(",0", "");
                // The anchor category is read from the cache by code on every row, so it reflects
                // the cache clears made by earlier rows.
                Entity.Pub_Dict_Category fmodel = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(code);
                if (PID != "0")
                {
                    // The relative path is prefixed with the anchor's own path and id. Example:
                    // with anchor PIDS "0,2" and AutoID 5, a row PID of "-" normalizes to "0" and
                    // gives "0,2,5" with pid 5. A row PID of "8" gives "0,2,5,8" with pid 8.
                    PID = fmodel.PIDS + "," + fmodel.AutoID.ToString() + "," + PID;
                }
                else
                {
                    PID = fmodel.PIDS + "," + fmodel.AutoID.ToString();
                }
                string[] pids = PID.Split((char)',');
                int pid = 0;
                try
                {
                    pid = Convert.ToInt32(pids[pids.Length - 1]);
                }
                catch
                {
                }
                if (pids.Length > 1)
                {
                    if (pids[pids.Length - 1].ToString() == "0")
                    {
                        pid = Convert.ToInt32(pids[pids.Length - 2]);
                    }
                }
                string remark = hash["Remark"].ToString();
                int autoid = 0;
                try
                {
                    autoid = Convert.ToInt32(hash["AutoID"].ToString());
                }
                catch
                {
                }
                Entity.Pub_Dict_Category model = null;
                if (autoid < 1)
                {
                    model = new Entity.Pub_Dict_Category();
                    model.CreateTime = DateTime.Now;
                    model.LeafDepth = 0;
                }
                else
                {
                    model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModel(autoid);
                }

                model.AutoID = autoid;
                // Code is filled from FullName, because these rows carry no separate code.
                model.Code = fullname;
                model.FullName = fullname;
                model.IsLeaf = isLeaf;
                model.OperID = pageMember.OperID;
                model.PID = pid;
                model.PIDS = PID;
                model.Remark = remark;
                if (autoid > 0)
                {
                    CheckAccess("10010103");//判断权限
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Exists(model.FullName, model.PID, autoid))
                    {
                        Response.Write(T("当前节点已存在相同编码，请重新输入!"));
                    }
                    else
                    {
                        //修改
                        try
                        {
                            TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Update(model);
                            Response.Write("success");
                            WriteLog(string.Empty, "10010103", 13, 2, "修改Pub_Dict_Category表记录AutoID=" + model.AutoID.ToString());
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
                    CheckAccess("10010102");//判断权限
                    if (TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Exists(model.FullName, model.PID, 0))
                    {
                        Response.Write(T("当前节点已存在相同编码，请重新输入!"));
                    }
                    else
                    {
                        //插入
                        try
                        {
                            model.AutoID = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Add(model);
                            Response.Write("success");
                            WriteLog(string.Empty, "10010102", 13, 1, "新增Pub_Dict_Category表记录AutoID=" + model.AutoID.ToString());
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
            //保存后重加载缓存
            TordeNia.CardSystem.Function.DataCache.ClearCache();
        }
        /// <summary>
        /// 删除字典分类
        /// </summary>
        public void RemoveDictCategory()
        {
            CheckAccess("10010104");//判断权限
            String id = Request["id"];
            if (string.IsNullOrEmpty(id))
                return;
            // id is a comma-separated list of AutoIDs, each deleted and logged in turn. A
            // non-numeric entry throws, and the entries before it stay deleted.
            String[] arr = id.Split(',');
            for (int i = 0, length = arr.Length; i < length; i++)
            {
                var temp = arr[i];
                TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().Delete(Convert.ToInt32(temp));
                WriteLog(string.Empty, "10010104", 13, 3, "删除Pub_Dict_Category表记录AutoID=" + temp);
            }
        }

        /// <summary>
        /// Writes the direct children of a category as a JavaScript object literal with unquoted
        /// keys, {data:[{id:..,name:".."}]}, so the client must parse it as a literal rather than
        /// as strict JSON. When parentid is below 1, the parent is found through the FullID code
        /// instead. An empty result still writes {data:[]}.
        /// </summary>
        public void GetDictCategoryByCode()
        {
            // A missing parentid or FullID throws here, because ToString is called on the value
            // before it is checked.
            int parentid = Convert.ToInt32(Request["parentid"].ToString().Trim());
            string data = "{data:[";
            string fullid = Request["FullID"].ToString().Trim();
            if (parentid < 1)
            {
                Entity.Pub_Dict_Category model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(Request["FullID"].ToString().Trim());
                parentid = model.AutoID;
            }
            string key = " where PID=" + parentid.ToString();

            int count = 0; //记录数(求不带Top语句记录的总数)

            // All children are fetched as a single page of up to 10000 rows, sorted by FullName.
            IList<Entity.Pub_Dict_Category> ls = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetList(10000, 1, key, " order by FullName asc ",  ref count);
            int i = 0;
            foreach (Entity.Pub_Dict_Category model in ls)
            {
                // The first item is written without a leading comma, and every later one with a
                // comma.
                if (i < 1)
                {
                    data += "{id:" + model.AutoID.ToString() + ",name:\"" + T(model.FullName) + "\"}";
                }
                else
                {
                    data += ",{id:" + model.AutoID.ToString() + ",name:\"" + T(model.FullName) + "\"}";
                }
                i++;
            }
            data += "]}";
            Response.Write(data);
        }

        /// <summary>
        /// 按父级取子级
        /// </summary>
        public void GetDictCategory()
        {
            // Produces the same output shape as GetDictCategoryByCode, with two differences.
            // parentid is used exactly as given, and a non-empty FullID further narrows the match
            // to that Code. An empty result writes nothing at all.
            int parentid = Convert.ToInt32(Request["parentid"].ToString().Trim());
            string fullid = Request["FullID"].ToString().Trim();
            string key = " where PID=" + parentid.ToString();
            if (!string.IsNullOrWhiteSpace(fullid))
            {
                key += " and Code='" + fullid.Replace("'", "''") + "'";
            }
            int count = 0; //记录数(求不带Top语句记录的总数)

            IList<Entity.Pub_Dict_Category> ls = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetList(10000, 1, key, " order by FullName asc ",  ref count);
            if (ls.Count < 1)
            {
                return;
            }
            int i = 0;
            string data = "{data:[";
            foreach (Entity.Pub_Dict_Category model in ls)
            {
                if (i < 1)
                {
                    data += "{id:" + model.AutoID.ToString() + ",name:\"" + T(model.FullName) + "\"}";
                }
                else
                {
                    data += ",{id:" + model.AutoID.ToString() + ",name:\"" + T(model.FullName) + "\"}";
                }
                i++;
            }
            data += "]}";
            Response.Write(data);
        }

        public void GetDictCategoryInfo()
        {
            string id = Request["id"];
            TordeNia.CardSystem.Role.Entity.Pub_Dict_Category model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModel(Convert.ToInt32(id));
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(model);
            Response.Write(json);
        }
        public void GetDictCategoryInfoByCode()
        {
            string id = Request["id"];
            string code = Request["code"];
            TordeNia.CardSystem.Role.Entity.Pub_Dict_Category codeCategory = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(code);
            TordeNia.CardSystem.Role.Entity.Pub_Dict_Category model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModel(Convert.ToInt32(id));
            // Turns the record's absolute path into one relative to the category named by code,
            // which reverses what SaveDictCategorySon builds. Example: with code category PIDS
            // "0,2" and AutoID 5, a record PIDS of "0,2,5,8" gives "0,2,5,8," minus "0,2,5,",
            // which is "8,", and the trailing comma is trimmed to "8". A direct child "0,2,5" ends
            // as an empty path. Replace removes every occurrence of the prefix, not only a leading
            // one.
            string pid = (model.PIDS + ",").Replace(codeCategory.PIDS + "," + codeCategory.AutoID.ToString() + ",", "");
            if (pid.Length > 0)
            {
                if (pid[pid.Length - 1].ToString() == ",")
                {
                    pid = pid.Substring(0, pid.Length - 1);
                }
            }
            // The adjusted path only goes into the response; nothing here saves it.
            model.PIDS = pid;
            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(model);
            Response.Write(json);
        }
        public void GetDictInfoFullName()
        {
            int id = 0;
            try
            {
                id = Convert.ToInt32(Request["id"]);
            }
            catch
            { }
            // A missing or non-numeric id yields 0, and a fixed root label is written instead of a
            // lookup.
            if (id<1)
            {
                Response.Write(T("父结点"));
                return;
            }
            Entity.Pub_Dict_Category model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(id);
            Response.Write(T(model.FullName));
        }
        /// <summary>
        /// Reads pids, treating a missing value as empty because ToString on null throws and is
        /// caught. It applies the same "-" to "0" and ",0" removal as the save methods, so "0,3,-"
        /// yields "0,3".
        /// </summary>
        private string GedPIDS()
        {
            string pids = "";
            try
            {
                pids = Request["pids"].ToString();
            }
            catch
            { }
            pids = pids.Replace("-", "0");
            pids = pids.Replace(",0", "");
            return pids;
        }
        public void GetDictInfoFullNameList()
        {
            string pids = GedPIDS();
            // Each path segment is looked up in the cache, and the names are joined with "->". A
            // segment that fails to parse or resolve is skipped silently. The separator depends on
            // the segment's position, not on whether a name was written, so a failed first segment
            // leaves the result starting with "->".
            string[] spro = pids.Split(',');
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < spro.Length; i++)
            {
                try
                {
                    Entity.Pub_Dict_Category model = TordeNia.CardSystem.Role.BLL.Pub_Dict_Category.Instance().GetModelByCache(Convert.ToInt32(spro[i]));
                    if (i > 0)
                    {
                        sb.Append("->");
                    }
                    sb.Append(model.FullName);
                }
                catch
                { }
            }
            Response.Write(sb.ToString());
        }
        public void ClearCache()
        {
            // Access is checked before the whole DataCache is emptied.
            CheckAccess("10010205");//判断权限
            TordeNia.CardSystem.Function.DataCache.ClearCache();
            Response.Write(T("清除缓存成功"));
        }
    }
}
