/*
 * Read-only business layer over VW_Pub_PCSet rows. It offers lookup by host name, typed paged
 * lists, and a Hashtable page with "data" and "total" keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
namespace MELTERIA.BLL
{
    public class VW_Pub_PCSet
    {
        public static VW_Pub_PCSet Instance()
        {
            return new VW_Pub_PCSet();
        }
        private readonly IVW_Pub_PCSet dal = DataAccess.CreateVW_Pub_PCSet();
        /// <summary>
        /// 根据主机用户名获取怀记录
        /// </summary>
        /// <param name="hostname"></param>
        /// <returns></returns>
        public IList<Entity.VW_Pub_PCSet> GetListByHostName(string hostname)
        {
            // Reads up to 1000 rows from page 1 with no ordering, and discards the row count the
            // dal reports. This Where text carries its own "where" keyword. Single quotes in the
            // host name are doubled so the value stays one SQL literal, and a null name matches
            // hostname=''.
            int count = 0;
            return dal.GetList(1000, 1, string.Format(" where hostname='{0}' ", (hostname ?? string.Empty).Replace("'", "''")), "", ref count);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.VW_Pub_PCSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Returns "" for a blank field. Otherwise it accepts a trimmed field of word characters,
        /// dots or brackets plus an optional asc or desc; any other input throws ArgumentException.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// Passes the built order text to the dal in place of the raw sortOrder. "total" appears
        /// only if the list is not null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }
    }
}
