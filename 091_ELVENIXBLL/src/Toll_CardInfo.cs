/*
 * Business-layer facade over the IToll_CardInfo data-access object for card records: add, update,
 * delete by ID or card number, lookups, paged lists and expiry postponement are forwarded
 * unchanged. The Hashtable GetList builds an order-by clause with BuildOrderBy and returns the
 * page under "data" and the count under "total".
 */
using System;
using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
using System.Collections;
using System.Text.RegularExpressions;
namespace ELVENIX.BLL
{
    /// <summary>
    /// 月结卡信息表_业务逻辑类Toll_CardInfo 的摘要说明。
    /// </summary>
    public class Toll_CardInfo
    {
        /// <summary>
        /// Returns an empty string for a blank or non-matching field such as "CardNo,Name";
        /// otherwise " order by " plus the trimmed field and a direction of asc, desc or nothing.
        /// Example: ("CardNo", "Asc") gives " order by CardNo Asc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField) || !Regex.IsMatch(sortField.Trim(), @"^\w+(\.\w+)*$"))
                return "";
            string order = (sortOrder ?? "").Trim();
            if (!order.Equals("asc", StringComparison.OrdinalIgnoreCase) && !order.Equals("desc", StringComparison.OrdinalIgnoreCase))
                order = "";
            return " order by " + sortField.Trim() + " " + order;
        }

        public static Toll_CardInfo Instance()
        {
            return new Toll_CardInfo();
        }
        /// <summary>
        /// One data-access object per instance, built when the instance is created.
        /// </summary>
        private readonly IToll_CardInfo dal = DataAccess.CreateToll_CardInfo();
        public Toll_CardInfo()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.Toll_CardInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_CardInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {

            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 根据卡号删除一条数据
        /// </summary>
        public bool DeleteForCardNO(string CardNO)
        {
            // Deletes by card number rather than by AutoID; the string is passed to the data layer
            // as given.
            return dal.DeleteForCardNO(CardNO);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_CardInfo GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_CardInfo GetModelForCardNO(string CardNo)
        {

            return dal.GetModelForCardNO(CardNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public System.Collections.Generic.IList<ELVENIX.Entity.Toll_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;

            Hashtable ht = new Hashtable();

            // From here the parameter holds the full clause, or "" when no usable field was given.
            sortOrder = BuildOrderBy(sortField, sortOrder);

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "total" is skipped when the list is null, so callers have to check for the key.
            ht.Add("data", list);

            if (list != null)
                ht.Add("total", recordCount);

            return ht;
        }

        /// <summary>
        /// 批量延期
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="expiryDate"></param>
        /// <returns></returns>
        public bool Postpone(string cardNo, DateTime expiryDate)
        {
            // The expiry date is passed as given; this layer does not check it against the current
            // one.
            return dal.Postpone(cardNo, expiryDate);
        }
    }
}
