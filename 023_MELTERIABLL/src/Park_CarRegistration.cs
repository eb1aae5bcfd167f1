/*
 * Business-layer wrapper for Park_CarRegistration records that passes every operation to an
 * IPark_CarRegistration object created by DataAccess when the wrapper is built. Besides add,
 * update, delete and lookup, it exposes AddHistory and a second Update overload that takes only a
 * plate number, and both are forwarded unchanged. Its Hashtable page query checks the sort request
 * with BuildOrderBy, fetches one page, and returns the rows under data and the count under total.
 */
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Park_CarRegistration
    /// </summary>
    public class Park_CarRegistration
    {
        public static Park_CarRegistration Instance()
        {
            return new Park_CarRegistration();
        }

        private readonly IPark_CarRegistration dal = DataAccess.CreatePark_CarRegistration();

        public Park_CarRegistration()
        { }

        /// <summary>
        /// Existence is checked by plate alone, while Delete and GetModel take the numeric carId.
        /// </summary>
        public bool Exists(string plate)
        {
            return dal.Exists(plate);
        }
        public int Add(Entity.Park_CarRegistration model)
        {
            return dal.Add(model);
        }
        public int AddHistory(Entity.Park_CarRegistration model)
        {
            return dal.AddHistory(model);
        }
        public bool Update(string plateNo)
        {
            return dal.Update(plateNo);
        }
        public bool Update(Entity.Park_CarRegistration model)
        {
            return dal.Update(model);
        }
      
        public bool Delete(int carId)
        {
            return dal.Delete(carId);
        }
        public Entity.Park_CarRegistration GetModel(int carId)
        {
           return dal.GetModel(carId);
        }
        public IList<Entity.Park_CarRegistration> GetList()
        {
            return dal.GetList();
        }
        public IList<Entity.Park_CarRegistration> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

        /// <summary>
        ///     分页查询数据
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int pageSize, int pageIndex, string Where, string sortField, string sortOrder)
        {
            var n = 0;
            var list = new Hashtable();
            // The clause built from sortField and sortOrder replaces sortOrder, and that string is
            // what the data layer receives as its order-by argument.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<Entity.Park_CarRegistration> sysList = dal.GetList(pageSize, pageIndex,Where, sortOrder, ref n);
            list.Add("data", sysList);
            // A null list leaves total out of the result, though data is still added as null.
            if (sysList != null)
            {
                list.Add("total", n);
            }
            return list;
            
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            // Reflection against Entity.Park_CarRegistration limits the sort column to one of its
            // public instance properties, compared without case after trimming; no match means no
            // ordering.
            var property = typeof(Entity.Park_CarRegistration).GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
            {
                return "";
            }
            var order = (sortOrder ?? "").Trim();
            if (string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                order = "desc";
            }
            else if (string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase))
            {
                order = "asc";
            }
            else
            {
                order = "";
            }
            // If the entity declares PlateNo, sortField plateno with sortOrder desc gives ' order
            // by PlateNo desc', while sortOrder down gives ' order by PlateNo ' with no direction.
            return " order by " + property.Name + " " + order;
        }
    }
}
