/*
 * Business-layer wrapper for Pub_ExamineRoleRelation records, where each method forwards to an
 * IPub_ExamineRoleRelation object created by DataAccess for this instance. A relation is checked
 * for existence by RoleID and OperID but fetched, updated and deleted by AutoID. The Hashtable
 * page query cleans the sort request through BuildOrderBy, fetches one page, and returns the rows
 * and record count under data and total.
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
    /// Pub_ExamineRoleRelation
    /// </summary>
    public class Pub_ExamineRoleRelation
    {
        public static Pub_ExamineRoleRelation Instance()
        {
            // Each call builds a new wrapper and so a new data-access object; no instance is
            // cached.
            return new Pub_ExamineRoleRelation();
        }

        private readonly IPub_ExamineRoleRelation dal = DataAccess.CreatePub_ExamineRoleRelation();

        public Pub_ExamineRoleRelation()
        { }

        public bool Exists(int RoleID, int OperID)
        {
           return dal.Exists(RoleID, OperID);
        }
        public int Add(Entity.Pub_ExamineRoleRelation model)
        {
            return dal.Add(model);
        }
        public bool Update(Entity.Pub_ExamineRoleRelation model)
        {
            return dal.Update(model);
        }
      
        public bool Delete(int AutoID)
        {
            return dal.Delete(AutoID);
        }
        public Entity.Pub_ExamineRoleRelation GetModel(int AutoID)
        {
           return dal.GetModel(AutoID);
        }
        public IList<Entity.Pub_ExamineRoleRelation> GetList()
        {
            return dal.GetList();
        }
        public IList<Entity.Pub_ExamineRoleRelation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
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
            sortOrder = BuildOrderBy(sortField, sortOrder);
            // n comes back by ref holding the count of matching records, and it stays 0 if the
            // data layer does not set it.
            IList<Entity.Pub_ExamineRoleRelation> sysList = dal.GetList(PageSize, PageIndex,Where, sortOrder, ref n);
            list.Add("data", sysList);
            // The total key is present only when a list came back.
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
            // The sort field must name a public instance property of
            // Entity.Pub_ExamineRoleRelation, matched without case; otherwise the clause is empty.
            var property = typeof(Entity.Pub_ExamineRoleRelation).GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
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
            // The property's declared name, not the caller's text, is what gets written; a
            // direction other than asc or desc, ignoring case and surrounding spaces, is dropped.
            return " order by " + property.Name + " " + order;
        }
    }
}
