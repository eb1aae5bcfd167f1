/*
 * Contract for storing and reading Toll_RechargeRule records keyed by a long AutoID: single-row
 * add, update, delete and fetch, DataRow mapping and a paged list.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IToll_RechargeRule
    {
        long Add(ELVENIX.Entity.Toll_RechargeRule model);
        bool Update(ELVENIX.Entity.Toll_RechargeRule model);
        bool Delete(long AutoID);
        ELVENIX.Entity.Toll_RechargeRule GetModel(long AutoID);
        ELVENIX.Entity.Toll_RechargeRule DataRowToModel(DataRow row);
        /// <summary>
        /// RecordCount is passed by ref so the total number of matching rows can come back
        /// alongside the page.
        /// </summary>
        IList<ELVENIX.Entity.Toll_RechargeRule> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

