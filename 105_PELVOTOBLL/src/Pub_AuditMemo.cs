/*
 * Business-layer wrapper for Pub_AuditMemo records, keyed by an integer AutoId. Each call is
 * forwarded to a factory-made data-access object held per instance. The Hashtable overload of
 * GetList validates a sort field, builds an order-by clause, runs the paged query and returns the
 * rows with their count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Pub_AuditMemo
    {
        public static Pub_AuditMemo Instance()
        {
            return new Pub_AuditMemo();
        }

        /// <summary>
        /// The factory creates this per instance; all record methods use it.
        /// </summary>
        private readonly PELVOTO.Interface.IPub_AuditMemo dal = PELVOTO.Factory.DataAccess.CreatePub_AuditMemo();

        public Pub_AuditMemo()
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
        public int Add(PELVOTO.Entity.Pub_AuditMemo model)
        {
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Pub_AuditMemo model)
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
        public PELVOTO.Entity.Pub_AuditMemo GetModel(Int32 AutoId)
        {

            return dal.GetModel(AutoId);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Pub_AuditMemo> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Pub_AuditMemo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The data layer writes the matching count into RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Gives data and total keys; the sortOrder argument ends up holding the built clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // For example, "AutoId" with " Desc" gives " order by AutoId desc". Blank fields or
            // fields with characters beyond word characters and dots drop ordering, and non-desc
            // directions are asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Pub_AuditMemo> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // A null list leaves the result without total.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
