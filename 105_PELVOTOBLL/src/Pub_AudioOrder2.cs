/*
 * Business-layer wrapper for audio-order records, forwarding to an IPub_AudioOrder2 from
 * DataAccess.CreatePub_AudioOrder2. The Hashtable GetList overload turns free-form sort input into
 * an order-by clause, fetches one page, and returns rows and count together.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Pub_AudioOrder2
    /// </summary>
	public class Pub_AudioOrder2
	{
        public static Pub_AudioOrder2 Instance()
        {
            return new Pub_AudioOrder2();
        }

        private readonly IPub_AudioOrder2 dal = DataAccess.CreatePub_AudioOrder2();

        public Pub_AudioOrder2()
		{}

		public bool Exists()
		{
			return dal.Exists();
		}

		public int Add(Entity.Pub_AudioOrder2 model)
		{
			return dal.Add(model);
		}

		public bool Update(Entity.Pub_AudioOrder2 model)
		{
			return dal.Update(model);
		}

		public bool Delete(int AutoId)
		{
			return dal.Delete(AutoId);
		}

		public Entity.Pub_AudioOrder2 GetModel(int AutoId)
		{
			return dal.GetModel(AutoId);
		}

		public IList<Entity.Pub_AudioOrder2> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Pub_AudioOrder2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// A field containing a space, comma or bracket disables sorting and yields "". A valid
        /// field with direction "DESC" yields " order by Field desc". The leading space lets the
        /// result follow other SQL text.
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
        /// Paging values and the where text are passed on as given. Only the sort text is rebuilt
        /// here.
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
