/*
 * Business-layer wrapper for monthly tariff plans, forwarding each call to a data-access object
 * created per instance. Besides CRUD and paging, it exposes a lookup by name, the default plan id,
 * a plan's charge and name, and a duplicate-name check. All of these are answered by the data
 * layer. The Hashtable GetList overload builds an order-by clause from a checked column name and
 * returns the page with its total.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;


namespace PELVOTO.BLL
{
    public class Park_MonthTariff
    {
        public static Park_MonthTariff Instance() {
            return new Park_MonthTariff();
        }
        private readonly PELVOTO.Interface.IPark_MonthTariff dal = PELVOTO.Factory.DataAccess.CreatePark_MonthTariff();
        public Park_MonthTariff()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public bool Exists(string TariffName,int TariffID)
        {
            // Both the name and the id are passed on; how the id affects the check is decided by
            // the data layer.
            return dal.Exists(TariffName,TariffID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_MonthTariff model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_MonthTariff model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int TariffID)
        {

            return dal.Delete(TariffID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_MonthTariff GetModel(int TariffID)
        {

            return dal.GetModel(TariffID);
        }

        /// <summary>
        /// 根据名称得到包月对象信息
        /// </summary>
        /// <param name="tariffName"></param>
        /// <returns></returns>
        public PELVOTO.Entity.Park_MonthTariff GetModel(string tariffName) {

            // Overload of GetModel by name; a string argument selects this one instead of the id
            // lookup.
            return dal.GetModel(tariffName);
        }

        /// <summary>
        /// 查询数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_MonthTariff> GetList()
        {
            return dal.GetList();
        }       
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_MonthTariff> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 取得默认包月Id
        /// </summary>
        /// <returns></returns>
        public int GetDefaultMonthTariffId() {
            // Which plan counts as the default is decided entirely by the data layer.
            return dal.GetDefaultMonthTariffId();
        }

        /// <summary>
        /// 获得某种包月方式的收费标准
        /// </summary>
        /// <param name="monthTariffId">包月方式Id</param>
        /// <returns></returns>
        public int GetCharge(int monthTariffId) {
            // Returns an int charge straight from the data layer for the given plan id.
            return dal.GetCharge(monthTariffId);
        }

        /// <summary>
        /// 根据包月方式Id获取对应的包月方式名称
        /// </summary>
        /// <param name="monthTariffId">包月方式Id</param>
        /// <returns></returns>
        public string GetTariffName(int monthTariffId) {
            // Maps a plan id to its display name through the data layer.
            return dal.GetTariffName(monthTariffId);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int recordCount = 0; Hashtable ht = new Hashtable();
            // Only a non-blank field of word characters and dots is used, and any direction other
            // than desc becomes asc. For example, "Charge" with "desc" gives " order by Charge
            // desc".
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$")) sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            else sortOrder = "";
            IList<PELVOTO.Entity.Park_MonthTariff> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);
            // On a null list, only data is set and total is left out.
            if (list != null) ht.Add("total", recordCount);
            return ht;
        }

        /// <summary>
        /// 取得名为tariffName的包月计费是否有重复的
        /// </summary>
        /// <param name="tariffName"></param>
        /// <returns>true存在</returns>
        public bool GetTariffCount(string tariffName) {
            // Despite Count in its name, this returns a bool. Per its doc comment, true means a
            // tariff with this name already exists.
            return dal.GetTariffCount(tariffName);
        }

        #endregion  BasicMethod
    }
}
