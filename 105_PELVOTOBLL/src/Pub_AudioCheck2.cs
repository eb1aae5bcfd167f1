/*
 * Business-layer wrapper for Pub_AudioCheck2 records, keyed by an integer AutoId. Every record
 * method forwards to a data-access object that the factory creates for each instance. The
 * Hashtable overload of GetList turns a checked sort field and direction into an order-by clause,
 * runs the paged query and returns the page with its count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Pub_AudioCheck2
    {
        public static Pub_AudioCheck2 Instance()
        {
            return new Pub_AudioCheck2();
        }

        /// <summary>
        /// Created by the factory per instance and used by every record method.
        /// </summary>
        private readonly PELVOTO.Interface.IPub_AudioCheck2 dal = PELVOTO.Factory.DataAccess.CreatePub_AudioCheck2();

        public Pub_AudioCheck2()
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
        public int Add(PELVOTO.Entity.Pub_AudioCheck2 model)
        {
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Pub_AudioCheck2 model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(Int32 AutoId)
        {

            return dal.Delete(AutoId);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Pub_AudioCheck2 GetModel(Int32 AutoId)
        {

            return dal.GetModel(AutoId);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Pub_AudioCheck2> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Pub_AudioCheck2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is set by the data layer through the reference.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Result keys are data and total. sortOrder is overwritten with the complete clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // "AutoId" with "desc" yields " order by AutoId desc". A field failing the
            // word-and-dot pattern, or left blank, sends no clause, and other or null directions
            // become asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Pub_AudioCheck2> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // When the list is null, total is left out.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
