/*
 * Business-layer wrapper for kiosk records, keyed by kiosk number. Each method forwards to a
 * factory-made data-access object held per instance. Unlike the other wrappers, Add returns a
 * bool. Update has a second overload that takes only a kiosk number. The Hashtable overload of
 * GetList validates a sort field, builds an order-by clause and returns rows with their count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Park_Kiosk
    {
        public static Park_Kiosk Instance()
        {
            return new Park_Kiosk();
        }

        /// <summary>
        /// The factory creates this for each instance; all kiosk calls use it.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_Kiosk dal = PELVOTO.Factory.DataAccess.CreatePark_Kiosk();

        public Park_Kiosk()
        {

        }

        #region  BasicMethod
        ///<summary>
        ///Is there a duplicate
        ///</summary>
        public bool Exists(int SiteID,string KioskName,string KioskNo)
        {
            // Site, name and number are all passed to the data layer for the duplicate check.
            return dal.Exists(SiteID,KioskName,KioskNo);
        }
   
        ///<summary>
        ///Add a record
        ///</summary>
        public bool Add(PELVOTO.Entity.Park_Kiosk model)
        {
             return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_Kiosk model)
        {
             return dal.Update(model);
        }

        public bool Update(String kioskNo)
        {
            // Only the kiosk number reaches the data layer here, not a full model.
            return dal.Update(kioskNo);
        }


        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(string KioskNo)
        {
            
            return dal.Delete(KioskNo);
        }
        ///<summary>
        ///Retrieve a record
        ///</summary>
        public PELVOTO.Entity.Park_Kiosk GetModel(string KioskNo)
        {
            
            return dal.GetModel(KioskNo);
        }
		
		///<summary>
		///Query a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_Kiosk> GetList()
        {
			return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_Kiosk> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // RecordCount is filled in by the data layer through the reference.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        } 

        /// <summary>
        /// Result holds data and, for a non-null list, total. sortOrder carries the built clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)  
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // "KioskNo" with "desc" yields " order by KioskNo desc". A blank field, or one with
            // characters other than word characters or dots, gives no clause, and other directions
            // become asc.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_Kiosk> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // Without a list there is no total key.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }

        #endregion  BasicMethod
    }
}
