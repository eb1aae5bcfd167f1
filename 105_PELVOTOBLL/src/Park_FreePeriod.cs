/*
 * Business layer for free-period records under a tariff, forwarding each call to one
 * IPark_FreePeriod instance. Exists is checked with a tariff id together with a period name. The
 * Hashtable GetList adds checked sorting and a total for page binding.
 */
using System;
using System.Collections.Generic;
using PELVOTO.Common;
using PELVOTO.Entity;
using System.Collections;
using PELVOTO.Interface;
using PELVOTO.Factory;


namespace PELVOTO.BLL
{
    /// <summary>
    /// 业务逻辑类Park_FreePeriod 的摘要说明。
    /// </summary>
    public class Park_FreePeriod
    {
        /// <summary>
        /// Each call builds a new object with its own data access instance.
        /// </summary>
        public static Park_FreePeriod Instance()
        {
            return new Park_FreePeriod();
        }


        private readonly IPark_FreePeriod dal = DataAccess.CreatePark_FreePeriod();
        public Park_FreePeriod()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int TariffID, string FreePeriodName)
        {
            return dal.Exists(TariffID, FreePeriodName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Park_FreePeriod model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Park_FreePeriod model)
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
        public Entity.Park_FreePeriod GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        public IList<Entity.Park_FreePeriod> GetList()
        {

            return dal.GetList();
        }

        public IList<Entity.Park_FreePeriod> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        //绑定页面一揽子列表
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            var resultHashtable = new Hashtable();
            // sortField " ", or "A.Name desc" (its space fails the character check), gives no
            // ordering; "AutoID" with "DESC" gives " order by AutoID desc".
            if (!string.IsNullOrWhiteSpace(sortField) && IsSafeSortField(sortField))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            // totalCount starts at 0 and is set through ref. It is returned as "total" only when
            // the list is not null, while "data" is always added.
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            resultHashtable.Add("data", list);
            if (list != null)
            {
                resultHashtable.Add("total", totalCount);
            }
            return resultHashtable;
        }
        #endregion  BasicMethod

        /// <summary>
        /// Returns false at the first character that is not a letter, digit, underscore or dot, so
        /// brackets, quotes, commas and spaces all reject the field. char.IsLetterOrDigit also
        /// accepts non-ASCII letters.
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
