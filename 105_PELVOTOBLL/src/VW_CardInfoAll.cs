/*
 * Reads the card view VW_CardInfoAll. It looks up single cards by id or card number, and pages
 * results with or without access-control grant names. GetListAcss reads every matching row from
 * the data layer and cuts the requested page in memory. It loads all access-control cards and
 * grants once, then sets ParkGrantName on each row of that page before returning it with the full
 * total.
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
    /// VW_CardInfoAll
    /// </summary>
	public class VW_CardInfoAll
	{
        public static VW_CardInfoAll Instance()
        {
            return new VW_CardInfoAll();
        }

        private readonly IVW_CardInfoAll dal = DataAccess.CreateVW_CardInfoAll();

        public VW_CardInfoAll()
		{}

        public Entity.VW_CardInfoAll GetModel(long AutoID)
		{
			return dal.GetModel(AutoID);
		}

        /// <summary>
        /// Fetches at most one row through the paged GetList, skipping cards whose CardStatus is 6.
        /// It returns null when none match. Quotes in the card number are doubled before it goes
        /// into the literal.
        /// </summary>
        public Entity.VW_CardInfoAll GetModel(string CardID)
        {
            int recordCount = 0;
            var list = GetList(1, 1, string.Format(" where CardID='{0}' and CardStatus <> 6 ", CardID == null ? null : CardID.Replace("'", "''")), "", ref recordCount, "");
            if (recordCount > 0) return list[0];
            else return null;
        }

		public IList<Entity.VW_CardInfoAll> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount, SelectField);
		}

        /// <summary>
        /// Same check as elsewhere: ("CardNo", "asc") yields " order by CardNo asc", and any
        /// disallowed character yields "".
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
        /// This overload calls GetListByVWPubCardInfo rather than GetList on the data layer. The
        /// SelectField column list is passed through.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder, string SelectField)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            sortOrder = OrderByClause(sortField, sortOrder);

            var list = dal.GetListByVWPubCardInfo(PageSize, PageIndex, Where, sortOrder, ref total, SelectField);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }

        public Hashtable GetListAcss(int PageSize, int PageIndex, string Where, string sortField, string sortOrder, string SelectField)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            sortOrder = OrderByClause(sortField, sortOrder);

            // A page size of int.MaxValue at page 1 pulls every matching row, so paging happens
            // below in memory while total still counts every row.
            var list = dal.GetList(int.MaxValue, 1, Where, sortOrder, ref total, SelectField);
            //临时分页
            var newList = new List<Entity.VW_CardInfoAll>();
            if (total > 0)
            {
                // Both lookup lists are loaded in full once per call and searched for each row of
                // the page.
                var cardInfos = Acss_CardInfo.Instance().GetList();
                var grants = Acss_GrantM.Instance().GetList();
                // endIndex is the first index of the page and beginIndex is one past its last.
                // With PageSize 10 and PageIndex 3, the loop covers indexes 20 to 29.
                var endIndex = PageSize * (PageIndex - 1);
                var beginIndex = endIndex + PageSize;
                for (int i = endIndex; i < beginIndex; i++)
                {
                    // An index past the end of the list throws. The catch then ends the page
                    // early, so the last page may be short.
                    try
                    {
                        var cardInfo = cardInfos.FirstOrDefault(a => a.CardNo == list[i].CardNo);
                        string parkGrantName = "";
                        if (cardInfo != null)
                        {
                            // Cards with AllGrant set or of type 10 get the fixed all-permissions
                            // name instead of a grant lookup.
                            if (!(cardInfo.AllGrant || cardInfo.CardTypeID == 10))
                            {
                                // When no grant matches, the card keeps an empty grant name.
                                var grant = grants.FirstOrDefault(a => a.AutoID == cardInfo.GrantID);
                                if (grant != null)
                                {
                                    parkGrantName = grant.GrantName;
                                }
                            }
                            else
                            {
                                parkGrantName = "所有权限";
                            }
                        }
                        // A card with no access-control record keeps an empty grant name.
                        list[i].ParkGrantName = parkGrantName;
                        newList.Add(list[i]);
                    }
                    catch { break; }
                }
            }
            // "data" holds only the in-memory page, which is empty when total is 0. "total" still
            // reports every matching row.
            ht.Add("data", newList);
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }
	}
}
