/*
 * Business-layer wrapper for car records. The paged queries return rows from the VW_Park_CarInfo
 * view, while the single-record and unpaged methods use Park_CarInfo itself. Every call is
 * forwarded to a factory-made data-access object. Extra lookups and updates work by card number
 * and licence plate. The Hashtable overload of GetList validates a sort field, builds an order-by
 * clause and returns the page with its count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using PELVOTO.Entity;
using PELVOTO.Factory;

namespace PELVOTO.BLL
{
    public class Park_CarInfo
    {
        public static Park_CarInfo Instance()
        {
            return new Park_CarInfo();
        }
       
        /// <summary>
        /// Created per instance by the factory; all car queries go through it.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_CarInfo dal = DataAccess.CreatePark_CarInfo();

        public Park_CarInfo()
        {
            
        }

        #region  BasicMethod

        /// <summary>
        /// Check whether the license plates are already used by another car
        /// </summary>	
        public bool Exists(string LicensePlateNo, string LicensePlateNo2, int CarID)
        {
            // Both plate numbers and the CarID are passed together to the data layer.
            return dal.Exists(LicensePlateNo, LicensePlateNo2, CarID);
        }
        /// <summary>
        /// Add a record
        /// </summary>
        public int Add(PELVOTO.Entity.Park_CarInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Mutationa record
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_CarInfo model)
        {
            return dal.Update(model);
        }

        public bool UpdateCardNoByLicensePlateNo(string CardNo, string LicensePlateNo)
        {
            // Argument order is card number first, then plate number, matching the data-layer
            // call.
            return dal.UpdateCardNoByLicensePlateNo(CardNo, LicensePlateNo);
        }

        /// <summary>
        /// Delete a record
        /// </summary>
        public bool Delete(int CarID)
        {

            return dal.Delete(CarID);
        }
 

        /// <summary>
        /// Retrieve a record
        /// </summary>
        public PELVOTO.Entity.Park_CarInfo GetModel(int CarID)
        {
            return dal.GetModel(CarID);
        }

        public PELVOTO.Entity.Park_CarInfo GetModelByCardNo(string CardNo)
        {
            // Looks the car up by card number rather than by CarID.
            return dal.GetModelByCardNo(CardNo);
        }

        /// <summary>
        /// Query a list of records
        /// </summary>
        public IList<PELVOTO.Entity.Park_CarInfo> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// Rows here are view rows, not Park_CarInfo; the count comes back through RecordCount.
        /// </summary>
        public IList<PELVOTO.Entity.VW_Park_CarInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Returns view rows under data and the reported count under total. sortOrder is reused for
        /// the built clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // "LicensePlateNo" with " desc " gives " order by LicensePlateNo desc". A field
            // failing the word-and-dot pattern, or left blank, sends no clause, and any non-desc
            // direction is asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.VW_Park_CarInfo> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // When the list is null, total is not added.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }

        #endregion  BasicMethod
    }
}
