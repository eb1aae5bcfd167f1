/*
 * Business-layer wrapper for car colour records. Each method forwards to a data-access object that
 * the factory creates for every instance. The duplicate check takes both a colour name and an id.
 * The Hashtable overload of GetList validates a sort field, builds an order-by clause, runs the
 * paged query and returns the rows with their count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

using PELVOTO.Entity;
using PELVOTO.Interface; 
using PELVOTO.Factory;

namespace PELVOTO.BLL
{
    public class Park_CarColor
    {
        public static Park_CarColor Instance()
        {
            return new Park_CarColor();
        }
       
        /// <summary>
        /// Created by the factory when the object is built; every record method below uses it.
        /// </summary>
        private readonly IPark_CarColor dal = DataAccess.CreatePark_CarColor();

        public Park_CarColor()
        { }

        #region  BasicMethod

        /// <summary>
        /// Check carColor by carColor name
        /// </summary>	
        public bool Exists(string ColorName,int ColorID)
        {
            // Both the name and the ColorID are handed to the data layer for the duplicate check.
            return dal.Exists(ColorName,ColorID);
        }
        /// <summary>
        /// Add a record
        /// </summary>
        public int Add(PELVOTO.Entity.Park_CarColor model)
        {
             return dal.Add(model);
        }

        /// <summary>
        /// Mutationa record
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_CarColor model)
        {
             return dal.Update(model);
        }

        /// <summary>
        /// Delete a record
        /// </summary>
        public bool Delete(int ColorID)
        {

            return dal.Delete(ColorID);
        }
        /// <summary>
        /// Retrieve a record
        /// </summary>
        public PELVOTO.Entity.Park_CarColor GetModel(int ColorID)
        {
            
            return dal.GetModel(ColorID);
        }
		
		/// <summary>
		/// Retrieve a list of records
        /// </summary>
        public IList<PELVOTO.Entity.Park_CarColor> GetList()
        {
			return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_CarColor> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The data layer reports the count back through RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Result keys are data and total. The sortOrder argument is replaced by the finished
        /// clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // Accepts only word characters and dots in the field, so "ColorName" with "Desc"
            // yields " order by ColorName desc". Any other direction, null included, is asc, and a
            // rejected field means no order clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_CarColor> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // With a null list the result has data only.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }

        #endregion  BasicMethod
    }
}
