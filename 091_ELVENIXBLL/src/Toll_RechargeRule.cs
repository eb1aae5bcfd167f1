/*
 * Business-layer facade over the IToll_RechargeRule data-access object for recharge rules: add,
 * update, delete, fetch and paged lists are forwarded unchanged. Exists tests for a duplicate rule
 * name, and the Hashtable GetList builds its sort clause with BuildOrderBy before querying.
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
    /// 充值规则表_业务逻辑类Toll_RechargeRule 的摘要说明。
    /// </summary>
    public class Toll_RechargeRule
    {
        /// <summary>
        /// Returns "" when the field is blank or holds anything other than word characters with
        /// dots between them; the direction is kept only for asc or desc. Example: (" Amount ",
        /// null) gives " order by Amount " with a trailing space.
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

        public static Toll_RechargeRule Instance()
        {
            return new Toll_RechargeRule();
        }

        private readonly IToll_RechargeRule dal = DataAccess.CreateToll_RechargeRule();
        public Toll_RechargeRule()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.Toll_RechargeRule model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_RechargeRule model)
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
        /// 创建时检查存在
        /// </summary>
        public bool Exists(string name, long AutoID)
        {
            // A null or empty name yields name='' in the clause; otherwise quotes are doubled, so
            // "A'B" becomes name='A''B'.
            string where = string.Format(" where name='{0}' ", string.IsNullOrEmpty(name) ? "" : name.Replace("'", "''"));
            // A positive AutoID leaves that row out of the match, so a rule can keep its own name
            // on update.
            if (AutoID > 0)
                where += " and  AutoID!=" + AutoID;
            int recordCount = 0;
            // A page size and index of 1 limit the fetched rows; only recordCount decides the
            // result.
            dal.GetList(1, 1, where, "", ref recordCount);
            if (recordCount > 0)
                return true;
            return false;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_RechargeRule GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public System.Collections.Generic.IList<ELVENIX.Entity.Toll_RechargeRule> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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

            // From here sortOrder holds the order-by clause, not the direction.
            sortOrder = BuildOrderBy(sortField, sortOrder);

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "total" is added only when the list is not null.
            ht.Add("data", list);

            if (list != null)
                ht.Add("total", recordCount);

            return ht;
        }

    }
}
