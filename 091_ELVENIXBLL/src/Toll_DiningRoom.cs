/*
 * Business-layer facade over the IToll_DiningRoom data-access object for dining rooms: CRUD calls
 * and paged lists are forwarded unchanged. Exists checks for a duplicate room name by building a
 * where clause and reading only the record count from GetList. The Hashtable GetList sorts through
 * BuildOrderBy.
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
    /// 餐厅信息表_业务逻辑类Toll_DiningRoom 的摘要说明。
    /// </summary>
    public class Toll_DiningRoom
    {
        /// <summary>
        /// The field must be dotted word-character names and the direction asc or desc, case
        /// ignored. For example ("RoomName", "desc") gives " order by RoomName desc", while
        /// ("RoomName", "desc;") drops the direction.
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

        public static Toll_DiningRoom Instance()
        {
            return new Toll_DiningRoom();
        }

        private readonly IToll_DiningRoom dal = DataAccess.CreateToll_DiningRoom();
        public Toll_DiningRoom()
        { }

        /// <summary>
        /// 创建对象检查餐厅名称是否重复开始
        /// </summary>
        public bool Exists(string RoomName, long AutoID)
        {
            // Single quotes are doubled and null becomes empty; for example RoomName "Chef's"
            // gives " where RoomName='Chef''s' ".
            string where = string.Format(" where RoomName='{0}' ", (RoomName ?? "").Replace("'", "''"));
            // With AutoID 7 the clause gains " and  AutoID!=7", so an update does not match its
            // own row.
            if (AutoID > 0)
                where += " and  AutoID!=" + AutoID;
            int recordCount = 0;
            // Only the total count matters here; the one-row page is discarded, and any count
            // above zero means a duplicate.
            dal.GetList(1, 1, where, "", ref recordCount);
            if (recordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.Toll_DiningRoom model)
        {

            return dal.Add(model);
        }

        /// <summary>
        ///  更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_DiningRoom model)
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
        public ELVENIX.Entity.Toll_DiningRoom GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public System.Collections.Generic.IList<ELVENIX.Entity.Toll_DiningRoom> GetList
            (int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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

            // Replaces the raw direction with the whole clause, which is passed as OrderBy below.
            sortOrder = BuildOrderBy(sortField, sortOrder);

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", list);

            // Without a list, the table holds only "data" with a null value.
            if (list != null)
                ht.Add("total", recordCount);

            return ht;
        }
    }
}
