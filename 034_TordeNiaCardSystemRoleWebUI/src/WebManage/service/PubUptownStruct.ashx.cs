/*
 * Serves JSON to a web client for a tree of Pub_UptownStruct records. Each record points to its
 * parent through PID, keeps its ancestor ids as a comma-joined path in PIDS, and has a level code
 * in CID. Page_Load picks a public method by name from the "method" request value and runs it.
 * Saving a new CID 2 record also creates its floor records. Lookups load the whole list and filter
 * it in memory. GetTreeData nests the levels from one loaded list: CID 2 and 5 under roots, CID 4,
 * 3 and 5 under CID 2, CID 3 and 5 under CID 4, and CID 5 under CID 3.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Function.Tree;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    using Common = TordeNia.CardSystem.Role.BLL.Common;
    using Pub_UptownStruct = TordeNia.CardSystem.Role.Entity.Pub_UptownStruct;

    public class PubUptownStruct : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string methodName = Request["method"];
            Type type = this.GetType();
            // A missing or unknown method name fails here or on the next line, before the try. So
            // it reaches the page as an unhandled exception, not as the JSON error object.
            System.Reflection.MethodInfo method = type.GetMethod(methodName);
            if (method == null)
                throw new Exception("method is null");
            try
            {
                method.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // Any exception thrown while the method runs is turned into a JSON object with
                // error -1, a message and a stack trace.
                Hashtable hashtable = new Hashtable();
                hashtable["error"] = -1;
                hashtable["message"] = ex.Message;
                hashtable["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(hashtable));
            }
            finally
            {

            }
        }

        //保存和修改小区结构信息
        public void SavePubUptownStruct()
        {
            string data = Request["data"];
            // The data value must be a JSON array of objects. Each object is saved on its own, and
            // each one writes its own response.
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable item in list)
            {

                Pub_UptownStruct pub_UptownStruct = new Pub_UptownStruct(item);
                // A missing or non-numeric floor count is swallowed and stays 0, which means no
                // floors of that kind are made.
                int FloorUpNum = 0;
                try
                {
                    FloorUpNum = Convert.ToInt32(item["FloorUpNum"].ToString());
                }
                catch
                { }
                int FloorDownNum = 0;
                try
                {
                    FloorDownNum = Convert.ToInt32(item["FloorDownNum"].ToString());
                }
                catch
                { }

                // A duplicate writes an error and skips this item only; the loop goes on with the
                // next one.
                if (BLL.Pub_UptownStruct.Exists(pub_UptownStruct))
                {
                    WError(T("已存在相同名称"));
                }
                else
                {
                    // A positive AutoID means the record already exists, so it is updated in place
                    // and no floors are generated.
                    if (pub_UptownStruct.AutoID > 0)
                        Common.Instance().Update(pub_UptownStruct);
                    else
                    {
                        if (pub_UptownStruct.PID != 0)
                        {

                            // Appends the parent id to the inherited ancestor path. For example,
                            // PIDS "1" with PID 7 becomes "1,7", and an empty PIDS becomes "7".
                            if (!string.IsNullOrWhiteSpace(pub_UptownStruct.PIDS))
                            {
                                pub_UptownStruct.PIDS += ",";
                            }
                            pub_UptownStruct.PIDS += pub_UptownStruct.PID.ToString();
                        }
                        // The new AutoID is needed before the floors are built, because each floor
                        // uses it as its PID and path tail.
                        pub_UptownStruct.AutoID = Common.Instance().Add(pub_UptownStruct);
                        // Only new CID 2 records get floors. Floors are created as CID 3 children,
                        // so GetPubHrFloorSetInfoFromCellID and LoadFloor find them.
                        if (pub_UptownStruct.CID == 2)
                        {
                            // ModuleID counts on across both loops, so floors are ordered lowest
                            // to highest. For example, down 2 and up 3 gives -2→1, -1→2, 1→3, 2→4,
                            // 3→5.
                            int ModelID = 1;
                            if (FloorDownNum > 0)
                            {
                                // Below-ground floors count down from the deepest one. Each gets a
                                // negative ObjectID (-i) and Remark "-".
                                for (int i = FloorDownNum; i > 0; i--)
                                {
                                    Pub_UptownStruct floor = new Pub_UptownStruct();
                                    floor.CID = 3;
                                    floor.FullName = string.Format(T("负{0}层"), i);
                                    floor.ModuleID = ModelID;
                                    floor.PID = pub_UptownStruct.AutoID;
                                    // The path is the parent's path plus the parent's id. For
                                    // example, parent PIDS "1,7" and AutoID 12 give "1,7,12".
                                    floor.PIDS = pub_UptownStruct.PIDS + "," + pub_UptownStruct.AutoID.ToString();
                                    floor.Remark = "-";
                                    floor.ObjectID = -i;
                                    floor.StructType = pub_UptownStruct.StructType;
                                    


                                    Common.Instance().Add(floor);
                                    ModelID++;
                                }
                            }
                            if (FloorUpNum > 0)
                            {
                                // Above-ground floors run from 1 upward, with ObjectID equal to
                                // the floor number and Remark "+".
                                for (int i = 1; i <= FloorUpNum; i++)
                                {
                                    Pub_UptownStruct floor = new Pub_UptownStruct();
                                    floor.CID = 3;
                                    floor.FullName = i.ToString() + T("层");
                                    floor.ModuleID = ModelID;
                                    floor.PID = pub_UptownStruct.AutoID;
                                    floor.PIDS = pub_UptownStruct.PIDS + "," + pub_UptownStruct.AutoID.ToString();
                                    floor.Remark = "+";
                                    floor.ObjectID = i;
                                    floor.StructType = pub_UptownStruct.StructType;

                                    Common.Instance().Add(floor);

                                    ModelID++;
                                }
                            }
                        }

                    }


                    // Writes the saved record, with its new AutoID when it was added.
                    WJSON(pub_UptownStruct);
                }




            }



        }

        //获取在项目数据库中数据
        public void GetAll()
        {
            IList<Pub_UptownStruct> list = Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
            // Returns only top-level records (PID 0), sorted by ModuleID.
            this.Response.Write(JSON.Encode(list.Where(a => a.PID == 0).OrderBy(a => a.ModuleID).ToList()));
        }

        //获取在项目数据库中数据
        public void GetByPID()
        {
            int PID = 0;

            try
            {
                // A missing or invalid key leaves PID at 0, and the check below then writes
                // nothing at all.
                PID = Convert.ToInt32(Request["key"].ToString());
            }

            catch
            { }
            if (PID > 0)
            {
                IList<Pub_UptownStruct> list = Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
                this.Response.Write(JSON.Encode(list.Where(a => a.PID == PID).OrderBy(a => a.ModuleID).ToList()));


            }

        }

        //根据结构ID获取楼层信息 譬如根据栋的结构ID获取楼层信息
        public void GetPubHrFloorSetInfoFromCellID()
        {
            try
            {
                string id = Request["id"];
                IList<Pub_UptownStruct> list = Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
                // PID is compared as text, so the id must match exactly. "05" does not match 5,
                // and a missing id matches nothing. Only CID 3 children are returned.
                WJSON(list.Where(a => a.PID.ToString() == id && a.CID == 3).OrderBy(a => a.ModuleID).ToList());
            }
            catch (Exception ex)
            {
                WError(ex.Message);
            }
        }




        //移除小区结构
        public void RemovePubUptownStruct()
        {
            // Convert.ToInt32 turns a missing ID into 0. Then any top-level record counts as a
            // child and the delete is refused.
            int AutoID = Convert.ToInt32(Request["ID"]);

            IList<Pub_UptownStruct> list = Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
            List<Pub_UptownStruct> childList = list.Where(a => a.PID == AutoID).ToList<Pub_UptownStruct>();
            // Deletion is refused while any record still has this one as parent, so children must
            // be removed first.
            if (childList != null && childList.Count > 0)
            {
                WError("has");
            }
            else
            {
                try
                {
                    Common.Instance().Delete(new Pub_UptownStruct() { AutoID = AutoID }, new string[] { "AutoID" });
                    // Success is reported through the same error writer with the text "success".
                    // The client tells the outcomes apart by the message.
                    WError("success");
                }
                catch (Exception ex)
                {
                    WError(ex.Message);
                }
            }

        }

        //获取当前 栋，区的层数
        public void GetFloorNum()
        {
            int AutoID = Convert.ToInt32(Request["AutoID"]);
            WJSON(BLL.Pub_UptownStruct.GetUptownStructNum(AutoID));


        }


        //获取某一个具体的对象
        public void GetLastModel()
        {
            int CID = Convert.ToInt32(Request["CID"]);
            int ModuleID = Convert.ToInt32(Request["ModuleID"]);
            int PID = Convert.ToInt32(Request["PID"]);
            IList<Pub_UptownStruct> list = Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
            // Takes the newest sibling (highest AutoID) with the same level, ModuleID and parent,
            // and uses it to suggest the next name.
            List<Pub_UptownStruct> newlist = list.Where(a => a.CID == CID && a.ModuleID == ModuleID && a.PID == PID).OrderByDescending(a => a.AutoID).ToList<Pub_UptownStruct>();
            if (newlist != null && newlist.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(newlist[0].FullName))
                {
                    int DigitalVal = 0;
                    int DigitalValAdd = 0;
                    try
                    {
                        string regexString = @"\d+"; //匹配数字
                        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regexString);
                        // Uses the last run of digits in the name; the count check below only
                        // picks between the single and the last match. For example, "A12-5" gives
                        // 5.
                        System.Text.RegularExpressions.MatchCollection matches = regex.Matches(newlist[0].FullName);
                        if (matches.Count > 0)
                        {
                            if (matches.Count > 1)
                            {
                                DigitalVal = Convert.ToInt32(matches[matches.Count - 1].Value);
                            }

                            else
                            {
                                DigitalVal = Convert.ToInt32(matches[0].Value);
                            }
                        }

                    }
                    catch
                    { }

                    // A name with no digits, a 0, or a number too large for int (the exception is
                    // swallowed) leaves DigitalVal at 0, and the name is cleared.
                    if (DigitalVal > 0)
                    { 
                        DigitalValAdd = DigitalVal + 1;
                    }

                    if (DigitalValAdd > 0)
                    {
                        // Every occurrence of the number's text is replaced, not just the last
                        // one. For example, "3号楼" becomes "4号楼", but "12-2" becomes "13-3".
                        newlist[0].FullName = newlist[0].FullName.Replace(DigitalVal.ToString(), DigitalValAdd.ToString());
                    }
                    else
                    {
                        newlist[0].FullName = "";
                    }
                    
                }

                // When no sibling matches, nothing is written.
                WJSON(newlist[0]);
            }
        }

        public void GetActiveLayer()
        {
            StringBuilder sbTree = new StringBuilder();
            // A fixed list of four options with ids 1 to 4, whose texts go through T for the
            // current language.
            sbTree.Append("[{ id: \"1\", text: \"" + T("前后门权限都启用") + "\" },"
                + "{ id: \"2\", text: \"" + T("只启用前门权限") + "\" },"
                + "{ id: \"3\", text: \"" + T("只启用后门权限") + "\" },"
                + "{ id: \"4\", text: \"" + T("前后门权限都不启用") + "\" }]");
            Response.Write(sbTree.ToString());
        }

        //获取某一个具体的对象
        public void GetPubUptownStruct()
        {
            int AutoID = Convert.ToInt32(Request["AutoID"]);
            // Looks up a single record by its AutoID key column.
            WJSON(Common.Instance().GetModel(new Pub_UptownStruct() { AutoID = AutoID }, new string[] { "AutoID" }));
        }

        public void GetTree()
        {
            this.Response.Write(GetTreeData());
        }




        public static string GetTreeData()
        {
            IList<Tree> mylist = new List<Tree>();
            // Loads every record once and passes the list down to each level, so building the tree
            // needs no further queries.
            IList<Pub_UptownStruct> allStructs = Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
            // Roots are records that have no parent and CID 1.
            IList<Pub_UptownStruct> parentlist = allStructs.Where(a => a.PID == 0 && a.CID == 1).ToList<Pub_UptownStruct>();
            foreach (Pub_UptownStruct _parent in parentlist)
            {
                Tree first = new Tree();

                first.id = _parent.AutoID.ToString();
                first.text = _parent.FullName.ToString();

                first.iconCls = "UpTown";


                first.expanded = false;
                first.typeid = "1";
                first.pid = "";
                first.Data = _parent;
                mylist.Add(first);

                // Children are set after the node is added. Because the list holds the same
                // object, the encoded JSON still includes them.
                first.children = LoadBuilding(first, allStructs);
                // CID 5 records that hang directly on a root are appended after its CID 2
                // children.
                JoinRoom(first, ref first.children, allStructs);
            }

            string JSONStr = JSON.Encode(mylist);
            return JSONStr;

        }

        //加入房间
        public static void JoinRoom(Tree tree, ref IList<Tree> list, IList<Pub_UptownStruct> allList)
        {

            // Appends CID 5 children to a list the caller already filled, so rooms come after the
            // other child kinds.
            IList<Tree> childlist = LoadRoom(tree, allList);
            foreach (Tree c in childlist)
            {
                list.Add(c);
            }
        }

        //加入楼层
        public static void JoinFloor(Tree tree, ref IList<Tree> list, IList<Pub_UptownStruct> allList)
        {
            // Appends CID 3 children to the caller's list, after the CID 4 children that
            // LoadBuilding already put there.
            IList<Tree> childlist = LoadFloor(tree, allList);
            foreach (Tree c in childlist)
            {
                list.Add(c);
            }
        }


        public static IList<Tree> LoadBuilding(Tree tree, IList<Pub_UptownStruct> allList)
        {
            IList<Tree> list = new List<Tree>();

            // Matches children by comparing PID as text with the node id, which holds the parent's
            // AutoID as text. Every Load method uses the same check.
            IList<Pub_UptownStruct> childlist = allList.Where(a => a.PID.ToString() == tree.id && a.CID == 2).ToList<Pub_UptownStruct>();

            foreach (Pub_UptownStruct child in childlist)
            {
                Tree node = new Tree();
                node.id = child.AutoID.ToString();
                node.text = child.FullName;
                node.iconCls = "Building";
                node.expanded = false;
                node.typeid = "2";
                node.pid = tree.id;
                node.Data = child;
                list.Add(node);

                // A CID 2 node lists its children in this order: CID 4 first, then CID 3, then CID
                // 5.
                node.children = LoadCell(node, allList);
                JoinFloor(node, ref node.children, allList);
                JoinRoom(node, ref node.children, allList);
            }
            return list;
        }

        public static IList<Tree> LoadFloor(Tree tree, IList<Pub_UptownStruct> allList)
        {
            IList<Tree> list = new List<Tree>();

            IList<Pub_UptownStruct> childlist = allList.Where(a => a.PID.ToString() == tree.id && a.CID == 3).ToList<Pub_UptownStruct>();

            foreach (Pub_UptownStruct child in childlist)
            {
                Tree node = new Tree();
                node.id = child.AutoID.ToString();
                node.text = child.FullName;
                node.iconCls = "Floor";
                node.expanded = false;
                node.typeid = "3";
                node.pid = tree.id;
                node.Data = child;

                // Floors end the nesting except for rooms: a CID 3 node only gets CID 5 children.
                node.children = LoadRoom(node, allList);

                list.Add(node);
            }
            return list;
        }

        public static IList<Tree> LoadCell(Tree tree, IList<Pub_UptownStruct> allList)
        {
            IList<Tree> list = new List<Tree>();

            IList<Pub_UptownStruct> childlist = allList.Where(a => a.PID.ToString() == tree.id && a.CID == 4).ToList<Pub_UptownStruct>();

            foreach (Pub_UptownStruct child in childlist)
            {
                Tree node = new Tree();
                node.id = child.AutoID.ToString();
                node.text = child.FullName;
                node.iconCls = "Cell";
                node.expanded = false;
                node.typeid = "4";
                node.pid = tree.id;
                node.Data = child;
                list.Add(node);
                // A CID 4 node gets CID 3 children with their rooms, followed by CID 5 records
                // directly under it.
                node.children = LoadFloor(node, allList);
                JoinRoom(node, ref node.children, allList);
            }
            return list;
        }

        public static IList<Tree> LoadRoom(Tree tree, IList<Pub_UptownStruct> allList)
        {
            IList<Tree> list = new List<Tree>();

            IList<Pub_UptownStruct> childlist = allList.Where(a => a.PID.ToString() == tree.id && a.CID == 5).ToList<Pub_UptownStruct>();

            foreach (Pub_UptownStruct child in childlist)
            {
                Tree node = new Tree();
                node.id = child.AutoID.ToString();
                node.text = child.FullName;
                node.iconCls = "Room";
                node.expanded = false;
                node.typeid = "5";
                node.pid = tree.id;
                node.Data = child;
                // Room nodes are leaves; their children are never set.
                list.Add(node);
            }
            return list;
        }
    }
}
