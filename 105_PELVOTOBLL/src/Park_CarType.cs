/*
 * Business-layer wrapper for car types. Each call is forwarded to a data-access object that the
 * factory creates for every instance. GetModel is overloaded by argument type: a string looks up
 * by type name and an int by CarTypeID. The Hashtable overload of GetList validates a sort field,
 * builds an order-by clause and returns the page with its count.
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
    public class Park_CarType
    {
        public static Park_CarType Instance()
        {
            return new Park_CarType();
        }

        /// <summary>
        /// Built by the factory per instance and used by every record method.
        /// </summary>
        private readonly IPark_CarType dal = DataAccess.CreatePark_CarType();

        public Park_CarType()
        {

        }

        #region  BasicMethod

        ///<summary>
        ///Check CarType by name and carTypeId
        ///</summary>
        public bool Exists(string CarTypeName, int CarTypeID)
        {
            // Name and id go to the data layer together for the duplicate check.
            return dal.Exists(CarTypeName, CarTypeID);
        }

        ///<summary>
        ///Add a record
        ///</summary>
        public int Add(PELVOTO.Entity.Park_CarType model)
        {
            return dal.Add(model);
        }

        ///<summary>
        ///Mutationa record
        ///</summary>
        public bool Update(PELVOTO.Entity.Park_CarType model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// Overload resolution picks this for string arguments, so GetModel("5") searches by name,
        /// not by id 5.
        /// </summary>
        public PELVOTO.Entity.Park_CarType GetModel(string CarTypeName)
        {
            return dal.GetModel(CarTypeName);
        }

        ///<summary>
        ///Delete a record
        ///</summary>
        public bool Delete(int CarTypeID)
        {

            return dal.Delete(CarTypeID);
        }

        /// <summary>
        ///Retrieve a record
        /// </summary>
        public PELVOTO.Entity.Park_CarType GetModel(int CarTypeID)
        {

            return dal.GetModel(CarTypeID);
        }

        ///<summary>
        ///Retrieve a list of records
        ///</summary>
        public IList<PELVOTO.Entity.Park_CarType> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Park_CarType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The data layer writes the count into RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Keys data and total; sortOrder is overwritten with the complete clause.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable result = new Hashtable();
            // "CarTypeName" with "DESC" becomes " order by CarTypeName desc". Other or null
            // directions are asc, and a field failing the word-and-dot pattern sends no ordering.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Park_CarType> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            result.Add("data", list);
            // A null list yields a result with no total key.
            if (list != null)
            {
                result.Add("total", totalCount);
            }
            return result;
        }
        #endregion  BasicMethod
    }
}
