/*
 * Business-layer wrapper for Acss_GrantM records in which every data operation is handed straight
 * to an IAcss_GrantM object that DataAccess creates when the wrapper is constructed. Its own logic
 * lives in the Hashtable page query. BuildOrderBy first turns the requested sort field and
 * direction into an order-by clause, then one page of rows and the total count are fetched and
 * packed under the data and total keys.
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
    /// Acss_GrantM
    /// </summary>
    public class Acss_GrantM
    {
        public static Acss_GrantM Instance()
        {
            // Returns a new wrapper on every call, so each caller gets its own data-access object
            // rather than a shared one.
            return new Acss_GrantM();
        }

        private readonly IAcss_GrantM dal = DataAccess.CreateAcss_GrantM();

        public Acss_GrantM()
        { }

        public bool Exists(string GrantName,int AutoID)
        {
           return dal.Exists(GrantName, AutoID);
        }
        public int Add(Entity.Acss_GrantM model)
        {
            return dal.Add(model);
        }
        public bool Update(Entity.Acss_GrantM model)
        {
            return dal.Update(model);
        }
      
        public bool Delete(int AutoID)
        {
            return dal.Delete(AutoID);
        }
        public Entity.Acss_GrantM GetModel(int AutoID)
        {
           return dal.GetModel(AutoID);
        }

        public bool CopyAcssGrantM(int AutoID, int COperID)
        {
            return dal.CopyAcssGrantM(AutoID, COperID);
        }

        public IList<Entity.Acss_GrantM> GetList()
        {
            return dal.GetList();
        }
        public IList<Entity.Acss_GrantM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        ///     分页查询数据
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            var n = 0;
            var list = new Hashtable();
            // The built clause replaces sortOrder, and that string is what goes to the data layer
            // as the order-by argument.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<Entity.Acss_GrantM> sysList = dal.GetList(PageSize, PageIndex,Where, sortOrder, ref n);
            // Data is always added, even as null, but total only when a list came back, so callers
            // must not assume that key exists.
            list.Add("data", sysList);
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
            // Only a name that matches a public instance property of the entity, compared without
            // case after trimming, can enter the clause, and the property's declared spelling is
            // what gets written.
            var property = typeof(Entity.Acss_GrantM).GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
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
            // An unknown or null direction leaves just the column and a trailing space; if the
            // entity declares GrantName, sortField grantname with sortOrder ' Desc' gives ' order
            // by GrantName desc'.
            return " order by " + property.Name + " " + order;
        }
    }
}
