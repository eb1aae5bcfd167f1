/*
 * Business-layer wrapper for Park_TariffD records, keyed by AutoID. Every record method forwards
 * to a data-access object that the factory creates for each instance. The Hashtable overload of
 * GetList checks a sort field, builds an order-by clause, runs the paged query and returns the
 * rows with their count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Park_TariffD
    {
        public static Park_TariffD Instance()
        {
            return new Park_TariffD();
        }

        /// <summary>
        /// Created by the factory per instance; no other state is held.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_TariffD dal = PELVOTO.Factory.DataAccess.CreatePark_TariffD();

        public Park_TariffD()
        {

        }

        #region  BasicMethod

        ///<summary>
        ///Does the table exist
        ///</summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        ///<summary>
        ///Add a record
        ///</summary>
        public int Add(PELVOTO.Entity.Park_TariffD model)
        {
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_TariffD model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Park_TariffD GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_TariffD> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_TariffD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The data layer reports the count through the ref parameter.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Returns keys data and total; the sortOrder parameter is replaced by the finished clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // A field of word characters and dots such as "AutoID" with "Desc" gives " order by
            // AutoID desc". Anything failing the pattern drops ordering, and non-desc directions
            // are asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_TariffD> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // If the list is null, only data appears in the result.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
