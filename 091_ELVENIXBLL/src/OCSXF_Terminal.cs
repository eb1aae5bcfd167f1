/*
 * Business-layer facade over the IOCSXF_Terminal data-access object for terminals: CRUD calls,
 * paged lists and server time are forwarded unchanged. Exists builds its own where clause and
 * calls the paged GetList only to read the record count. The Hashtable GetList turns a sort field
 * and direction into an order-by clause through BuildOrderBy before querying.
 */
using System;
using System.Collections.Generic;
using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
using System.Collections;
using System.Text.RegularExpressions;
namespace ELVENIX.BLL
{
    /// <summary>
    /// 消费机终端表_业务逻辑类OCSXF_Terminal 的摘要说明。
    /// </summary>
    public class OCSXF_Terminal
    {
        /// <summary>
        /// Same rule as the other business classes: the field must be word-character names joined
        /// by dots, and the direction is kept only if it is asc or desc. Example: ("TerMac", "asc")
        /// gives " order by TerMac asc"; ("TerMac desc", "") gives "" because of the space.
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

        public static OCSXF_Terminal Instance()
        {
            return new OCSXF_Terminal();
        }

        private readonly IOCSXF_Terminal dal = DataAccess.CreateOCSXF_Terminal();
        public OCSXF_Terminal()
        { }

        /// <summary>
        /// 创建对象检查终端号或终端名称是否重复开始
        /// </summary>
        public bool Exists(int TerMac, string TerName, string GroupName, long AutoID)
        {
            // Matches a terminal with the same number, or with the same name in the same group,
            // with single quotes doubled. For example (12, "Gate", "A", 0) gives " where
            // (TerMac=12 or (TerName='Gate' and GroupName='A' )) ".
            string where = string.Format(" where (TerMac={0} or (TerName='{1}' and GroupName='{2}' )) ", TerMac, (TerName ?? "").Replace("'", "''"), (GroupName ?? "").Replace("'", "''"));
            // A positive AutoID leaves that row out, so a terminal is not counted as its own
            // duplicate; zero or a negative value checks all rows.
            if (AutoID > 0)
                where += " and  AutoID!=" + AutoID;
            int recordCount = 0;
            // Only recordCount is used; asking for one row on page one keeps the returned list
            // small.
            dal.GetList(1, 1, where, "", ref recordCount);
            if (recordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.OCSXF_Terminal model)
        {

            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.OCSXF_Terminal model)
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
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSXF_Terminal GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public IList<ELVENIX.Entity.OCSXF_Terminal> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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

            sortOrder = BuildOrderBy(sortField, sortOrder);

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "data" is always present; "total" is added only when the list is not null.
            ht.Add("data", list);

            if (list != null)
                ht.Add("total", recordCount);

            return ht;
        }

        /// <summary>
        /// 获取数据库服务器时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetServerTime()
        {
            return dal.GetServerTime();
        }
    }
}
