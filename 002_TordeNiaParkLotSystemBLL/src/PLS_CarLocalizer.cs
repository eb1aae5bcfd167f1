/*
 * Business-layer access to car localizer records. Most methods pass straight through to a
 * data-access object from the DataAccess factory. The Hashtable paging overload turns a sort field
 * and direction into an order-by clause through BuildOrderBy and packs the page with its total.
 * GetListByMapNo builds a workstation filter and fetches every match in one page.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_CarLocalizer {
        public static PLS_CarLocalizer Instance() { return new PLS_CarLocalizer(); }
        private readonly IPLS_CarLocalizer dal = DataAccess.CreatePLS_CarLocalizer();
    	public 	PLS_CarLocalizer() { }
		
		#region  成员方法

        public bool Exists(string WorkStationNo, string AreaName, string LocalizerNo, int AutoId)
		{
            return dal.Exists(WorkStationNo, AreaName, LocalizerNo, AutoId);
		}

        public int Add(TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer model)
        {
            return dal.Update(model);
        }
        public bool Delete(int AutoId)
		{
			
			return dal.Delete(AutoId);
		}
		public TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer GetModel(int AutoId)
		{
			
			return dal.GetModel(AutoId);
		}
        public TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer GetLastModel(string WorkStationNo)
        {

            return dal.GetLastModel(WorkStationNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetList()
        {
            return dal.GetList();
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy, ref RecordCount);
		}

        /// <summary>
        /// The "data" key always holds the list, which may be null. The "total" key is added only
        /// when the list is non-null and holds the count the data layer wrote through recordCount.
        /// sortOrder is reused to carry the built clause.
        /// </summary>
        public System.Collections.Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> t_list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", t_list);
            if (t_list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }
        /// <summary>
        /// Returns "" unless the trimmed field is only letters, digits and underscores; a direction
        /// other than asc or desc, in any case, is dropped. Example: (" Plate ", "DESC") gives "
        /// order by Plate DESC", ("Plate", "up") gives " order by Plate ", and ("a b", "asc") gives
        /// "".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetListByMapNo(string MapNo)
        {
            int RecordCount = 0;
            string Where = "";
            // Single quotes are doubled so the value stays inside the SQL literal, and a null
            // MapNo becomes "". The value "-1" swaps in an always-true condition, which returns
            // every row.
            Where = string.Format(" where WorkStationNo='{0}' ", (MapNo ?? "").Replace("'", "''"));
            if (MapNo == "-1") {
                Where = " where 2>1 ";
            }
            // Page size int.MaxValue on page 1 puts all matches on one page; the cast makes
            // LocalizerNo sort as a number, so "10" follows "9".
            return dal.GetList(int.MaxValue, 1, Where, " order by cast(LocalizerNo as int) ", ref RecordCount);
        }
		#endregion
        
    }
}
