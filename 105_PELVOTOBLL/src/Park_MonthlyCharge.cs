using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Business-layer wrapper for monthly charge records; each call goes straight to the
    /// factory-built data-access object.
    /// </summary>
    public class Park_MonthlyCharge
    {
        public static Park_MonthlyCharge Instance()
        {
            return new Park_MonthlyCharge();
        }

        private readonly PELVOTO.Interface.IPark_MonthlyCharge dal = PELVOTO.Factory.DataAccess.CreatePark_MonthlyCharge();

        public Park_MonthlyCharge()
        {

        }

        #region  BasicMethod

        ///<summary>
        ///Table exists
        ///</summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        ///<summary>
        ///Add a record
        ///</summary>
        public int Add(PELVOTO.Entity.Park_MonthlyCharge model)
        {
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_MonthlyCharge model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(int MonthlyChargeID)
        {

            return dal.Delete(MonthlyChargeID);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Park_MonthlyCharge GetModel(int MonthlyChargeID)
        {

            return dal.GetModel(MonthlyChargeID);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_MonthlyCharge> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_MonthlyCharge> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Grid payload: "data" holds the page rows, and "total" holds the full match count, added
        /// only when the list is not null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // The field is concatenated into SQL, so only word characters and dots are accepted;
            // any other value, or a blank one, means no ORDER BY is sent.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                // The direction becomes "desc" only when it matches that word (case-insensitive);
                // null, blank or any other text gives "asc".
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_MonthlyCharge> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // The "total" key is missing when the data layer returns null.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
