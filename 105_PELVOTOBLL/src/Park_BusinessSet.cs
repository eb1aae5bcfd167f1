/*
 * Business-layer wrapper for business settings. Calls are forwarded to a factory-made data-access
 * object held per instance. It adds a discount-rate insert on top of the usual record methods. The
 * Hashtable overload of GetList turns a sort field and direction into a validated order-by clause,
 * runs the paged query and returns the rows with their count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Park_BusinessSet
    {
        public static Park_BusinessSet Instance()
        {
            return new Park_BusinessSet();
        }

        /// <summary>
        /// Created by the factory per instance; all record calls go through it.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_BusinessSet dal = PELVOTO.Factory.DataAccess.CreatePark_BusinessSet();

        public Park_BusinessSet()
        {

        }

        #region  BasicMethod

        ///<summary>
        ///Check businese has been exists
        ///</summary>
        public bool Exists(string BusinessName)
        {
            // A fixed 0 is passed as the data layer's second argument, so callers of this overload
            // can only check by name.
            return dal.Exists(BusinessName, 0);
        }

        ///<summary>
        ///Add a record
        ///</summary>
        public int Add(PELVOTO.Entity.Park_BusinessSet model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// The three integers reach the data layer unchanged, with no range check on the rate here.
        /// </summary>
        public int AddDiscountRate(int businessId, int presentType, int discountRate)
        {
            return dal.AddDiscountRate(businessId, presentType, discountRate);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_BusinessSet model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(int BusinessID)
        {

            return dal.Delete(BusinessID);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Park_BusinessSet GetModel(int BusinessID)
        {

            return dal.GetModel(BusinessID);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_BusinessSet> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_BusinessSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is by reference so the data layer can report the matching count back.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Gives a Hashtable with data and, for a non-null list, total.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // "BusinessName" with "DESC" becomes " order by BusinessName desc". Null or other
            // directions become asc, and a field failing the word-and-dot pattern drops ordering
            // entirely.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_BusinessSet> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // A null list leaves total out of the result.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
