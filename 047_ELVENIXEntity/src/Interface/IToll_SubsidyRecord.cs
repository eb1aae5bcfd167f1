/*
 * Contract for Toll_SubsidyRecord persistence keyed by a 64-bit AutoID: add, update, delete, fetch
 * one, map a DataRow and list one page.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System;

namespace ELVENIX.Interface
{
    public interface IToll_SubsidyRecord
    {
        Int64 Add(ELVENIX.Entity.Toll_SubsidyRecord model);
        bool Update(ELVENIX.Entity.Toll_SubsidyRecord model);
        bool Delete(Int64 AutoID);
        ELVENIX.Entity.Toll_SubsidyRecord GetModel(Int64 AutoID);
        ELVENIX.Entity.Toll_SubsidyRecord DataRowToModel(DataRow row);
        /// <summary>
        /// RecordCount returns the total match count by ref, separately from the rows of the page.
        /// </summary>
        IList<ELVENIX.Entity.Toll_SubsidyRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

