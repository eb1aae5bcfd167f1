/*
 * Declares the data-access contract for Toll_ChargeRecord rows keyed by a long AutoID: add,
 * update, delete, lookup, row mapping and paged listing with a total count.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IToll_ChargeRecord
    {
        long Add(ELVENIX.Entity.Toll_ChargeRecord model);
        bool Update(ELVENIX.Entity.Toll_ChargeRecord model);
        bool Delete(long AutoID);
        ELVENIX.Entity.Toll_ChargeRecord GetModel(long AutoID);
        ELVENIX.Entity.Toll_ChargeRecord DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.Toll_ChargeRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

