/*
 * Business layer over the stored time-group records of controllers. Almost every method passes
 * straight through to a data-access object that the DataAccess factory creates when the instance
 * is built. The one piece of logic here is the paged Hashtable overload, which turns a sort field
 * and direction into an order-by clause and returns the rows under "data" and the row count under
 * "total". Instance builds a new object on every call, so each caller gets its own data-access
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Factory;
using ALROREN.AM.Interface;

namespace ALROREN.AM.BLL
{
    /// <summary>
    /// 门锁联网控制器的时间组信息
    /// </summary>
    public class Acss_CounsCtrlTimeGroup
    {
        #region  ExtensionMethod
        public static Acss_CounsCtrlTimeGroup Instance() {
            return new Acss_CounsCtrlTimeGroup();
        }   
        #endregion  ExtensionMethod

        #region  BasicMethod
        /// <summary>
        /// Created once per instance by the factory and used by every method below. The class keeps
        /// no other state.
        /// </summary>
        readonly IAcss_CounsCtrlTimeGroup dal = DataAccess.CreateAcss_CounsCtrlTimeGroup();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string controllerNo, int groupId = 0) {
            return dal.Exists(controllerNo, groupId);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int groupId)
        {
            return dal.Exists(groupId);
        }

        /// <summary>
        /// 增加一条数据，并返回自增ID
        /// </summary>
        public int Add(Entity.Acss_CounsCtrlTimeGroup model) {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Acss_CounsCtrlTimeGroup model) {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID) {
            
            return dal.Delete(autoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Acss_CounsCtrlTimeGroup GetModel(int autoID) {
            return dal.GetModel(autoID);
        }
        /// <summary>
        /// 根据设备编号取出对象实体
        /// </summary>
        public Entity.Acss_CounsCtrlTimeGroup GetModel(string controllerNo,int groupID=0) {
            return dal.GetModel(controllerNo,groupID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Acss_CounsCtrlTimeGroup> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Acss_CounsCtrlTimeGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
           
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int totalCount = 0;
            Hashtable hashtable = new Hashtable();
            // sortOrder is reused to hold the whole order-by clause, so from here on it is no
            // longer just "asc" or "desc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            var List = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            hashtable.Add("data", List);
            // "total" is added only when the list is not null, so callers must handle a result
            // that holds "data" with no "total" key.
            if (List!=null) {
                hashtable.Add("total", totalCount);
            }
            return hashtable;
        }

        /// <summary>
        /// Builds an order-by clause from a field name made only of letters, digits, '_' and '.'.
        /// Any other character, or a blank field, gives an empty clause. For example, ("Name", "
        /// DESC ") gives " order by Name DESC", while ("Name;x", "asc") gives "".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            sortField = sortField.Trim();
            foreach (char c in sortField)
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            string direction = sortOrder == null ? "" : sortOrder.Trim();
            // Any direction other than asc or desc, in any case, becomes empty. ("Name", "up")
            // then gives " order by Name ", which leaves the direction to the database default.
            if (!direction.Equals("asc", System.StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", System.StringComparison.OrdinalIgnoreCase))
                direction = "";
            return " order by " + sortField + " " + direction;
        }
        #endregion  BasicMethod
    }
}
