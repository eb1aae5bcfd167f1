/*
 * Wraps time-section detail records for the business layer. Every public method passes its
 * arguments straight to a data-access object obtained from DataAccess. Only the Hashtable GetList
 * adds logic: it turns a requested sort field into an order clause and packages the page with its
 * record count.
 */
using MELTERIA.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 时间段子表内容
    /// </summary>
    public class Acss_TimeSectD
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Acss_TimeSectD Instance()
        {
            // Each call builds a new object, so every caller gets its own data-access object from
            // the field initializer below.
            return new Acss_TimeSectD();
        }
        private readonly Interface.IAcss_TimeSectD dal = DataAccess.CreateAcss_TimeSectD();
        public Acss_TimeSectD()
        { }

        /// <summary>
        /// Builds the order clause only when sortField matches a public instance property of
        /// entityType, ignoring case, and writes the property's declared spelling. A blank or
        /// unknown field gives an empty string, so the query keeps the data layer's default order.
        /// </summary>
        private static string GetOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            var prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            // Any value other than desc, after trimming and ignoring case, becomes asc. For
            // example, sortField " autoid " with sortOrder "DESC" on a type with a property AutoID
            // yields " order by AutoID desc", and sortOrder null yields " order by AutoID asc".
            var direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }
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
        public int Add(MELTERIA.Entity.Acss_TimeSectD model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_TimeSectD model)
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
        public MELTERIA.Entity.Acss_TimeSectD GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Acss_TimeSectD GetModel(int GroupID, int WeekNo)
        {
            return dal.GetModel(GroupID, WeekNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_TimeSectD> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获取分页列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();
            // sortOrder is reused to hold the finished order clause, which the data layer receives
            // in place of a raw field name.
            sortOrder = GetOrderBy(typeof(MELTERIA.Entity.Acss_TimeSectD), sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // "data" is always added, even when the list is null, while "total" is added only for
            // a non-null list, so callers must check that the key is present.
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        #endregion  BasicMethod
    }
}
