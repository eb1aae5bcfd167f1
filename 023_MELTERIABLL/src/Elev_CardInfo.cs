/*
 * Manages card records keyed by card number, and each method forwards to a data-access object
 * created by the factory. The Hashtable paging overload first turns a sort field and direction
 * into an order-by clause through BuildOrderBy, then queries, and returns the rows under "data"
 * and the count under "total".
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace MELTERIA.BLL
{
    public class Elev_CardInfo
    {
        /// <summary>
        /// Returns a new instance on every call, each holding its own data-access object.
        /// </summary>
        public static Elev_CardInfo Instance()
        {
            return new Elev_CardInfo();
        }
        private readonly MELTERIA.Interface.IElev_CardInfo dal = MELTERIA.Factory.DataAccess.CreateElev_CardInfo();
        #region  BasicMethod

        public Elev_CardInfo()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string CardNo)
        {
            return dal.Exists(CardNo);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Elev_CardInfo model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Elev_CardInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string CardNo)
        {

            return dal.Delete(CardNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Elev_CardInfo GetModel(string CardNo)
        {
            return dal.GetModel(CardNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_CardInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Elev_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        /// <summary>
        /// Where is passed through as given, while the sortOrder parameter is reused to carry the
        /// full order clause. "total" is added only when the data layer returns a list, so with a
        /// null result the table holds "data" alone.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();


            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<MELTERIA.Entity.Elev_CardInfo> records = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", records);
            if (records != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// Returns "" for a blank field or one containing characters other than letters, digits,
        /// '_' or '.'. A direction is kept only if it equals asc or desc ignoring case, so "Id"
        /// with "Desc" gives " order by Id Desc", and "Id" with "x" gives " order by Id ".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }
        #endregion  BasicMethod
    }
}
