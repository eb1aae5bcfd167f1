/*
 * Forwards Pub_ExaminePort record operations, all keyed by AutoID, to a data access object from
 * DataAccess. The Hashtable GetList overload checks the sort field and direction with
 * BuildOrderBy. It then asks dal for one page together with the total count and returns both in a
 * Hashtable.
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System.Collections;
using System.Collections.Generic;
namespace MELTERIA.BLL
{
    /// <summary>
    /// 通道设置
    /// </summary>
    public class Pub_ExaminePort
    {
        public static Pub_ExaminePort Instance()
        {
            return new Pub_ExaminePort();
        }
        private readonly IPub_ExaminePort dal = DataAccess.CreatePub_ExaminePort();
        public Pub_ExaminePort()
        { }

        /// <summary>
        /// The field may only hold letters, digits, '_' and '.', so "Port Name" or "AutoID;x"
        /// throws ArgumentException. The direction must be empty, asc or desc, ignoring case.
        /// ("AutoID", "ASC") gives " order by AutoID ASC".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new System.ArgumentException("sortField");
                }
            }
            string order = sortOrder == null ? "" : sortOrder.Trim();
            if (order.Length > 0
                && !string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException("sortOrder");
            }
            return " order by " + field + " " + order;
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int AutoID)
        {
            return dal.Exists(AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExaminePort model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExaminePort model)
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
        public MELTERIA.Entity.Pub_ExaminePort GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExaminePort> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExaminePort> GetList(int PageSize, int PageIndex, string Where,
                                                                string OrderBy, ref int RecordCount)
        {
            // OrderBy goes to dal as given, with no check here.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// sortOrder is overwritten with the finished clause, so callers pass the bare direction,
        /// not an order-by text.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;

            Hashtable rs = new Hashtable();

            if (!string.IsNullOrWhiteSpace(sortField))
            {
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else
            {
                sortOrder = "";
            }

            IList<MELTERIA.Entity.Pub_ExaminePort> lists = dal.GetList(PageSize, PageIndex,
                                                Where, sortOrder, ref totalCount);

            rs.Add("data", lists);
            // When dal returns null, the Hashtable holds only "data", set to null.
            if (lists != null)
                rs.Add("total", totalCount);

            return rs;

        }

        #endregion  BasicMethod
    }
}
