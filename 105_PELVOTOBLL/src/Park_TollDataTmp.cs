/*
 * Business-layer wrapper for Park_TollDataTmp records, keyed by a 64-bit TollID. Each method
 * forwards to a factory-made data-access object held per instance. The Hashtable overload of
 * GetList validates a sort field, builds an order-by clause, runs the paged query and returns the
 * page with its count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Park_TollDataTmp
    {
        public static Park_TollDataTmp Instance()
        {
            return new Park_TollDataTmp();
        }

        /// <summary>
        /// The factory builds this when the object is created; all calls go through it.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_TollDataTmp dal = PELVOTO.Factory.DataAccess.CreatePark_TollDataTmp();

        public Park_TollDataTmp()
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
        public Int64 Add(PELVOTO.Entity.Park_TollDataTmp model)
        {
            // Returns the Int64 value given back by the data layer.
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_TollDataTmp model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(Int64 TollID)
        {

            return dal.Delete(TollID);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Park_TollDataTmp GetModel(Int64 TollID)
        {

            return dal.GetModel(TollID);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_TollDataTmp> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_TollDataTmp> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The count returns through RecordCount from the data layer.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Produces data and total keys; sortOrder is reused to hold the clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // "TollID" with " DESC" becomes " order by TollID desc". A blank field or one failing
            // the word-and-dot pattern means no ordering, and any other direction is asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_TollDataTmp> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // No total key is added for a null list.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
