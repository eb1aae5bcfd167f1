/*
 * Gives paged access to the guest approval operation log through a data-access object from
 * DataAccess. GetListVW packs the rows into a Hashtable for list views.
 */
using System.Collections;
using System.Collections.Generic;
using MELTERIA.Interface;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Unity;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Pub_ExamineOperLog 访客审批操作日志
    /// </summary>
    public class Pub_ExamineOperLog
    {
        /// <summary>
        /// Returns a new object on every call, each with its own data-access object.
        /// </summary>
        public static Pub_ExamineOperLog Instance()
        {
            return new Pub_ExamineOperLog();
        }

        private readonly IPub_ExamineOperLog dal = DataAccess.CreatePub_ExamineOperLog();
        public Pub_ExamineOperLog() { }


        public Hashtable GetListVW(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // Only a sortField of letters, digits, underscores, dots and brackets is used.
            // Direction becomes "desc" or "asc", and "total" is added only when data is non-null.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? string.Empty).Trim(), "desc", System.StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Pub_ExamineOperLog> RetData = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", RetData);
            if (RetData != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

    }
}
