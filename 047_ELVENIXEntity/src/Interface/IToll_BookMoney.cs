/*
 * Declares the data-access contract for Toll_BookMoney rows keyed by a long AutoID: add, update,
 * delete, lookup, row mapping and paged listing with a total count.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IToll_BookMoney
    {
        long Add(ELVENIX.Entity.Toll_BookMoney model);
        bool Update(ELVENIX.Entity.Toll_BookMoney model);
        bool Delete(long AutoID);
        ELVENIX.Entity.Toll_BookMoney GetModel(long AutoID);
        ELVENIX.Entity.Toll_BookMoney DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.Toll_BookMoney> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

