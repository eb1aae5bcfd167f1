/*
 * Business-layer wrapper for LED display settings keyed by LED number. CRUD and list calls are
 * forwarded to a data-access object created per instance. Two paging overloads turn a sort column
 * and a direction into an order-by clause. The Hashtable overload reads rows through the view
 * query. It then replaces each row's workstation number with that workstation's full name, taken
 * from the complete workstation list.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace  PELVOTO.BLL
{
    /// <summary>
    /// LED设置
    /// </summary>
    public class Park_LEDSet
    {
        public static Park_LEDSet Instance() {
            return new Park_LEDSet();
        }

        private readonly PELVOTO.Interface.IPark_LEDSet dal = PELVOTO.Factory.DataAccess.CreatePark_LEDSet();
        public Park_LEDSet() { }

        #region  BasicMethod

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public bool Exists(string LEDNo) {
            return dal.Exists(LEDNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PELVOTO.Entity.Park_LEDSet model) {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_LEDSet model) {
            Interface.IPark_LEDSet dali = dal;
            return dali.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string LEDNo) {
            return dal.Delete(LEDNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_LEDSet GetModel(string LEDNo) {
            return dal.GetModel(LEDNo);
        }

        /// <summary>
        /// 查询数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_LEDSet> GetList() {
            return dal.GetList();
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_LEDSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        
        /// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<PELVOTO.Entity.Park_LEDSet> GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder, ref int RecordCount) {
            string strOrderBy = "";
            // The column check matches the other overload. Here an unchecked field gives an empty
            // clause, and the total count comes back to the caller through RecordCount.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) strOrderBy = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            return dal.GetList(PageSize, PageIndex, Where, strOrderBy, ref RecordCount);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            // The whole workstation list is fetched once per call, so each row is looked up in
            // memory instead of querying the store per row.
            IList<PELVOTO.Entity.Park_WorkStation> listWS = Park_WorkStation.Instance().GetList();
            // Rows come from GetListVW rather than GetList, so the page holds VW_Park_LEDSet
            // entities.
            IList<PELVOTO.Entity.VW_Park_LEDSet> list = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            foreach (var item in list) {
                try {
                    // After this assignment WorkStationNo holds a display name, not a number. If
                    // no workstation matches, SingleOrDefault yields null and reading FullName
                    // throws. If several match, SingleOrDefault throws. In either case the catch
                    // leaves that row's number as it was.
                    item.WorkStationNo = listWS.SingleOrDefault(b => b.WorkStationNo == item.WorkStationNo).FullName;
                }
                catch { }
            }
            ht.Add("data", list);
            // total is added only for a non-null list, matching the other Hashtable paging
            // methods.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

        #endregion  BasicMethod
    }
}
