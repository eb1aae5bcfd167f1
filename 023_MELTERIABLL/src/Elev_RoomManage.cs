/*
 * Business-layer wrapper for Elev_RoomManage records that forwards most calls to an
 * IElev_RoomManage object created by DataAccess. Two page queries add behaviour. GetListByPage
 * writes a checked order-by clause into the caller's Pub_PageVM before handing it to the data
 * layer. The Hashtable GetList goes through the shared Common helper instead of the data-access
 * object and returns every matching row at once. Rooms can be looked up either by AutoID or by
 * room number together with structName.
 */
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Elev_RoomManage
    /// </summary>
    public class Elev_RoomManage
    {
        public static Elev_RoomManage Instance()
        {
            return new Elev_RoomManage();
        }

        private readonly IElev_RoomManage dal = DataAccess.CreateElev_RoomManage();

        public Elev_RoomManage()
        { }

        public Hashtable GetListByPage(Pub_PageVM pageVM)
        {
            int n = 0;

            Hashtable list = new Hashtable();

            // The caller's page object is changed in place: its OrderByString is overwritten, and
            // it is empty when the sort field is not an entity property.
            pageVM.OrderByString = BuildOrderBy(pageVM.SortField, pageVM.SortOrder);
            var roomList = dal.GetListByPage(pageVM, ref n);
            list.Add("data", roomList);
            // Unlike the other list query, total is always added here, with whatever count the
            // data layer left in n.
            list.Add("total", n);
            return list;
        }

        public bool Exists(string roomNumber, string structName)
        {
           return dal.Exists(roomNumber, structName);
        }
        public int Add(Entity.Elev_RoomManage model)
        {
            return dal.Add(model);
        }
        public bool Update(Entity.Elev_RoomManage model)
        {
            return dal.Update(model);
        }
      
        public bool Delete(int AutoID)
        {
            return dal.Delete(AutoID);
        }
        public Entity.Elev_RoomManage GetModel(int AutoID)
        {
           return dal.GetModel(AutoID);
        }

        public Entity.Elev_RoomManage GetModel(string roomNumber, string structName)
        {
            return dal.GetModel(roomNumber, structName);
        }
        public IList<Entity.Elev_RoomManage> GetList()
        {
            return dal.GetList();
        }
        public IList<Entity.Elev_RoomManage> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        ///     查询全部符合条件的数据
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            var n = 0;
            var list = new Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);
            // Names the Elev_RoomManage table and its AutoID key column and asks for int.MaxValue
            // rows on page 1, so all rows matching Where come back as a single page.
            var sysList = Common.Instance().GetList(new Entity.Elev_RoomManage(), "Elev_RoomManage", "AutoID", int.MaxValue, 1, Where, sortOrder, ref n);
            list.Add("data", sysList);
            if (sysList != null)
            {
                list.Add("total", n);
            }
            return list;
            
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            // Only a public instance property name, matched without case after trimming, can
            // become the sort column.
            var property = typeof(Entity.Elev_RoomManage).GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
            {
                return "";
            }
            var order = (sortOrder ?? "").Trim();
            if (string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                order = "desc";
            }
            else if (string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase))
            {
                order = "asc";
            }
            else
            {
                order = "";
            }
            // An unrecognised direction leaves only the column and a trailing space; desc in any
            // case and spacing is written as lowercase desc.
            return " order by " + property.Name + " " + order;
        }
    }
}
