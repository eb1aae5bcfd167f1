/*
 * Business-layer wrapper for in/out red-list entries, with calls forwarded to an
 * IPark_InOutRedList from DataAccess.CreatePark_InOutRedList. The Hashtable GetList overload
 * builds a checked order-by clause, fetches one page, and returns the rows with their total count.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_InOutRedList
    /// </summary>
	public class Park_InOutRedList
	{
        public static Park_InOutRedList Instance()
        {
            return new Park_InOutRedList();
        }

        private readonly IPark_InOutRedList dal = DataAccess.CreatePark_InOutRedList();

        public Park_InOutRedList()
		{}

		public bool Exists()
		{
			return dal.Exists();
		}
        /// <summary>
        /// The edit flag, record id and plate are all passed on, so the data layer can handle the
        /// edit case when checking for the plate.
        /// </summary>
        public bool Exists(bool isEdit, long atuoID, string plateNo)
        {
            return dal.Exists(isEdit, atuoID, plateNo);
        }

		public void Add(Entity.Park_InOutRedList model)
		{
			dal.Add(model);
		}

		public bool Update(Entity.Park_InOutRedList model)
		{
			return dal.Update(model);
		}

		public bool Delete(long id)
		{
			return dal.Delete(id);
		}

		public Entity.Park_InOutRedList GetModel(long id)
		{
			return dal.GetModel(id);
		}

		public IList<Entity.Park_InOutRedList> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Park_InOutRedList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// Keeps a sort field only when it is made of letters, digits, underscores and dots. A bad
        /// field drops ordering entirely, while an unknown direction only drops the direction.
        /// ("PlateNo", " asc ") yields " order by PlateNo asc".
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
        /// The cleaned clause replaces sortOrder before the paged call. A null list leaves the
        /// table without a "total" key.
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
