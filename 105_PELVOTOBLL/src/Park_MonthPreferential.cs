/*
 * Business-layer wrapper for monthly preferential records. CRUD and paging calls go through an
 * IPark_MonthPreferential from DataAccess.CreatePark_MonthPreferential. The Hashtable GetList
 * overload turns a sort field and direction into an order-by clause and returns one page under
 * "data" and "total".
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_MonthPreferential
    /// </summary>
	public class Park_MonthPreferential
	{
        public static Park_MonthPreferential Instance()
        {
            return new Park_MonthPreferential();
        }

        private readonly IPark_MonthPreferential dal = DataAccess.CreatePark_MonthPreferential();

        public Park_MonthPreferential()
		{}

		public bool Exists()
		{
			return dal.Exists();
		}

		public int Add(Entity.Park_MonthPreferential model)
		{
			return dal.Add(model);
		}

		public bool Update(Entity.Park_MonthPreferential model)
		{
			return dal.Update(model);
		}

		public bool Delete(int AutoID)
		{
			return dal.Delete(AutoID);
		}

		public Entity.Park_MonthPreferential GetModel(int AutoID)
		{
			return dal.GetModel(AutoID);
		}

		public IList<Entity.Park_MonthPreferential> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Park_MonthPreferential> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// Returns "" for a blank field or one with spaces, quotes or other symbols. Otherwise it
        /// returns a leading space plus "order by", the trimmed field and asc, desc or nothing.
        /// ("AutoID", "Desc") yields " order by AutoID desc"; ("AutoID", "up") yields " order by
        /// AutoID ".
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
        /// The total is filled through the ref argument of the data call. It is stored only when a
        /// list came back, but "data" is stored in every case.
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
