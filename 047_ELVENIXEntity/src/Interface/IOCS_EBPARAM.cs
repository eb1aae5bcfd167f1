/*
 * Declares the data-access contract for OCS_EBPARAM rows keyed by a long ID, covering add, update,
 * delete, lookup, row mapping and paged listing.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IOCS_EBPARAM
    {
        long Add(ELVENIX.Entity.OCS_EBPARAM model);
        bool Update(ELVENIX.Entity.OCS_EBPARAM model);
        bool Delete(long ID);
        ELVENIX.Entity.OCS_EBPARAM GetModel(long ID);
        ELVENIX.Entity.OCS_EBPARAM DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.OCS_EBPARAM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

