/*
 * Serves AJAX calls for residential-community (uptown) records. Page_Load reads the "method"
 * request value and invokes the public method of that name by reflection, and each handler writes
 * its result straight into the response, mostly as JSON. The handlers cover paged search, batch
 * save, delete with a prior building-count check, single lookups, a next-number suggestion and a
 * full list. GetTree builds a four-level community, building, cell and room tree from three full
 * lists that are loaded as fields on every page instance, whatever method is requested, and
 * filtered in memory by parent id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Function.Tree;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    /// <summary>
    /// 小区
    /// </summary>
    public class PubHrUptown : BasePage
    {
        /// <summary>
        /// These field initializers run when the page object is constructed, so every request reads
        /// all three tables, although only the tree helpers use them.
        /// </summary>
        IList<Entity.Pub_Hr_Building> listBuilding = BLL.Pub_Hr_Building.Instance().GetList();
        IList<Entity.Pub_Hr_Cell> listCell = BLL.Pub_Hr_Cell.Instance().GetList();
        IList<Entity.Pub_Hr_Room> listRoom = BLL.Pub_Hr_Room.Instance().GetList();

        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type type = this.GetType();
            // GetMethod matches only public methods, case-sensitively, so private helpers such as
            // LoadBuilding cannot be called this way; an unknown name gives null.
            System.Reflection.MethodInfo methodInfo = type.GetMethod(method);
            if (methodInfo == null) throw new Exception("method is null");
                
            try
            {
                // The target must take no parameters, because no arguments are passed. An
                // exception thrown inside a handler arrives wrapped in TargetInvocationException,
                // so the message and stack trace written below belong to that wrapper.
                methodInfo.Invoke(this, null);
            }
            catch (Exception NullException)
            {
                // The error reply is a JSON object with error set to -1, plus the exception
                // message and stack trace.
                Hashtable ht = new Hashtable();
                ht["error"] = -1;
                ht["message"] = NullException.Message;
                ht["stackTrace"] = NullException.StackTrace;
                Response.Write(JSON.Encode(ht));
            }
            finally
            {
            }
        }
        /// <summary>
        /// 查询小区
        /// </summary>
        public void SearchPubHRUptown()
        {
            string key = UBB.SafeCode(Request["key"]);
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            // The client sends a zero-based page index, and the data layer is given a one-based
            // one. For example, 0 becomes 1, and a missing value converts to 0 and also becomes 1.
            pageIndex = pageIndex + 1;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            // This clamps negative input: -3 becomes -2 after the increment and is then raised to
            // 1.
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = Request["sortField"];
            string sortOrder = Request["sortOrder"];
            // A sort field is kept only if it names a public instance property of Pub_Hr_Uptown,
            // ignoring case; anything else is cleared to an empty string.
            if (string.IsNullOrEmpty(sortField)
                || typeof(Entity.Pub_Hr_Uptown).GetProperty(sortField, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) == null)
            {
                sortField = "";
            }
            // Only "asc" or "desc", in any case, survive; any other order is cleared.
            if (!"asc".Equals(sortOrder, StringComparison.OrdinalIgnoreCase) && !"desc".Equals(sortOrder, StringComparison.OrdinalIgnoreCase))
            {
                sortOrder = "";
            }

            // A non-blank key is turned into a where clause that matches UpTown by substring;
            // otherwise the key is passed on as received.
            if (!string.IsNullOrWhiteSpace(key))
            {
                key = " where (UpTown like '%" + key + "%' ) ";
            }

            Hashtable ht = BLL.Pub_Hr_Uptown.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);
            //这个hashtable就是前台所需的键值了
            string strJSON = JSON.Encode(ht);
            Response.Write(strJSON);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void SavePubHRUptown()
        {
            string url = Request.Url.ToString();

            string data = Request["data"];
            // The data value is a JSON array of row objects, each of which is cast to a Hashtable
            // below.
            ArrayList ar = (System.Collections.ArrayList)JSON.Decode(data);
            //ar为前台所选中的所有表的键值数组，通过循环进行处理
            foreach (Hashtable row in ar)
            {
                int id = 0;
                // A missing or non-numeric UptownID leaves id at 0, so that row is saved as a new
                // record.
                try
                {
                    id = Convert.ToInt32(row["UptownID"].ToString());
                }
                catch
                {
                }
                Entity.Pub_Hr_Uptown model = new Entity.Pub_Hr_Uptown(row);
                // A new row gets identical creation and last-modified stamps. An existing row
                // keeps the stored creator and creation time, whatever the client sent, and
                // refreshes only the last-modified pair.
                if (id < 1)
                {
                    model.CDateTime = DateTime.Now;
                    model.COperID = pageMember.OperID;
                    model.LMOperID = model.COperID;
                    model.LMDateTime = model.CDateTime;
                }
                else
                {
                    Entity.Pub_Hr_Uptown stored = BLL.Pub_Hr_Uptown.Instance().GetModel(id);
                    model.CDateTime = stored.CDateTime;
                    model.COperID = stored.COperID;
                    model.LMDateTime = DateTime.Now;
                    model.LMOperID = pageMember.OperID;
                }

                if (id > 0)
                {
                    // The same Exists check runs in both branches with the current id. A hit
                    // writes an error and skips to the next row, and because every row writes its
                    // own reply, a multi-row batch produces several fragments one after another.
                    if (BLL.Pub_Hr_Uptown.Instance().Exists(model.UpTown, model.UptownNo, id))
                    {
                        WError("已存在相同编号或名称，请重新输入!");
                        continue;
                    }
                    try
                    {
                        BLL.Pub_Hr_Uptown.Instance().Update(model);
                        WJSON(model);
                        // The cache is cleared after an update; the add branch below does not call
                        // ClearCache.
                        DataCache.ClearCache();

                        // WriteLog gets 2 here, 1 after an add and 3 after a delete, in the same
                        // argument position.
                        WriteLog("", "", 13, 2, BasePage.T("小区"), model.UpTown);
                    }
                    catch (Exception exc)
                    {
                        WError(exc.Message.ToString());
                    }
                }
                else
                {
                    if (BLL.Pub_Hr_Uptown.Instance().Exists(model.UpTown, model.UptownNo, id))
                    {
                        WError("已存在相同编号或名称，请重新输入!");
                        continue;
                    }
                    try
                    {
                        BLL.Pub_Hr_Uptown.Instance().Add(model);
                        WriteLog("", "", 13, 1, BasePage.T("小区"), model.UpTown);
                        WJSON(model);
                    }
                    catch (Exception exc)
                    {
                        WError(exc.Message.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void RemovePubHRUptown()
        {
            string id = Request["id"];
            if (string.IsNullOrEmpty(id))
                return;

            // Ids arrive comma-separated. A non-numeric entry throws in Convert.ToInt32 and ends
            // the loop, so deletions already made stay done and the error reaches Page_Load's
            // catch.
            string[] ids = id.Split(',');
            for (int i = 0, len = ids.Length; i < len; i++)
            {
                string str = ids[i];
                // The model is read before Delete so that its name is still available for the log
                // entry.
                Entity.Pub_Hr_Uptown m = BLL.Pub_Hr_Uptown.Instance().GetModel(Convert.ToInt32(str));
                BLL.Pub_Hr_Uptown.Instance().Delete(Convert.ToInt32(str));
                WriteLog("", "", 13, 3, BasePage.T("小区"), m.UpTown);
            }
        }
        
        /// <summary>
        /// 检查是否小区下否存在楼宇，
        /// </summary>
        public void RemovePubHRUptownCheck()
        {
            string id = Request["id"];
            int count = 0;
            int uptownId;
            // If parsing fails, uptownId stays 0.
            int.TryParse(id, out uptownId);
            // Only the total count returned through ref is used; the fetched page of up to 100
            // buildings is discarded. The reply is that count as plain text.
            IList<Entity.Pub_Hr_Building> list = BLL.Pub_Hr_Building.Instance().GetList(100, 1, " where UptownID=" + uptownId, "", ref count);
            Response.Write(count.ToString());
        }
        /// <summary>
        /// 单个小区信息
        /// </summary>
        public void GetPubHRUptownInfo()
        {
            try{
                string id = Request["id"];
                // Failures here are written as bare message text, not as the JSON error object,
                // and Page_Load's catch is not reached.
                Entity.Pub_Hr_Uptown model = BLL.Pub_Hr_Uptown.Instance().GetModel(Convert.ToInt32(id));
                string str = JSON.Encode(model);
                Response.Write(str);
            }catch(Exception e)
            {
                Response.Write(e.Message.ToString());
            }
        }
        /// <summary>
        /// 单个小区名称
        /// </summary>
        public void GetPubHRUptownInfoName()
        {
            // Any failure, such as a bad id, leaves the response empty.
            try
            {
                string id = Request["id"];
                Entity.Pub_Hr_Uptown model = BLL.Pub_Hr_Uptown.Instance().GetModel(Convert.ToInt32(id));
                Response.Write(model.UpTown);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 获取最后小区编号
        /// </summary>
        public void GetPubHRUptownNoLastUptownNo()
        {
            int count = 0;
            // This reads a one-row page ordered by UptownNo descending. For example, if the
            // highest number is 17 the reply is "18", and if there are no rows at all the reply is
            // "1".
            IList<Entity.Pub_Hr_Uptown> list = BLL.Pub_Hr_Uptown.Instance().GetList(1, 1, "", " order by UptownNo desc ", ref count);
            if (count > 0)
            {
                Response.Write((list[0].UptownNo + 1).ToString());
            }
            else
            {
                Response.Write("1");
            }
        }
        /// <summary>
        /// Returns every community, unpaged, as a JSON array.
        /// </summary>
        public void GetAll()
        {
            IList<Entity.Pub_Hr_Uptown> list = BLL.Pub_Hr_Uptown.Instance().GetList();
            Response.Write(JSON.Encode(list));
        }

        /// <summary>
        /// 小区楼宇单元房间树
        /// </summary>
        public void GetTree()
        {
            //取得小区树
            IList<Tree> listUptown = new List<Tree>();
            IList<Entity.Pub_Hr_Uptown> listU = BLL.Pub_Hr_Uptown.Instance().GetList();

            foreach (Entity.Pub_Hr_Uptown u in listU)
            {
                // typeid marks the tree level from 1 for a community to 4 for a room; root nodes
                // have an empty pid.
                Tree uptown = new Tree();
                uptown.id = u.UptownID.ToString();
                uptown.text = u.UpTown.ToString();
                uptown.iconCls = "UpTown";
                uptown.expanded = true;
                uptown.typeid = "1";
                uptown.pid = "";
                uptown.Data = u;
                listUptown.Add(uptown);

                //取得楼宇树
                uptown.children = LoadBuilding(uptown);
            }
            //返回树
            WJSON(listUptown);
        }
        private IList<Tree> LoadBuilding(Tree tree)
        {
            IList<Tree> listBuild = new List<Tree>();
            // Tree.id is a string, so parent ids are compared as strings. Each call scans the
            // whole building list, as the cell and room helpers do for their lists.
            IList<Entity.Pub_Hr_Building> li = listBuilding.Where(a => a.UptownID.ToString() == tree.id).ToList();
            foreach (Entity.Pub_Hr_Building u in li)
            {
                Tree bulid = new Tree();
                bulid.id = u.BuildID.ToString();
                bulid.text = u.Building;
                bulid.iconCls = "Building";
                bulid.expanded = true;
                bulid.typeid = "2";
                bulid.pid = tree.id;
                bulid.Data = u;
                listBuild.Add(bulid);

                bulid.children = LoadCell(bulid);
            }
            return listBuild;
        }
        private IList<Tree> LoadCell(Tree tree)
        {
            IList<Tree> listCel = new List<Tree>();
            IList<Entity.Pub_Hr_Cell> li = listCell.Where(a => a.BuildID.ToString() == tree.id).ToList();
            foreach (Entity.Pub_Hr_Cell u in li)
            {
                Tree cell = new Tree();
                cell.id = u.CellID.ToString();
                cell.text = u.Cells;
                cell.iconCls = "Cell";
                cell.expanded = true;
                cell.typeid = "3";
                cell.pid = tree.id;
                cell.Data = u;
                listCel.Add(cell);

                cell.children = LoadRoom(cell);
            }
            return listCel;
        }
        /// <summary>
        /// Rooms are the leaves, so their children are never set.
        /// </summary>
        private IList<Tree> LoadRoom(Tree tree)
        {
            IList<Tree> listRo = new List<Tree>();
            IList<Entity.Pub_Hr_Room> li = listRoom.Where(a => a.CellID.ToString() == tree.id).ToList();
            foreach (Entity.Pub_Hr_Room u in li)
            {
                Tree room = new Tree();
                room.id = u.RoomID.ToString();
                room.text = u.Room;
                room.iconCls = "Room";
                room.expanded = true;
                room.typeid = "4";
                room.pid = tree.id;
                room.Data = u;
                listRo.Add(room);
            }
            return listRo;
        }
    }
}
