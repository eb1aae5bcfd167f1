/*
 * Passes audit-process operations, keyed by CheckProcessId, to a factory-made data object and
 * returns its results. Add returns an int from the data layer. The Hashtable GetList overload
 * builds an order-by clause from a checked field and a direction before asking for one page.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// 审计过程表接口
    /// </summary>
    public class Pub_AuditProcessM
    {

        /// <summary>
        /// Returns a new wrapper on every call.
        /// </summary>
        public static Pub_AuditProcessM Instance()
        {
            return new Pub_AuditProcessM();
        }
        private readonly PELVOTO.Interface.IPub_AuditProcessM dal = PELVOTO.Factory.DataAccess.CreatePub_AuditProcessM();
        public Pub_AuditProcessM()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Takes no key, so the data layer alone decides the test.
            return dal.Exists();
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Pub_AuditProcessM model)
        {
              return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AuditProcessM model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int CheckProcessId)
        {
            return dal.Delete(CheckProcessId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_AuditProcessM GetModel(int CheckProcessId)
        {
            return dal.GetModel(CheckProcessId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AuditProcessM> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Pub_AuditProcessM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获得动态数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            Hashtable ht = new Hashtable();
            int recordCount = 0;
            // A sort field is accepted only if it is non-blank and made of word characters, dots
            // and square brackets. "Id,Name" fails on the comma, and the page is requested without
            // ordering.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // sortOrder is overwritten with the full clause. For example, "desc" gives " order
                // by CheckProcessId desc", and anything else gives " order by CheckProcessId asc".
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Pub_AuditProcessM> ilt = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // Callers always get "data", and get "total" only with a non-null list.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
        #endregion
    }
}
