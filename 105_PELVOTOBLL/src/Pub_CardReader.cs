/*
 * Business-layer wrapper for card readers, keyed either by reader number or by auto id, with calls
 * forwarded to an IPub_CardReader from DataAccess.CreatePub_CardReader. The Hashtable GetList
 * overload also loads all PC settings through Pub_PCSet. It then replaces each row's PCNo with the
 * matching host name, so the returned page shows host names where a match exists.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System.Linq;
using System.Collections;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Pub_CardReader
    /// </summary>
	public class Pub_CardReader
	{
        public static Pub_CardReader Instance()
        {
            return new Pub_CardReader();
        }

        private readonly IPub_CardReader dal = DataAccess.CreatePub_CardReader();

        public Pub_CardReader()
		{}

        /// <summary>
        /// AutoID defaults to 0. A non-zero id is passed on, so the data layer can handle an edit
        /// of that record when checking the PC and channel pair.
        /// </summary>
        public bool Exists(string PCNo, string Channel, int AutoID = 0)
		{
            return dal.Exists(PCNo, Channel, AutoID);
		}

		public int Add(Entity.Pub_CardReader model)
		{
			return dal.Add(model);
		}

		public bool Update(Entity.Pub_CardReader model)
		{
			return dal.Update(model);
		}

        public bool Delete(string CardReaderNo)
		{
            return dal.Delete(CardReaderNo);
		}

        public bool Delete(long AutoID)
        {
            return dal.Delete(AutoID);
        }

        public Entity.Pub_CardReader GetModel(string CardReaderNo)
		{
            return dal.GetModel(CardReaderNo);
		}

        public Entity.Pub_CardReader GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }

        public IList<Entity.Pub_CardReader> GetList()
		{
			return dal.GetList();
		}

        public IList<Entity.Pub_CardReader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

        /// <summary>
        /// Builds " order by &lt;field&gt; &lt;dir&gt;" only from safe-looking input. For example,
        /// ("Channel", "desc") gives " order by Channel desc", while ("Channel;", "desc") gives "".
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

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            sortOrder = OrderByClause(sortField, sortOrder);
            // All PC settings are loaded once before the page, so the lookup below runs in memory
            // for each row.
            var pcSets = Pub_PCSet.Instance().GetList();
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref total);
            ht.Add("data", list);
            foreach (var entity in list)
            {
                // The first PC set with a matching PCNo supplies the host name; PCNo stays as it
                // is when none matches.
                var pcSet = pcSets.FirstOrDefault(a => a.PCNo == entity.PCNo);
                if (pcSet != null) entity.PCNo = pcSet.HostName;
            }
            // "total" is only added when a list came back. "data" was already added before the
            // host names were filled in.
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }

    }
}
