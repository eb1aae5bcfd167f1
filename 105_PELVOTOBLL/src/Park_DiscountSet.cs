/*
 * Business layer for discount settings that forwards create, read, update, delete and list calls
 * to one IPark_DiscountSet instance. The Hashtable GetList builds an order-by clause from a field
 * that passes IsSafeSortField. GetExportData assembles a chain of " and ..." conditions from a
 * query object before handing it to dal.GetExportData. GetDiscount looks a setting up by business
 * id and discount id through a two-argument GetModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PELVOTO.Common;
using PELVOTO.Entity;
using System.Collections;
using PELVOTO.Interface;
using PELVOTO.Factory;


namespace PELVOTO.BLL
{
    /// <summary>
    /// 业务逻辑类Park_DiscountSet 的摘要说明。
    /// </summary>
    public class Park_DiscountSet
    {

        public static Park_DiscountSet Instance()
        {
            return new Park_DiscountSet();
        }


        private readonly IPark_DiscountSet dal = DataAccess.CreatePark_DiscountSet();
        public Park_DiscountSet()
        { }
        #region  BasicMethod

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
        public int Add(Entity.Park_DiscountSet model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Park_DiscountSet model)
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
        public Entity.Park_DiscountSet GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        public IList<Entity.Park_DiscountSet> GetList()
        {

            return dal.GetList();
        }

        public IList<Entity.Park_DiscountSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        //绑定页面一揽子列表
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            var resultHashtable = new Hashtable();
            // Direction is desc only for a trimmed, case-insensitive "desc" and asc for anything
            // else, including null. A missing or rejected field means no order clause at all.
            if (!string.IsNullOrWhiteSpace(sortField) && IsSafeSortField(sortField))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            resultHashtable.Add("data", list);
            // Callers get "data" every time, but "total" only for a non-null list.
            if (list != null)
            {
                resultHashtable.Add("total", totalCount);
            }
            return resultHashtable;
        }
        #endregion  BasicMethod
        /// <summary>
        /// Passes businessID and discountID to the two-key GetModel rather than the single AutoID
        /// lookup.
        /// </summary>
        public Entity.Park_DiscountSet GetDiscount(int businessID, int discountID)
        {
            return dal.GetModel(businessID, discountID);
        }
        public DataTable GetExportData(Park_YC_DiscountQuery query)
        {
            // Each criterion that is set appends a fragment starting with " and ", so the result
            // is a chain of extra conditions and stays empty when nothing is set. For example,
            // with only Name "abc" set, it becomes " and A.Name like '%abc%'".
            var strWhere =  string.Empty;
            // Begin is inclusive and end exclusive, so a full day is covered by passing midnight
            // of the following day as EndDateTime.
            if (query.BeginDateTime.HasValue)
            {
                strWhere += string.Format(" and A.CDateTime >= Convert(datetime,'{0}',110) ", query.BeginDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            if (query.EndDateTime.HasValue)
            {
                strWhere += string.Format(" and A.CDateTime < Convert(datetime,'{0}',110) ", query.EndDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            if (!string.IsNullOrWhiteSpace(query.Name))
            {
                // Single quotes are doubled so the text stays inside the SQL string literal; the
                // pattern matches the value anywhere in the column.
                strWhere += string.Format(" and A.Name like '%{0}%'", query.Name.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(query.Mobile))
            {
                strWhere += string.Format(" and A.Mobile like '%{0}%'", query.Mobile.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(query.LicensePlate))
            {
                strWhere += string.Format(" and A.LicensePlate like '%{0}%'", query.LicensePlate.Replace("'", "''"));
            }
            return dal.GetExportData(strWhere);
        }
        /// <summary>
        /// The where text is passed through unchanged, unlike GetExportData, which builds its own
        /// conditions.
        /// </summary>
        public DataTable GetVisitoCarRegisterExportData(string where)
        {
            return dal.GetVisitoCarRegisterExportData(where);
        }

        /// <summary>
        /// Same character rule as the list sorting uses: only letters, digits, '_' and '.' are
        /// allowed.
        /// </summary>
        private static bool IsSafeSortField(string field)
        {
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
