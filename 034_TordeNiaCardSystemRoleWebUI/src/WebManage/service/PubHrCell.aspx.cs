/*
 * Serves AJAX requests for cell records. Page_Load reads the "method" request value, finds a
 * public method of this page with that name by reflection and runs it. Each handler reads its own
 * request values, calls the Pub_Hr_Cell business layer and writes JSON or plain text straight to
 * the response. Handlers share no state beyond the request and the logged-in pageMember, which
 * SavePubHRCell uses to stamp creator and last-modifier fields. Sort input passes through
 * SortFieldOf and SortOrderOf before paging, and RemovePubHRCellCheck reports how many rooms
 * reference a given cell.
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
    public partial class PubHrCell : BasePage
    {
        #region Method Invoker
        /// <summary>
        /// Dispatches by name. GetMethod with its default binding flags finds only public methods,
        /// so the private helpers below and this protected Page_Load cannot be reached this way.
        /// Handlers take no arguments, which is why the argument list is null.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string name = Request["method"];
            var callType = GetType();
            MethodInfo mi = callType.GetMethod(name);

            // An unknown name throws outside the try, so it is not turned into the JSON error
            // object below. A missing "method" value makes GetMethod throw before this check.
            if (mi == null)
                throw new Exception("method is null");

            try
            {
                mi.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // Reflection wraps exceptions raised inside the handler, so ex is the wrapper and
                // its Message is generic; the handler's own exception is its InnerException. The
                // response is an object with error -1, message and stackTrace.
                var result = new Hashtable();
                result["error"] = -1;
                result["message"] = ex.Message;
                result["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(result));
            }
        }
        #endregion

        /// <summary>
        /// Returns null or empty input as given, and returns a string made only of word characters
        /// and dots, such as "CellNo" or "t.CellNo". Anything else, for example "CellNo desc",
        /// becomes null.
        /// </summary>
        private static string SortFieldOf(string field)
        {
            return string.IsNullOrEmpty(field) || Regex.IsMatch(field, @"^[\w.]+$") ? field : null;
        }

        /// <summary>
        /// Passes through null, empty, "asc" or "desc" in any letter case, such as "DESC". Any
        /// other value becomes null.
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
        public void SearchPubHRCell()
        {
            string key = UBB.SafeCode(Request["key"]);
            // Convert.ToInt32 turns a missing value into 0. The client index is zero-based and the
            // business layer takes one-based pages, so "0" becomes 1. The clamp below catches
            // negatives: "-5" becomes -4, then 1. A missing pageSize likewise becomes 0.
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
                // The key is read as a building ID. A non-numeric key leaves buildID at 0 and
                // gives " where (BuildID=0) ". An empty or whitespace-only key is passed on
                // unchanged as the filter.
                int buildID;
                int.TryParse(key, out buildID);
                key = " where (BuildID=" + buildID + ") ";
            }
            var ht = BLL.Pub_Hr_Cell.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);
            string jsonStr = JSON.Encode(ht);
            Response.Write(jsonStr);
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        public void SavePubHRCell()
        {
            //获取当前地址
            string path = Request.Url.ToString();
            string data = Request["data"];
            // data must be a JSON array of row objects. Anything else makes the cast yield null
            // and the foreach throw, which Page_Load reports as an error object.
            var arrayList = JSON.Decode(data) as ArrayList;
            foreach (Hashtable htable in arrayList)
            {
                Entity.Pub_Hr_Cell model = new Entity.Pub_Hr_Cell(htable);
                // A CellID below 1 marks a new row, whose creation and last-modified fields get
                // the same time and operator. Otherwise the stored row is read back, so its
                // creation fields are kept and only the last-modified pair is refreshed.
                if (model.CellID < 1)
                {
                    model.CDateTime = DateTime.Now;
                    model.COperID = pageMember.OperID;
                    model.LMOperID = model.COperID;
                    model.LMDateTime = model.CDateTime;
                }
                else
                {
                    Entity.Pub_Hr_Cell tmodel = BLL.Pub_Hr_Cell.Instance().GetModel(model.CellID);
                    model.CDateTime = tmodel.CDateTime;
                    model.COperID = tmodel.COperID;
                    model.LMDateTime = DateTime.Now;
                    model.LMOperID = pageMember.OperID;
                }

                if (model.CellID > 0)
                {

                    // The current CellID is passed along with building, name and number; on a
                    // match the row is not saved and an error is written. Each row writes its own
                    // response, so a batch of several rows produces several outputs back to back.
                    if (BLL.Pub_Hr_Cell.Instance().Exists(model.BuildID, model.Cells, model.CellNo, model.CellID))
                    {
                        WError("已存在相同编号或名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {
                            BLL.Pub_Hr_Cell.Instance().Update(model);
                            WJSON(model);
                            WriteLog("", "", 13, 2, BasePage.T("单元"), model.Cells, 0, 0, "");

                        }
                        catch (Exception ex)
                        {
                            WError(ex.Message.ToString());
                        }
                    }
                }
                else
                {
                    if (BLL.Pub_Hr_Cell.Instance().Exists(model.BuildID, model.Cells, model.CellNo, model.CellID))
                    {
                        WError("已存在相同编号或名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {
                            // Add returns the new key, which is stored on the model so the JSON
                            // written back carries it. The log call's fourth argument is 1 here, 2
                            // for update and 3 for delete.
                            model.CellID = BLL.Pub_Hr_Cell.Instance().Add(model);
                            WJSON(model);
                            WriteLog("", "", 13, 1, BasePage.T("单元"), model.Cells, 0, 0, "");
                        }
                        catch (Exception ex)
                        {
                            WError(ex.Message.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void RemovePubHRCell()
        {

            string ids = Request["id"];
            if (String.IsNullOrEmpty(ids)) return;
            // ids is a comma list such as "4,7". Each row is read before it is deleted so its
            // Cells value can be logged. A non-numeric entry throws at that point, after the
            // earlier ids have already been deleted.
            string[] iArry = ids.Split(',');
            for (int i = 0, length = iArry.Length; i < length; i++)
            {
                String theId = iArry[i];

                Entity.Pub_Hr_Cell model = BLL.Pub_Hr_Cell.Instance().GetModel(Convert.ToInt32(theId));
                BLL.Pub_Hr_Cell.Instance().Delete(Convert.ToInt32(theId));
                WriteLog("", "", 13, 3, BasePage.T("单元"), model.Cells, 0, 0, "");

            }
        }

        /// <summary>
        /// Writes the totalCount reported for rooms whose CellID matches the id; a non-numeric id
        /// queries CellID=0. Only the count is sent, not the rows.
        /// </summary>
        public void RemovePubHRCellCheck()
        {
            string ids = Request["id"];
            int cellID;
            int.TryParse(ids, out cellID);
            int totalCount = 0;
            IList<Entity.Pub_Hr_Room> list = BLL.Pub_Hr_Room.Instance().GetList(100, 1, " where CellID=" + cellID, "", ref totalCount);
            Response.Write(totalCount.ToString());
        }

        /// <summary>
        /// 根据IDS获取单行数据
        /// </summary>
        public void GetPubHRCellInfo()
        {
            try
            {
                string ids = Request["id"];
                Entity.Pub_Hr_Cell model = BLL.Pub_Hr_Cell.Instance().GetModel(Convert.ToInt32(ids));
                string jsonSting = JSON.Encode(model);
                Response.Write(jsonSting);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Suggests the next cell number in a building. One row is fetched ordered by CellNo
        /// descending, so a highest CellNo of 7 gives "8". A building with no cells gives "1".
        /// </summary>
        public void GetPubHRCellLastCellNo()
        {
            int buildID;
            int.TryParse(Request["BuildID"], out buildID);
            int totalCount = 0;
            IList<Entity.Pub_Hr_Cell> tlist = BLL.Pub_Hr_Cell.Instance().GetList(1, 1, " where BuildID=" + buildID, " order by CellNo desc ", ref totalCount);
            if (totalCount > 0)
            {
                Response.Write((tlist[0].CellNo + 1).ToString());
            }
            else
            {
                Response.Write("1");
            }
        }

        /// <summary>
        /// Page size int.MaxValue with page 1 returns every cell of the building in one list,
        /// highest CellNo first. A non-numeric BuildID queries BuildID=0.
        /// </summary>
        public void GetListByBuildID()
        {
            int buildID;
            int.TryParse(Request["BuildID"], out buildID);
            int totalCount = 0;
            IList<Entity.Pub_Hr_Cell> tlist = BLL.Pub_Hr_Cell.Instance().GetList(int.MaxValue, 1, " where BuildID=" + buildID, " order by CellNo desc ", ref totalCount);
            Response.Write(JSON.Encode(tlist));
        }

        /// <summary>
        /// 根据ID获取名称
        /// </summary>
        public void GetPubHRCellInfoName()
        {
            try
            {
                // Any failure, such as a non-numeric or unknown id, is swallowed and the response
                // stays empty.
                string ids = Request["id"];
                Entity.Pub_Hr_Cell model = BLL.Pub_Hr_Cell.Instance().GetModel(Convert.ToInt32(ids));
                Response.Write(model.Cells);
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
            IList<Entity.Pub_Hr_Cell> list = BLL.Pub_Hr_Cell.Instance().GetList();
            Response.Write(JSON.Encode(list));
        }
    }
}
