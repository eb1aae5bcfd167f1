/*
 * Business-layer wrapper for abnormal-data records, keyed by a 64-bit AutoID. Every record method
 * forwards to a data-access object that the factory creates for each instance. The Hashtable
 * overload of GetList builds an order-by clause from a checked field name and a direction, runs
 * the paged query and returns the rows together with the reported count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Park_AbnormalData
    {
        public static Park_AbnormalData Instance()
        {
            return new Park_AbnormalData();
        }

        /// <summary>
        /// The factory creates this per instance; no other state is held.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_AbnormalData dal = PELVOTO.Factory.DataAccess.CreatePark_AbnormalData();

        public Park_AbnormalData()
        {

        }

        #region  BasicMethod

        ///<summary>
        ///Table exists
        ///</summary>
        public bool Exists(DateTime OccurDateTime)
        {
            // The existence check is keyed on occurrence time, not on AutoID.
            return dal.Exists(OccurDateTime);
        }

        ///<summary>
        ///Add a record
        ///</summary>
        public Int64 Add(PELVOTO.Entity.Park_AbnormalData model)
        {
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_AbnormalData model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(Int64 AutoID)
        {

            return dal.Delete(AutoID);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Park_AbnormalData GetModel(Int64 AutoID)
        {

            return dal.GetModel(AutoID);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_AbnormalData> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// The count comes back through the ref parameter, set by the data layer.
        /// </summary>
        public IList<PELVOTO.Entity.Park_AbnormalData> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Returns keys data and total. The sortOrder argument is overwritten with the complete
        /// order-by clause before the query runs.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // The field must match word characters or dots, so "OccurDateTime" with "desc" gives "
            // order by OccurDateTime desc". A blank or failing field sends an empty clause, and
            // any direction other than desc becomes asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_AbnormalData> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // When the data layer yields null, only data is present in the result.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
