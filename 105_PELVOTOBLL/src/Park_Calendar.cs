/*
 * Business-layer wrapper for work-calendar records. Each public method forwards to a data-access
 * object that DataAccess.CreatePark_Calendar builds once per instance. Instance() returns a new
 * object on each call, so callers share no state in this class. The Hashtable overload of GetList
 * first turns a column name and a direction into an order-by clause. It then fetches one page and
 * packs the rows and the total count into a table for the caller.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace PELVOTO.BLL
{
    /// <summary>
	/// 工作日历
	/// </summary>
    public class Park_Calendar
    {
        public static Park_Calendar Instance() {
            return new Park_Calendar();
        }
        /// <summary>
        /// Built when the object is constructed; every method in the class reaches the data store
        /// only through this object.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_Calendar dal = PELVOTO.Factory.DataAccess.CreatePark_Calendar();
        public Park_Calendar()
        { }

        #region  BasicMethod

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public bool Exists()
        {
            return dal.Exists();
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_Calendar model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_Calendar model)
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
        /// 删除所有工作日历
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllCalendarInfo()
        {
            return dal.DeleteAllCalendarInfo();
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_Calendar GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 查询数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_Calendar> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_Calendar> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // The sort field is used only if it is non-blank and contains nothing but word
            // characters and dots. Any direction other than desc (trimmed, case-insensitive)
            // becomes asc. For example, sortField "InDate" with sortOrder " DESC " gives " order
            // by InDate desc", while "InDate;x" gives an empty string and no ordering.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            // The paging call writes the row count into recordCount through the ref argument.
            IList<PELVOTO.Entity.Park_Calendar> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // total is added only when the data layer returned a list. On a null list the table
            // maps data to null and has no total key.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

        #endregion  BasicMethod
    }
}
