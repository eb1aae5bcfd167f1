/*
 * Business layer for Acss_GrantD records. Most methods pass straight to an IAcss_GrantD that
 * DataAccess creates when the object is built. The Hashtable readers check the sort input with
 * BuildOrderBy, fetch rows, and return them under "data" with a count under "total".
 * GetListByGrantID links each grant row to its door setting, then to a room in the
 * Pub_UptownStruct list. It returns copied room objects labelled with the full room name and the
 * time-group name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
namespace MELTERIA.BLL
{
    public class Acss_GrantD
    {
        /// <summary>
        /// Each call builds a new object, and so a new dal from the factory; callers share no
        /// state.
        /// </summary>
        public static Acss_GrantD Instance()
        {
            return new Acss_GrantD();
        }
        private readonly IAcss_GrantD dal = DataAccess.CreateAcss_GrantD();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Acss_GrantD model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Acss_GrantD model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Acss_GrantD GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Acss_GrantD> GetList()
        {
            return dal.GetList();
        }

        public IList<Entity.Acss_GrantD> GetListByCardNo(string controllerNo, string cardNo)
        {
            return dal.GetListByCardNo(controllerNo, cardNo);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.Acss_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Turns UI sort input into an order-by fragment: ("Name", "DESC") gives " order by Name
        /// DESC", and a blank field gives "" without checking the order. The field may hold only
        /// word characters, dots and square brackets, so a space, comma or quote throws
        /// ArgumentException. The order must be empty, asc or desc, in any case.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// Reads the VW_Acss_GrantD view through Common with "AutoID" as key. It asks for one page
        /// of int.MaxValue rows from page 1, so every row matching Where comes back in one list.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);
            var list = Common.Instance().GetList(new Entity.VW_Acss_GrantD(), "VW_Acss_GrantD",
                "AutoID", int.MaxValue, 1, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        /// <summary>
        /// Each grant row whose door maps to a room becomes one entry. A row is skipped when it has
        /// no door setting, its RoomID is below 1, or no room has that AutoID. "total" counts only
        /// the entries kept, not RecordCount.
        /// </summary>
        public Hashtable GetListByGrantID(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);
            var listuptownstruct = Common.Instance().GetList(new Entity.Pub_UptownStruct()) as IList<Entity.Pub_UptownStruct>;
            var list = new List<Entity.Pub_UptownStruct>();
            // Door settings and time groups are loaded once before the loop, so the loop matches
            // them in memory rather than querying per row.
            var doorset = Acss_DoorSet.Instance().GetList();
            var listtm = Acss_TimeSectM.Instance().GetList();
            var model = Instance().GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            int count = 0;
            foreach (var item in model)
            {
                var tag = Acss_DoorSet.Instance().GetModelByControllerNoAndDoorNo(doorset, item.ControllerNo, item.DoorNo);
                if (tag == null || tag.RoomID < 1) continue;
                // SingleOrDefault throws if two rooms share one AutoID.
                var up = listuptownstruct.SingleOrDefault(a => a.AutoID == tag.RoomID);
                if (up == null) continue;
                // GetFullRoom also reads this shared list, and one room can match several grant
                // rows with different time groups. Each entry therefore gets its own copy instead
                // of overwriting the list item.
                up = CopyOf(up);
                up.ShowPIDSFullName = Pub_UptownStruct.GetFullRoom(listuptownstruct, up.AutoID);
                up.ShowTimeGroupID = GetTimeGroupName(listtm, item.TimeGroupID);
                up.TimeGroupID = item.TimeGroupID;
                list.Add(up);
                count++;
            }
            ht.Add("data", list);
            if (model != null)
            {
                ht.Add("total", count);
            }
            return ht;
        }

        /// <summary>
        /// Group 7 always gets a fixed label without reading listtm. A missing group throws on the
        /// GroupName access, and duplicate GroupIDs make SingleOrDefault throw; both are caught and
        /// return "".
        /// </summary>
        protected string GetTimeGroupName(IList<Entity.Acss_TimeSectM> listtm, int GroupID)
        {
            if (GroupID == 7)
            {
                return "全时段";
            }
            try
            {
                return listtm.SingleOrDefault(a => a.GroupID == GroupID).GroupName;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Makes a shallow copy of public read/write non-indexer properties and of public instance
        /// fields that are neither readonly nor const, so reference members still point at the
        /// source's objects.
        /// </summary>
        private static T CopyOf<T>(T src) where T : new()
        {
            var copy = new T();
            foreach (var p in typeof(T).GetProperties())
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    p.SetValue(copy, p.GetValue(src, null), null);
            }
            foreach (var f in typeof(T).GetFields())
            {
                if (!f.IsInitOnly && !f.IsLiteral && !f.IsStatic)
                    f.SetValue(copy, f.GetValue(src));
            }
            return copy;
        }

        public int GetMaxSeg(int grantID)
        {
            return dal.GetMaxSeg(grantID);
        }

        public int GetMaxSegByGroupID(int groupID)
        {
            return dal.GetMaxSegByGroupID(groupID);
        }
    }

}
