/*
 * Serves script requests that read and edit role resources, which form a tree of menu and
 * permission nodes. Page_Load takes the method request value, finds a public method of that name
 * by reflection and calls it with no arguments. Each handler reads its own request fields, calls
 * the Pub_Role_Resource business singleton, and writes JSON or plain text straight to the
 * response. A node stores PID (its direct parent) and PIDS (a comma-joined ancestor path ending in
 * that parent). SaveRoleResource, ChangePID and ChangePIDChildNode keep PID and PIDS consistent
 * down a whole subtree. Handlers that write data finish with DataCache.ClearCache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public partial class RoleResource : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string methodname = Request["method"];

            Type t = GetType();

            // GetMethod with a name only matches public methods, case-sensitively. A null method
            // value makes it throw ArgumentNullException here. That happens before the try block,
            // so the JSON error reply is not produced for it.
            System.Reflection.MethodInfo info = t.GetMethod(methodname);

            // An unknown method name also throws outside the try block, so the client does not get
            // the error -1 JSON shape.
            if (info == null) throw new Exception("method is null");

            try
            {
                // MethodInfo.Invoke wraps any exception from the handler in a
                // TargetInvocationException. The message and stack trace written below therefore
                // belong to that wrapper, not to the inner exception.
                info.Invoke(this, null);

            }
            catch (Exception exp)
            {
                System.Collections.Hashtable h = new System.Collections.Hashtable();

                h["error"] = -1;

                h["message"] = exp.Message;

                h["stackTrace"] = exp.StackTrace;

                this.WJSON(h);
            }
            finally
            {


            }

        }


        /// <summary>
        /// 初赛化模块
        /// </summary>
        public void GetModuleIDS()
        {
            // Keeps only the cached resources whose PID is 163, which are the direct children of
            // that node. Each FullName is passed through T before the list is encoded.
            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetListByCache().Where(a => a.PID == 163).ToList();

            foreach (var model in list)
            {
                model.FullName = T(model.FullName);
            }

            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(list);

            Response.Write(json);
        }

        /// <summary>
        /// Builds a paged query: a where clause from the key and the pids path, a checked sort
        /// field and sort order, then GetList. The Hashtable that GetList returns is written as
        /// JSON.
        /// </summary>
        public void SearchRoleResource()
        {
            CheckAccess("10010301");
            string key = UBB.SafeCode(Request["key"]);
            string pids = GedPIDS();

            // The client's page index is zero-based and is shifted to one-based. A missing value
            // converts to 0, becomes 1, and passes the clamp below. For example, pageIndex=2 is
            // sent to GetList as 3. A missing pageSize becomes 0.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = Request["sortField"];
            string sortOrder = Request["sortOrder"];
            if (!string.IsNullOrEmpty(sortField))
            {
                // The sort field is accepted only if it names a public instance property of
                // Pub_Role_Resource, matched ignoring case. It is replaced by the property's exact
                // name, for example fullname becomes FullName. If no property matches it becomes
                // null.
                System.Reflection.PropertyInfo sortProperty = typeof(Pub_Role_Resource).GetProperty(sortField, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                sortField = sortProperty == null ? null : sortProperty.Name;
            }
            // Only asc or desc, in any case, are kept. Any other value becomes null.
            if (!string.IsNullOrEmpty(sortOrder)
                && !string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(sortOrder, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sortOrder = null;
            }
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Single quotes are doubled because the key is placed inside like literals. For
                // example, ab'c becomes '%ab''c%'. A row matches when Code or FullName contains
                // the text.
                key = key.Replace("'", "''");
                key = " where (Code like '%" + key + "%' or FullName like '%" + key + "%') ";
            }

            // The path filter applies only when pids is non-blank, is not exactly 0 (what a lone
            // '-' becomes in GedPIDS), and contains only digits and commas.
            if (!string.IsNullOrWhiteSpace(pids) && pids != "0" && pids.All(c => (c >= '0' && c <= '9') || c == ','))
            {
                if (string.IsNullOrWhiteSpace(key))
                {
                    // Commas are added around PIDS so the like matches whole path segments. With
                    // pids 1,5, a row with PIDS 1,5,9 becomes ,1,5,9, and matches %,1,5,%. A row
                    // with PIDS 1,50 becomes ,1,50, and does not match.
                    key = " where ','+PIDS+',' like '%," + pids + ",%'  ";
                }
                else
                {
                    // When a key filter already exists, the path filter is joined to it with and.
                    key += " and ( ','+PIDS+',' like '%," + pids + ",%'  ) ";
                }
            }


            Hashtable hash = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);

            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(hash);
            Response.Write(json);
        }

        /// <summary>
        /// Returns menu nodes that have an empty URL and IsShowInMenu set, ordered by OrderNum, as
        /// data plus total. The direct parent of the node given by AutoID is left out.
        /// </summary>
        public void SearchRoleResourceByModelID()
        {
            // Missing values convert to 0. If no row has the given AutoID, CurrentModel is null
            // and the parent exclusion below is skipped.
            int ModelID = Convert.ToInt32(Request["ModelID"]);

            int AutoID = Convert.ToInt32(Request["AutoID"]);

            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetListByCache();

            var CurrentModel = list.SingleOrDefault(a => a.AutoID == AutoID);
            // SingleOrDefault throws InvalidOperationException if more than one row has code
            // 10000000. If no row has it, RootModel is null and the else branch below throws
            // NullReferenceException.
            var RootModel = list.SingleOrDefault(a => a.Code == "10000000");

            IList<Pub_Role_Resource> candidates = new List<Pub_Role_Resource>();

            // With a positive ModelID, candidates are that module's direct children plus every
            // IsCommon node. Otherwise they are the root's direct children that are not modules.
            if (ModelID > 0)
            {
                //不单单选已选定模块的功能
                candidates = list.Where(a => (a.PID == ModelID || a.IsCommon) && a.IsShowInMenu && (CurrentModel == null || a.AutoID != CurrentModel.PID) && string.IsNullOrWhiteSpace(a.URL)).OrderBy(b => b.OrderNum).ToList();
            }
            else
            {
                candidates = list.Where(a => a.PID == RootModel.AutoID && !a.IsModule && a.IsShowInMenu && (CurrentModel == null || a.AutoID != CurrentModel.PID) && string.IsNullOrWhiteSpace(a.URL)).OrderBy(b => b.OrderNum).ToList();
            }

            Hashtable hs = new Hashtable();

            hs.Add("data", candidates);

            if (candidates != null)
            {
                hs.Add("total", candidates.Count);
            }

            this.WJSON(hs);
        }

        /// <summary>
        /// Decodes the data field as a JSON array of objects and saves one resource per object. An
        /// AutoID below 1 means insert; anything else means update. Each item writes either
        /// "success" or the duplicate message directly to the response, so a batch produces those
        /// texts joined together.
        /// </summary>
        public void SaveRoleResource()
        {
            string json = Request["data"];

            // PID_old is declared outside the loop. It is set and read only on the update path,
            // where it holds the stored parent from before the edit.
            int PID_old = 0;
            // The cast throws InvalidCastException unless the top level is an array. The foreach
            // also throws if any element is not an object.
            ArrayList al = (ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(json);
            foreach (Hashtable hash in al)
            {
                // Code, FullName, PID, URL and the three icon keys are required. A missing key
                // gives null, and ToString on null throws; Page_Load then reports that as the JSON
                // error.
                string Code = hash["Code"].ToString();
                string FullName = hash["FullName"].ToString();

                // Each flag is true only for the text true in any case. A missing key throws
                // inside the try, is caught, and leaves false. Number fields below use the same
                // pattern and fall back to 0.
                bool IsLeaf = false;
                try
                {
                    if (hash["IsLeaf"].ToString().ToLower() == "true")
                    {
                        IsLeaf = true;
                    }
                }
                catch
                {
                }
                // PID arrives as an ancestor path. Each '-' becomes '0', then every ',0' is
                // removed, and the last segment is taken as the direct parent. For example,
                // '-,12,-' becomes '0,12,0', then '0,12', giving PID 12.
                string PID = hash["PID"].ToString();

                PID = PID.Replace("-", "0");
                PID = PID.Replace(",0", "");
                string[] pidarr = PID.Split(new char[] { ',' });
                int PID_ = 0;
                try
                {
                    // An empty or non-numeric last segment leaves PID_ at 0.
                    PID_ = Convert.ToInt32(pidarr[pidarr.Length - 1]);
                }
                catch
                {

                }

                // If the last of several segments is still 0, the segment before it becomes the
                // parent instead.
                if (pidarr.Length > 1)
                { //父节点不能是0）
                    if (pidarr[pidarr.Length - 1].ToString() == "0")
                    {
                        PID_ = Convert.ToInt32(pidarr[pidarr.Length - 2]);
                    }
                }

                string URL = hash["URL"].ToString();

                string Icon16 = hash["Icon16"].ToString();
                string Icon32 = hash["Icon32"].ToString();
                string Icon48 = hash["Icon48"].ToString();

                string CommonPIDS = "";

                bool IsModule = false;
                try
                {
                    if (hash["IsModule"].ToString().ToLower() == "true")
                    {
                        IsModule = true;
                    }
                }
                catch
                {
                }

                int OpenWidth = 0;

                try
                {
                    OpenWidth = Convert.ToInt32(hash["OpenWidth"].ToString());
                }
                catch
                {

                }

                int OpenHeight = 0;

                try
                {
                    OpenHeight = Convert.ToInt32(hash["OpenHeight"].ToString());
                }
                catch
                {

                }

                int OrderNum = 0;
                try
                {
                    OrderNum = Convert.ToInt32(hash["OrderNum"].ToString());
                }
                catch
                {

                }




                bool IsShowInMenu = false;
                try
                {
                    if (hash["IsShowInMenu"].ToString().ToLower() == "true")
                    {
                        IsShowInMenu = true;
                    }
                }
                catch
                {
                }

                bool IsToolBar = false;
                try
                {
                    if (hash["IsToolBar"].ToString().ToLower() == "true")
                    {
                        IsToolBar = true;
                    }
                }
                catch
                {
                }

                bool IsCommon = false;

                try
                {
                    if (hash["IsCommon"].ToString().ToLower() == "true")
                    {
                        IsCommon = true;
                    }
                }
                catch
                {
                }

                bool IsEnable = false;


                try
                {
                    if (hash["IsEnable"].ToString().ToLower() == "true")
                    {
                        IsEnable = true;
                    }
                }
                catch
                {
                }

                int AutoID = 0;
                try
                {
                    AutoID = Convert.ToInt32(hash["AutoID"].ToString());
                }
                catch
                {

                }



                Pub_Role_Resource model;

                // An insert starts from a new entity stamped with the current time. An update
                // loads the stored row, so fields not assigned below, such as CreateTime, keep
                // their stored values.
                if (AutoID < 1)
                {


                    model = new Pub_Role_Resource();
                    model.CreateTime = DateTime.Now;
                }
                else
                {
                    model = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel(AutoID);

                    PID_old = model.PID;
                }

                // Every editable field is overwritten from the request. PIDS takes the cleaned
                // path string, and OperID comes from pageMember.
                model.AutoID = AutoID;
                model.Code = Code;
                model.FullName = FullName;
                model.Icon16 = Icon16;
                model.Icon32 = Icon32;
                model.Icon48 = Icon48;
                model.IsEnable = IsEnable;
                model.IsShowInMenu = IsShowInMenu;
                model.OrderNum = OrderNum;
                model.URL = URL;
                model.IsLeaf = IsLeaf;
                model.OperID = pageMember.OperID;
                model.PID = PID_;
                model.PIDS = PID;
                model.IsCommon = IsCommon;
                model.IsToolBar = IsToolBar;
                model.CommonPIDS = CommonPIDS;
                model.IsModule = IsModule;
                model.OpenWidth = OpenWidth;
                model.OpenHeight = OpenHeight;


                if (AutoID > 0)
                {
                    // The access code is checked per item, after parsing: 10010303 for updates and
                    // 10010302 for inserts.
                    CheckAccess("10010303");


                    // On update, Exists receives the AutoID as its third argument; on insert it
                    // receives the PID. A match writes the duplicate message and moves to the next
                    // item without saving.
                    if (TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Exists(model.Code, model.FullName, AutoID))
                    {
                        Response.Write("已存在相同编码或名称，请重新输入!");
                        continue;
                    }


                    //更新
                    try
                    {
                        TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Update(model);

                        //如果父节点发生变化，相应的连带子节点也要变化。


                        if (PID_old != model.PID)
                        {
                            // Called after Update so that this node and all its descendants get
                            // PIDS and PID rebuilt from the path just saved.
                            ChangePIDChildNode(null, model.AutoID, model.PIDS);
                        }

                        Response.Write("success");

                        WriteLog("", "10010303", (int)TordeNia.CardSystem.Role.BLL.Common.ModuleType.全局模块, (int)TordeNia.CardSystem.Role.BLL.Common.OperType.修改, T("资源"), model.FullName, 0, 0, "");

                        TordeNia.CardSystem.Function.DataCache.ClearCache();


                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }

                }
                else
                {

                    // This check covers inserts, where the new AutoID is not known until Add
                    // returns it.
                    CheckAccess("10010302");
                    if (TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Exists(model.Code, model.FullName, model.PID))
                    {
                        Response.Write("已存在相同编码或名称，请重新输入!");
                        continue;
                    }

                    try
                    {
                        //新增
                        model.AutoID = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Add(model);

                        //为新增加的树形节点添加默认的节点，新增，修改，删除。

                        //如果有子节点增加，则增加默认的新增，修改，删除功能
                        if (model.IsLeaf)
                        {
                            try
                            {

                                //有子节点增加，为其增加，新增，修改，删除权限

                                int parentCode = Convert.ToInt32(model.Code);

                                // One entity instance is reused for all four Add calls. Only Code,
                                // CreateTime, FullName and OrderNum change between calls, so the
                                // other fields carry over.
                                Pub_Role_Resource childResource = new Pub_Role_Resource();

                                childResource.Code = (parentCode + 1).ToString();
                                childResource.CreateTime = DateTime.Now;
                                childResource.FullName = model.FullName + "列表";
                                childResource.Icon16 = "";
                                childResource.Icon32 = "";
                                childResource.Icon48 = "";
                                childResource.IsEnable = true;
                                childResource.IsLeaf = true;
                                childResource.IsShowInMenu = false;
                                childResource.OperID = model.OperID;
                                childResource.OrderNum = parentCode + 1;
                                childResource.PID = model.AutoID;
                                // Children need the new AutoID, so they can only be built after
                                // Add has returned it.
                                childResource.PIDS = model.PIDS + "," + model.AutoID.ToString();
                                childResource.URL = "";

                                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Add(childResource);


                                childResource.Code = (parentCode + 2).ToString();
                                childResource.CreateTime = DateTime.Now;
                                childResource.FullName = model.FullName + "新增";
                                childResource.OrderNum = parentCode + 2;

                                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Add(childResource);


                                childResource.Code = (parentCode + 3).ToString();
                                childResource.CreateTime = DateTime.Now;
                                childResource.FullName = model.FullName + "修改";
                                childResource.OrderNum = parentCode + 3;

                                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Add(childResource);


                                childResource.Code = (parentCode + 4).ToString();
                                childResource.CreateTime = DateTime.Now;
                                childResource.FullName = model.FullName + "删除";
                                childResource.OrderNum = parentCode + 4;

                                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Add(childResource);

                            }
                            catch
                            {
                            }
                        }



                        Response.Write("success");

                        WriteLog("", "10010302", (int)TordeNia.CardSystem.Role.BLL.Common.ModuleType.全局模块, (int)TordeNia.CardSystem.Role.BLL.Common.OperType.新增, T("资源"), model.FullName, 0, 0, "");

                        TordeNia.CardSystem.Function.DataCache.ClearCache();


                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }

                }


            }
        }

        /// <summary>
        /// Deletes each id in the comma-separated id value and logs the name of each one. An empty
        /// value does nothing. A non-numeric id throws FormatException partway through, after the
        /// earlier ids are already deleted.
        /// </summary>
        public void RemoveRoleResource()
        {
            CheckAccess("10010304");
            string id = Request["id"];

            if (string.IsNullOrEmpty(id)) return;

            string[] id2 = id.Split(new char[] { ',' });

            for (int i = 0; i < id2.Length; i++)
            {
                string item = id2[i];

                // The row is read before Delete so its FullName is still available for the log
                // entry.
                Pub_Role_Resource model = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel(Convert.ToInt32(item));

                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Delete(Convert.ToInt32(item));

                WriteLog("", "10010304", (int)TordeNia.CardSystem.Role.BLL.Common.ModuleType.全局模块, (int)TordeNia.CardSystem.Role.BLL.Common.OperType.删除, T("资源"), model.FullName, 0, 0, "");

                TordeNia.CardSystem.Function.DataCache.ClearCache();

            }
        }

        #region CodeRegion
        /// <summary>
        /// Writes every row from GetList as JSON, with names not passed through T.
        /// </summary>
        public void GetDepartments()
        {
            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList();

            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(list);

            Response.Write(json);
        }

        /// <summary>
        /// Writes the direct children of parentid, up to 10000 rows, as hand-built text such as
        /// {data:[{id:3,name:"A"},{id:7,name:"B"}]}. If there are no children nothing is written. A
        /// missing parentid makes ToString throw.
        /// </summary>
        public void GetRoleResource()
        {
            int parentID = Convert.ToInt32(Request["parentid"].ToString().Trim());

            string where = " where PID=" + parentID.ToString();

            int count = 0;

            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList(10000, 1, where, "", ref count);

            if (list.Count < 1)
                return;

            int index = 0;
            string json = "{data:[";
            foreach (Pub_Role_Resource m in list)
            {
                // Only the first element is written without a leading comma.
                if (index < 1)
                {


                    json += "{id:" + m.AutoID + ",name:\"" + T(m.FullName) + "\"}";
                }
                else
                {
                    json += ",{id:" + m.AutoID + ",name:\"" + T(m.FullName) + "\"}";
                }
                index++;
            }

            json += "]}";
            Response.Write(json);
        }


        public void GetRoleResourceAllByCache()
        {
            // Projects the enabled cached resources, in OrderNum order, into RoleResourceTree
            // nodes. Each node carries only AutoID, the name passed through T, PID, and expanded
            // set to true. Children link to parents through PID.
            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetListByCache().Where(a => a.IsEnable).OrderBy(a => a.OrderNum).ToList();

            IList<RoleResourceTree> treeNodes = new List<RoleResourceTree>();

            foreach (Pub_Role_Resource m in list)
            {
                treeNodes.Add(
                    new RoleResourceTree()
                    {
                        AutoID = m.AutoID,
                        expanded = true,
                        FullName = T(m.FullName),
                        PID = m.PID,
                    });
            }

            Response.Write(TordeNia.CardSystem.Function.Utils.JSON.Encode(treeNodes));
        }
        /// <summary>
        /// Loads one resource by id and writes it as JSON, with FullName passed through T.
        /// </summary>
        public void GetRoleResourceInfo()
        {
            string id = Request["id"];

            Pub_Role_Resource model = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel(Convert.ToInt32(id));

            model.FullName = T(model.FullName);

            string json = TordeNia.CardSystem.Function.Utils.JSON.Encode(model);

            Response.Write(json);
        }
        /// <summary>
        /// Sets IsToolBar, saves the row, clears the cache, then writes success through WError.
        /// </summary>
        public void ShowToolBar()
        {
            CheckAccess("10010303");
            string id = Request["id"];

            Pub_Role_Resource model = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel(Convert.ToInt32(id));
            model.IsToolBar = true;
            TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Update(model);

            TordeNia.CardSystem.Function.DataCache.ClearCache();
            this.WError("success");

        }
        public void HideToolBar()
        {
            CheckAccess("10010303");
            string id = Request["id"];

            Pub_Role_Resource model = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel(Convert.ToInt32(id));
            model.IsToolBar = false;
            TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Update(model);

            TordeNia.CardSystem.Function.DataCache.ClearCache();

            this.WError("success");

        }

        /// <summary>
        /// Moves node id under pid. The new path is the parent's PIDS followed by the parent's
        /// AutoID, so a parent 40 with PIDS 1,12 gives 1,12,40. The full list is loaded once and
        /// passed on, so the recursion does not reload it.
        /// </summary>
        public void ChangePID()
        {
            CheckAccess("10010303");
            int id = Convert.ToInt32(Request["id"]);
            int pid = Convert.ToInt32(Request["pid"]);

            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList();
            Pub_Role_Resource pModel = list.SingleOrDefault(a => a.AutoID == pid);
            ChangePIDChildNode(list, id, pModel.PIDS + "," + pModel.AutoID.ToString());

            TordeNia.CardSystem.Function.DataCache.ClearCache();
            this.WError("success");

        }

        /// <summary>
        /// Recursively rewrites PIDS and PID for node id and its descendants. PID is the last
        /// segment of the given path, and each child receives this path plus this node's id. For
        /// example, node 50 given 1,12,40 gets PID 40, and its child 60 gets 1,12,40,50.
        /// </summary>
        void ChangePIDChildNode(IList<Pub_Role_Resource> listall, int id, string PIDS)
        {
            if (listall == null)
            {
                // A null list loads the rows once; recursive calls pass the same list down.
                listall = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList();
            }

            Pub_Role_Resource model = listall.SingleOrDefault(a => a.AutoID == id);
            model.PIDS = PIDS;
            string[] idarr = PIDS.Split(new char[] { ',' });

            model.PID = Convert.ToInt32(idarr[idarr.Length - 1]);
            TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Update(model);

            // Children are found by their PID in the list. A descendant's own PID does not change
            // when an ancestor moves, so the lookup still matches after this node is updated.
            var children = listall.Where(a => a.PID == id).ToList();
            foreach (var tempnode in children)
            {
                ChangePIDChildNode(listall, tempnode.AutoID, PIDS + "," + id.ToString());
            }

        }

        /// <summary>
        /// Clears IsShowInMenu on one resource, saves it, and clears the cache.
        /// </summary>
        public void HideShowInMenu()
        {
            CheckAccess("10010303");
            string id = Request["id"];

            Pub_Role_Resource model = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel(Convert.ToInt32(id));
            model.IsShowInMenu = false;
            TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().Update(model);

            TordeNia.CardSystem.Function.DataCache.ClearCache();
            this.WError("success");
        }
        public void GetRoleResourceFullName()
        {
            int ID = 0;

            try
            {
                ID = Convert.ToInt32(Request["id"]);
            }
            catch
            {

            }

            // A missing, zero, negative or non-numeric id writes the 父结点 label through T. Any
            // other id writes that cached resource's name through T.
            if (ID < 1)
            {
                Response.Write(T("父结点"));
            }
            else
            {

                var m = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModelByCache(ID);
                m.FullName = T(m.FullName);
                Response.Write(m.FullName);
            }
        }


        /// <summary>
        /// Reads pids and normalizes it the same way SaveRoleResource normalizes PID. A missing
        /// value makes ToString throw, which is caught and leaves "". For example, '1,-' becomes
        /// '1,0' and then '1'.
        /// </summary>
        string GedPIDS()
        {
            string pids = "";

            try
            {
                pids = Request["pids"].ToString();
            }
            catch
            {

            }

            pids = pids.Replace("-", "0");
            pids = pids.Replace(",0", "");

            return pids;
        }
        /// <summary>
        /// Turns the pids path into a breadcrumb of names joined by '-&gt;'. For example, 1,12,40
        /// gives A-&gt;B-&gt;C. Segments that fail to parse or load are skipped.
        /// </summary>
        public void GetRoleResourceFullNameList()
        {
            string pids = GedPIDS();

            string[] pidarr = pids.Split(new char[] { ',' });

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < pidarr.Length; i++)
            {
                try
                {
                    Pub_Role_Resource m = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModelByCache(Convert.ToInt32(pidarr[i]));
                    // The arrow is added before every successful segment after the first. If the
                    // first segment fails, the text therefore starts with '->'.
                    if (i > 0)
                    {
                        sb.Append("->");
                    }
                    sb.Append(T(m.FullName));
                }
                catch
                {

                }
            }

            Response.Write(sb.ToString());
        }


        public void GetFullNameList()
        {
            // The ID value is required. Names are joined with commas.
            string[] ids = Request["ID"].ToString().Split(new char[] { ',' });

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < ids.Length; i++)
            {
                try
                {
                    // The comma is appended before the lookup, so a failed id still leaves its
                    // separator. For example, 1,x,3 gives A,,C.
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    var m = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModelByCache(Convert.ToInt32(ids[i]));
                    sb.Append(T(m.FullName));

                }
                catch
                {

                }
            }

            Response.Write(sb.ToString());
        }

        #endregion

    }
}
