/*
 * Business-layer wrapper for report filters, forwarding to an IPub_ReportFilter from
 * DataAccess.CreatePub_ReportFilter. The Hashtable GetList overload turns a sort field and
 * direction into a checked order-by clause and returns one page under "data" with its count under
 * "total".
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Pub_ReportFilter
    /// </summary>
	public class Pub_ReportFilter
	{
        public static Pub_ReportFilter Instance()
        {
            return new Pub_ReportFilter();
        }

        private readonly IPub_ReportFilter dal = DataAccess.CreatePub_ReportFilter();

        public Pub_ReportFilter()
		{}

		public bool Exists()
		{
			return dal.Exists();
		}

		public int Add(Entity.Pub_ReportFilter model)
		{
			return dal.Add(model);
		}

		public bool Update(Entity.Pub_ReportFilter model)
		{
			return dal.Update(model);
		}

		public bool Delete(int AutoID)
		{
			return dal.Delete(AutoID);
		}

		public Entity.Pub_ReportFilter GetModel(int AutoID)
		{
			return dal.GetModel(AutoID);
		}

		public IList<Entity.Pub_ReportFilter> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Pub_ReportFilter> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// Only letters, digits, underscores and dots survive as a sort field, and only asc or desc
        /// as a direction. For example, ("AutoID", "") gives " order by AutoID " with no direction.
        /// </summary>
        private static string OrderByClause(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            sortField = sortField.Trim();
            foreach (char c in sortField)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_' || c == '.')) return "";
            }
            string direction = sortOrder == null ? "" : sortOrder.Trim().ToLowerInvariant();
            if (direction != "asc" && direction != "desc") direction = "";
            return ' ' + string.Format("order by {0} {1}", sortField, direction);
        }

        /// <summary>
        /// The order-by text replaces sortOrder and goes to the data layer as its OrderBy argument.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            sortOrder = OrderByClause(sortField, sortOrder);

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref total);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }
    }
}
