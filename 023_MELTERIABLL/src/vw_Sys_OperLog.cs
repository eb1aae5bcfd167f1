/*
 * Gives read-only, paged access to operation log view rows through a factory-created data object.
 * The Hashtable overload sanitises the sort input and returns the rows under "data", adding
 * "total" only when a list comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace MELTERIA.BLL
{
    public class vw_Sys_OperLog
    {
        /// <summary>
        /// Creates a new instance on every call.
        /// </summary>
        public static vw_Sys_OperLog Instance()
        {
            return new vw_Sys_OperLog();
        }
        private readonly MELTERIA.Interface.Ivw_Sys_OperLog dal = MELTERIA.Factory.DataAccess.Createvw_Sys_OperLog();
        #region  BasicMethod

        public vw_Sys_OperLog()
        { }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.vw_Sys_OperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();


            // The sortOrder parameter is reused to carry the whole order clause built from the
            // field and direction, while Where passes through unchanged.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<MELTERIA.Entity.vw_Sys_OperLog> records = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", records);
            if (records != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// Fields with characters other than letters, digits, '_' or '.' produce "". A direction is
        /// kept only as asc or desc, ignoring case, so "OperTime" with "DESC" gives " order by
        /// OperTime DESC".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }
        #endregion  BasicMethod

    }
}
