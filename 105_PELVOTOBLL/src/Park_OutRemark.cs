/*
 * Business-layer wrapper for exit remarks, forwarding to an IPark_OutRemark from
 * DataAccess.CreatePark_OutRemark. Exists checks by remark text, while update, delete and fetch
 * use the numeric id. The Hashtable GetList overload returns one sorted page plus its total.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_OutRemark
    /// </summary>
	public class Park_OutRemark
	{
        public static Park_OutRemark Instance()
        {
            return new Park_OutRemark();
        }

        private readonly IPark_OutRemark dal = DataAccess.CreatePark_OutRemark();

        public Park_OutRemark()
		{}

		public bool Exists(string OutRemark)
		{
			return dal.Exists(OutRemark);
		}

		public int Add(Entity.Park_OutRemark model)
		{
			return dal.Add(model);
		}

		public bool Update(Entity.Park_OutRemark model)
		{
			return dal.Update(model);
		}

		public bool Delete(int OutRemID)
		{
			return dal.Delete(OutRemID);
		}

		public Entity.Park_OutRemark GetModel(int OutRemID)
		{
			return dal.GetModel(OutRemID);
		}

		public IList<Entity.Park_OutRemark> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Park_OutRemark> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// Sort input is checked character by character. Only letters, digits, underscore and dot
        /// are allowed, and asc or desc is kept case-insensitively. ("OutRemID", "ASC") becomes "
        /// order by OutRemID asc".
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
        /// The returned table always has "data"; "total" appears only when the data layer returned
        /// a list.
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
