/*
 * Serves paging, lookup, save and delete requests for parking-booking time intervals keyed by
 * their "HH:mm-HH:mm" text, plus a list, a tree and a bulk save for the custom booking intervals.
 * Each public method reads its parameters from the current request, calls the matching BLL
 * singleton and wraps the outcome in a JsonResult, where save and delete results carry a success
 * flag and a translated message. Save parses and checks the interval text before it looks up the
 * key through ExistTimeInterval. The tree builder turns each custom interval into a root node
 * whose children are the one-hour slots that LoadCustParkBookingTimeIntervalChildren builds.
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Function.Tree;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkBooking
{
    public class Service : TordeNia.Web.Handlers.DefaultHandler
    {
        /// <summary>
        /// 获取停车场时段配置列表
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.JsonResult Gets()
        {
            // int.Parse throws when pageIndex or pageSize is missing or not numeric, so the client
            // must always send both.
            int page = int.Parse(Context.Request["pageIndex"]);
            int pagesize = int.Parse(Context.Request["pageSize"]);

            int startrow = page * pagesize;
            int endrow = startrow + pagesize;

            int totalRecords = 0;
            // The BLL fills totalRecords with the full row count, so the grid can page even though
            // only one page of rows comes back.
            IList<Park_BookingTimeInterval> list = BLL.Park_BookingTimeInterval.Instance().GetList(pagesize, page, "", "", ref totalRecords);
            Hashtable ht = new Hashtable();
            ht.Add("data", list);
            ht.Add("total", totalRecords);
            return new JsonResult() { Data = ht };
        }
        /// <summary>
        /// 按照时间段获取停车场时段配置信息
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult Get()
        {
            string timeInterval = Context.Request["timeInterval"];
            var entity = BLL.Park_BookingTimeInterval.Instance().GetModel(timeInterval);
            return new JsonResult() { Data = entity };
        }
        /// <summary>
        /// 保存停车场时段配置
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult Save()
        {
            bool result = false;
            //获取操作类型
            string actionType = Context.Request["actionType"];
            string data = Context.Request["data"];
            // The data field must decode to a JSON object; an array or plain value fails this
            // cast, and nothing here catches that.
            System.Collections.Hashtable hashTable = (System.Collections.Hashtable)TordeNia.CardSystem.Function.Utils.JSON.Decode(data);
            Park_BookingTimeInterval setting = new Park_BookingTimeInterval();
            if (hashTable["TimeInterval"] == null || string.IsNullOrEmpty(hashTable["TimeInterval"].ToString()))
            {
                return new JsonResult() { Data = new { success = false, msg = BasePage.T("时段不能为空") } };
            }
            setting.TimeInterval = hashTable["TimeInterval"].ToString();
            DateTime beginTime, endTime;
            // The fixed date prefix means only the time of day counts: "08:00-10:00" gives
            // BeginTime 08:00 and EndTime 10:00 on 1990-01-01, and a begin later than the end,
            // such as "22:00-02:00", is accepted.
            if (!DateTime.TryParse("1990-01-01 " + setting.TimeInterval.Split('-')[0], out beginTime))
            {
                return new JsonResult() { Data = new { success = false, msg = BasePage.T("时段格式不正确,格式:HH:mm-HH:mm") } };
            }
            setting.BeginTime = beginTime;
            // The length check runs first so that text without a dash, such as "08:00", gets the
            // format message instead of an index exception at [1].
            if (setting.TimeInterval.Split('-').Length < 2 || !DateTime.TryParse("1990-01-01 " + setting.TimeInterval.Split('-')[1], out endTime))
            {
                return new JsonResult() { Data = new { success = false, msg = BasePage.T("时段格式不正确,格式:HH:mm-HH:mm") } };
            }
            setting.EndTime = endTime;
            // A missing AvailibleCount becomes 0 and a missing Remark becomes an empty string.
            setting.AvailibleCount = Convert.ToInt32(hashTable["AvailibleCount"]);
            setting.Remark = Convert.ToString(hashTable["Remark"]);
            //操作类型:新增
            if (actionType == "add")
            {
                //检查时段是否存在
                if (ExistTimeInterval(setting.TimeInterval))
                {
                    return new JsonResult() { Data = new { success = false, msg = BasePage.T("时段配置已经存在") } };
                }

                setting.CreateUserID = (int)base.OperID;
                setting.CreateDate = DateTime.Now;
                setting.ModifyDate = setting.CreateDate;
                setting.ModifyUserID = setting.CreateUserID;
                try
                {
                    // Success here needs at least one inserted row, while the update branch
                    // accepts a count of zero.
                    result = BLL.Park_BookingTimeInterval.Instance().Add(setting) > 0;
                    return new JsonResult() { Data = new { success = result, msg = result ? BasePage.T("保存时段配置成功") : BasePage.T("保存时段配置失败") } };
                }
                catch (Exception)
                {
                    return new JsonResult() { Data = new { success = false, msg = BasePage.T("保存时段配置失败") } };
                }
            }
            //操作类型:修改
            else
            {
                //get the current user
                setting.ModifyDate = DateTime.Now;
                setting.ModifyUserID = (int)base.OperID;
                //检查是否存在当前操作对象
                if (!ExistTimeInterval(setting.TimeInterval))
                {
                    return new JsonResult() { Data = new { success = false, msg = BasePage.T("时段配置不存在") } };
                }
                try
                {
                    result = BLL.Park_BookingTimeInterval.Instance().Update(setting) >= 0;
                    return new JsonResult() { Data = new { success = result, msg = result ? BasePage.T("保存时段配置成功") : BasePage.T("保存时段配置失败") } };
                }
                catch (Exception)
                {
                    return new JsonResult() { Data = new { success = false, msg = BasePage.T("保存时段配置失败") } };
                }
            }
        }

        /// <summary>
        /// 按照时间段删除停车场时段配置
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult Delete()
        {
            bool result = false;
            string timeInterval = Context.Request["timeInterval"];
            result = BLL.Park_BookingTimeInterval.Instance().Delete(timeInterval);
            return new JsonResult() { Data = new { success = result, msg = result ? BasePage.T("删除时段配置成功") : BasePage.T("删除时段配置失败") } };
        }

        public TordeNia.Web.Result.JsonResult GetCustParkBookingTimeIntervalList()
        {
            // Returns the custom intervals unpaged, exactly as the BLL supplies them.
            IList<Park_CustBookingTimeInterval> list = BLL.Park_CustBookingTimeInterval.Instance().GetList();
            return new JsonResult() { Data = list };
        }

        public TordeNia.Web.Result.JsonResult GetCustParkBookingTimeIntervalTree()
        {
            IList<Tree> tree = new List<Tree>();
            // Counter used as the parent key of each root's children, starting at 1 and rising
            // once per root in list order.
            int currParentId = 1;
            IList<Park_CustBookingTimeInterval> list = BLL.Park_CustBookingTimeInterval.Instance().GetList();

            foreach (var item in list)
            {
                Tree root = new Tree();
                // The root id is the text before the first colon, e.g. "08" for "08:00-10:00", so
                // two intervals that start in the same hour get the same id.
                root.id = item.TimeInterval.Split(':')[0];
                root.text = item.TimeInterval.ToString();
                root.iconCls = "";
                root.expanded = true;
                root.typeid = "1";
                root.pid = "";

                tree.Add(root);

                //添加子节点
                root.children = LoadCustParkBookingTimeIntervalChildren(currParentId, item.BeginTime, item.EndTime);
                currParentId++;
            }
            return new JsonResult() { Data = tree };
        }

        public TordeNia.Web.Result.ActionResult SaveCustParkBookingTimeInterval()
        {
            bool result = false;
            try
            {
                string data = Context.Request["data"];
                // The data field must decode to a JSON array; any other shape throws at the cast
                // and ends in the failure reply from the catch.
                System.Collections.ArrayList arryList = (System.Collections.ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(data);
                if (arryList == null || arryList.Count == 0)
                {
                    return new JsonResult() { Data = new { success = false, msg = BasePage.T("自定义停车预约时段为空") } };
                }

                // The whole decoded list goes to the BLL in one call, which sets the single
                // success flag.
                result = BLL.Park_CustBookingTimeInterval.Instance().Save(arryList);
                return new JsonResult() { Data = new { success = result, msg = result ? BasePage.T("保存自定义时段成功") : BasePage.T("保存自定义时段失败") } };
            }
            catch (Exception)
            {
                return new JsonResult() { Data = new { success = false, msg = BasePage.T("保存自定义时段失败") } };
            }
        }

        private IList<Tree> LoadCustParkBookingTimeIntervalChildren(int parentId, DateTime beginTime, DateTime endTime)
        {
            // An interval of one hour or less, with end after begin, has no children and yields
            // null, not an empty list.
            if (endTime > beginTime && (endTime - beginTime).TotalMinutes <= 60)
            {
                return null;
            }

            IList<Tree> list = new List<Tree>();
            int currHour = 0;
            // Adds whole-hour steps while the step start is before the end: 08:00-10:00 gives
            // 08:00-09:00 and 09:00-10:00. With 08:30-10:00 the last slot, 09:30-10:30, runs past
            // the end. When begin equals end, the loop doesn't run and the method returns an empty
            // list.
            while (beginTime.AddHours(currHour) < endTime)
            {
                Tree item = new Tree();
                item.id = string.Format("{0}_{1}", parentId, currHour);
                // A slot that starts in hour 23 is shown as 23:00-23:59, whatever its minutes.
                if (beginTime.AddHours(currHour).Hour == 23)
                {
                    item.text = "23:00-23:59";
                }
                else
                {
                    item.text = string.Format("{0}-{1}", beginTime.AddHours(currHour).ToString("HH:mm"), beginTime.AddHours(currHour + 1).ToString("HH:mm"));
                }
                item.iconCls = "";
                item.expanded = true;
                item.typeid = "2";
                item.pid = parentId.ToString();

                list.Add(item);

                currHour++;
            }

            // When the begin is later than the end, the loop above added nothing, so the slots are
            // built from whole hours and minutes are dropped: 22:00-02:00 gives 22:00-23:00,
            // 23:00-23:59, 00:00-01:00 and 01:00-02:00.
            if (beginTime > endTime)
            {
                int beginHour = beginTime.Hour;
                int endHour = endTime.Hour;
                currHour = beginHour;
                for (; currHour < 24; currHour++)
                {
                    Tree item = new Tree();
                    item.id = string.Format("{0}_{1}", parentId, currHour);
                    if (currHour == 23)
                    {
                        item.text = "23:00-23:59";
                    }
                    else
                    {
                        item.text = string.Format("{0}:00-{1}:00", currHour.ToString().PadLeft(2, '0'), (currHour + 1).ToString().PadLeft(2, '0'));
                    }
                    item.iconCls = "";
                    item.expanded = true;
                    item.typeid = "2";
                    item.pid = parentId.ToString();
                    list.Add(item);
                }

                currHour = 0;
                // Stops before endHour, so an end of 02:00 gives a last slot of 01:00-02:00 and an
                // end of 00:xx adds no slot after midnight.
                for (; currHour < endHour; currHour++)
                {
                    Tree item = new Tree();
                    item.id = string.Format("{0}_{1}", parentId, currHour);
                    item.text = string.Format("{0}:00-{1}:00", currHour.ToString().PadLeft(2, '0'), (currHour + 1).ToString().PadLeft(2, '0'));
                    item.iconCls = "";
                    item.expanded = true;
                    item.typeid = "2";
                    item.pid = parentId.ToString();

                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Looks up a standard booking interval by its exact text, for the add check and the update
        /// check in Save.
        /// </summary>
        private bool ExistTimeInterval(string timeInterval)
        {
            return BLL.Park_BookingTimeInterval.Instance().ExistTimeInterval(timeInterval);
        }
    }
}
