/*
 * Passes camera-to-elevator mapping operations through to a data access object from DataAccess,
 * with records keyed either by AutoID or by IP. Both paged queries check the sort request with
 * BuildOrderBy, but they take different paths. GetListByPage writes the clause into the caller's
 * Pub_PageVM and hands that object to dal. The Hashtable GetList goes through
 * Common.Instance().GetList with a blank entity, the table name and the AutoID column. Both return
 * a Hashtable with "data" and "total" keys.
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.BLL
{
    public class Elev_HKCameraToElvManage
    {
        public static Elev_HKCameraToElvManage Instance()
        {
            return new Elev_HKCameraToElvManage();
        }
        private readonly IElev_HKCameraToElvManage dal = DataAccess.CreateElev_HKCameraToElvManage();
        public Elev_HKCameraToElvManage()
        { }

        /// <summary>
        /// Limits the field to letters, digits, '_' and '.' and the direction to empty, asc or
        /// desc, otherwise throwing ArgumentException; ("AutoID", "asc") yields " order by AutoID
        /// asc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new System.ArgumentException("sortField");
                }
            }
            string order = sortOrder == null ? "" : sortOrder.Trim();
            if (order.Length > 0
                && !string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException("sortOrder");
            }
            return " order by " + field + " " + order;
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="pageVM"></param>
        /// <returns></returns>
        public Hashtable GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM)
        {
            int total = 0;
            Hashtable rs = new Hashtable();

            // The caller's pageVM is changed in place, so OrderByString keeps this call's clause
            // after it returns; a blank SortField clears any earlier value.
            if (!string.IsNullOrWhiteSpace(pageVM.SortField))
            {
                pageVM.OrderByString = BuildOrderBy(pageVM.SortField, pageVM.SortOrder);
            }
            else 
            {
                pageVM.OrderByString = "";
            }

            IList<MELTERIA.Entity.Elev_HKCameraToElvManage> lists = dal.GetListByPage(pageVM, ref total);

            rs.Add("data", lists);
            // Here "total" is always added, even if dal returned null.
            rs.Add("total", total);
            return rs;

        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ip)
        {
            return dal.Exists(ip);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Elev_HKCameraToElvManage model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Elev_HKCameraToElvManage model)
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
        public MELTERIA.Entity.Elev_HKCameraToElvManage GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="iP"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Elev_HKCameraToElvManage GetModel(string iP)
        {
            return dal.GetModel(iP);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_HKCameraToElvManage> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_HKCameraToElvManage> GetList(int PageSize, int PageIndex, string Where, 
                                                                string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;

            Hashtable rs = new Hashtable();

            if (!string.IsNullOrWhiteSpace(sortField))
            {
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else 
            {
                sortOrder = "";
            }   

            
            
            // Common.GetList receives a new empty entity, the table name and the key column name
            // along with the paging arguments. Its result is kept as a plain object, and
            // totalCount is filled through the ref argument.
            object Hk = Common.Instance().GetList(new Entity.Elev_HKCameraToElvManage(), "Elev_HKCameraToElvManage", "AutoID", 
                                                    PageSize, PageIndex, Where, sortOrder, ref totalCount);

            rs.Add("data", Hk);
            // The "total" key only appears when a result came back.
            if (Hk != null)
                rs.Add("total", totalCount);

            return rs;

        }
       
    }
}
