/*
 * Business-layer wrapper for Acss_TimeSectM records that passes each call to an IAcss_TimeSectM
 * object built by DataAccess for that wrapper instance. The Hashtable page query runs BuildOrderBy
 * to check the sort field against the entity's properties. It then fetches one page with the
 * resulting clause and returns the rows and the record count under data and total.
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
    /// Acss_TimeSectM
    /// </summary>
    public class Acss_TimeSectM
    {
        public static Acss_TimeSectM Instance()
        {
            return new Acss_TimeSectM();
        }

        private readonly IAcss_TimeSectM dal = DataAccess.CreateAcss_TimeSectM();

        public Acss_TimeSectM()
        { }

        /// <summary>
        /// GroupID defaults to 0 when a caller checks by name only.
        /// </summary>
        public bool Exists(string GroupName,int GroupID=0)
        {
           return dal.Exists(GroupName, GroupID);
        }
        public int  Add(Entity.Acss_TimeSectM  model)
        {
            return dal.Add(model);
        }
        public bool Update(Entity.Acss_TimeSectM model)
        {
            return dal.Update(model);
        }
      
        public bool Delete(int GroupID)
        {
            return dal.Delete(GroupID);
        }

        public bool CopyAcssTimeSectM(int id, int COperID)
        {
            return dal.CopyAcssTimeSectM(id, COperID);
        }

        public int GetCtrlTimeSection(int groupID)
        {
            return dal.GetCtrlTimeSection(groupID);
        }

        public Entity.Acss_TimeSectM GetModel(int GroupID)
        {
           return dal.GetModel(GroupID);
        }
        public IList<Entity.Acss_TimeSectM> GetList()
        {
            return dal.GetList();
        }
        public IList<Entity.Acss_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The data layer returns its count through out, so whatever RecordCount held on entry
            // is always replaced by the data layer's value.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, out RecordCount);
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
            sortOrder = BuildOrderBy(sortField, sortOrder);
            // Because the count is an out argument here, n's starting 0 is always overwritten by
            // what the data layer assigns.
            IList<Entity.Acss_TimeSectM> sysList = dal.GetList(PageSize, PageIndex,Where, sortOrder, out n);
            list.Add("data", sysList);
            // Total is reported only for a non-null list; data is added either way.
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
            // The field is trimmed and matched without case against public instance properties of
            // Entity.Acss_TimeSectM; an unknown name yields an empty clause, so no ordering is
            // requested.
            var property = typeof(Entity.Acss_TimeSectM).GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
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
            // The written column name is the property's own spelling: if the entity declares
            // GroupName, sortField groupname with ASC gives ' order by GroupName asc'.
            return " order by " + property.Name + " " + order;
        }
    }
}
