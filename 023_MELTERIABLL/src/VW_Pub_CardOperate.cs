/*
 * Wraps the VW_Pub_CardOperate data access object from DataAccess and offers only paged listing.
 * The Hashtable overload turns a sort field and direction into an order-by clause through
 * BuildOrderBy. It queries one page with the given where text and returns the rows under "data"
 * and the count under "total".
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System.Collections;
using System.Collections.Generic;
namespace MELTERIA.BLL
{
    /// <summary>
	/// 操作日志视图
	/// </summary>
	public class VW_Pub_CardOperate
	{
        public static VW_Pub_CardOperate Instance()
        {
            return new VW_Pub_CardOperate();
        }
        private readonly IVW_Pub_CardOperate dal = DataAccess.CreateVW_Pub_CardOperate();
        public VW_Pub_CardOperate()
		{}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_Pub_CardOperate> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where and OrderBy go to dal as given.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;

            Hashtable rs = new Hashtable();

            // Without a sort field, any sortOrder value is discarded.
            if (!string.IsNullOrWhiteSpace(sortField))
            {
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else
            {
                sortOrder = "";
            }

            IList<MELTERIA.Entity.VW_Pub_CardOperate> lists = dal.GetList(PageSize, PageIndex,
                                                Where, sortOrder, ref totalCount);

            rs.Add("data", lists);
            // No "total" entry is added when dal returns null.
            if (lists != null)
                rs.Add("total", totalCount);

            return rs;

        }

        /// <summary>
        /// Throws ArgumentException for a field with characters other than letters, digits, '_' and
        /// '.', or for a direction other than empty, asc or desc. ("OperateTime", "asc") yields "
        /// order by OperateTime asc".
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
    }
}
