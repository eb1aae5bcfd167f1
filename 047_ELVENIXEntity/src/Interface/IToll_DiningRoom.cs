/*
 * Declares the data-access contract for Toll_DiningRoom rows keyed by a long AutoID: add, update,
 * delete, lookup, row mapping and paged listing with a total count.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IToll_DiningRoom
    {
        long Add(ELVENIX.Entity.Toll_DiningRoom model);
        bool Update(ELVENIX.Entity.Toll_DiningRoom model);
        bool Delete(long AutoID);
        ELVENIX.Entity.Toll_DiningRoom GetModel(long AutoID);
        ELVENIX.Entity.Toll_DiningRoom DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.Toll_DiningRoom> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

