/*
 * Business-layer wrapper for area parameters. CRUD and paging calls go straight to an
 * IPark_AreaParams from DataAccess.CreatePark_AreaParams. The Hashtable GetList overload is
 * different: it turns a sort field and direction into a checked order-by clause, fetches one page
 * of VW_Park_AreaParams, and packs the rows and total count for the caller.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_AreaParams
    /// </summary>
	public class Park_AreaParams
	{
        public static Park_AreaParams Instance()
        {
            return new Park_AreaParams();
        }

        private readonly IPark_AreaParams dal = DataAccess.CreatePark_AreaParams();

        public Park_AreaParams()
		{}

		/// <summary>
		/// Both the area number and the id are passed to the data layer; how they combine is
		/// decided there.
		/// </summary>
		public bool Exists(string AreaNo, int AreaID)
		{
			return dal.Exists(AreaNo, AreaID);
		}

		public int Add(Entity.Park_AreaParams model)
		{
			return dal.Add(model);
		}

		public bool Update(Entity.Park_AreaParams model)
		{
			return dal.Update(model);
		}

		public bool Delete(int AreaID)
		{
			return dal.Delete(AreaID);
		}

		public Entity.Park_AreaParams GetModel(int AreaID)
		{
			return dal.GetModel(AreaID);
		}

		public IList<Entity.Park_AreaParams> GetList()
		{
			return dal.GetList();
		}

        public IList<VW_Park_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// Returns an empty string when the field is blank or has any character other than a
        /// letter, digit, underscore or dot. Direction is kept only as asc or desc, ignoring case;
        /// anything else becomes empty. So ("Name", "DESC") gives " order by Name desc", and ("a
        /// b", "asc") gives "".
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
        /// "data" is always added, even when the data layer returns null. "total" is added only for
        /// a non-null list.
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
