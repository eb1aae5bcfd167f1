/*
 * Business-layer wrapper for card records. Each record method forwards to a data-access object
 * that the factory builds for every new instance. The two Hashtable queries turn a sort field and
 * direction into an order-by clause, run the paged query and return the page with its count. The
 * view query also loads all Acss_GrantM records and writes a grant name onto each row before
 * returning. Nothing is kept apart from the data-access object, so Instance() is just another way
 * to construct one.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Acss_CardInfo
    {
        public static Acss_CardInfo Instance()
        {
            return new Acss_CardInfo();
        }

        /// <summary>
        /// The factory creates this when the object is constructed, and the record methods below
        /// all forward to it.
        /// </summary>
        private readonly PELVOTO.Interface.IAcss_CardInfo dal = PELVOTO.Factory.DataAccess.CreateAcss_CardInfo();

        public Acss_CardInfo()
        {

        }

        #region  BasicMethod

        ///<summary>
        ///Card table exists
        ///</summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        ///<summary>
        ///Add a record
        ///</summary>
        public void Add(PELVOTO.Entity.Acss_CardInfo model)
        {
            dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Acss_CardInfo model)
        {
            return dal.Update(model);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(string CardNo)
        {

            return dal.Delete(CardNo);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Acss_CardInfo GetModel(string CardNo)
        {

            return dal.GetModel(CardNo);
        }

        ///<summary>
        ///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Acss_CardInfo> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// RecordCount is passed by reference so the data layer can hand a row count back next to
        /// the page.
        /// </summary>
        public IList<PELVOTO.Entity.Acss_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        public IList<PELVOTO.Entity.VW_AcssCardInfo> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// The result holds the page of view rows, with GrantName filled in, under the key data and
        /// the reported count under total. The sortOrder parameter is reused to carry the finished
        /// clause.
        /// </summary>
        public Hashtable GetListVW(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // Only a non-blank field made of word characters and dots is accepted. For example,
            // sortField "CardNo" with sortOrder " DESC" gives " order by CardNo desc", and any
            // other direction, including null, gives asc. "CardNo desc" fails the pattern, so no
            // ordering is sent.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.VW_AcssCardInfo> list = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            // Grants are loaded once and matched in memory, so a page costs one extra query rather
            // than one per row.
            IList<PELVOTO.Entity.Acss_GrantM> grants = Acss_GrantM.Instance().GetList();
            string grantName;
            foreach (var item in list)
            {
                grantName = "";
                // Rows flagged AllGrant, and every card of type 10, get the fixed label below
                // instead of a lookup.
                if (!item.AllGrant && item.CardTypeID != 10)
                {
                    // SingleOrDefault throws if two grants share an AutoID; no match leaves the
                    // name empty.
                    PELVOTO.Entity.Acss_GrantM m = grants.SingleOrDefault(a => a.AutoID == item.GrantID);
                    if (m != null)
                    {
                        grantName = m.GrantName;
                    }
                }
                else
                {
                    grantName = "所有权限";
                }
                item.GrantName = grantName;
            }
            result.Add("data", list);
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Acss_CardInfo> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // A null list is still stored under data, but then no total key is added, so callers
            // must check for it.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
