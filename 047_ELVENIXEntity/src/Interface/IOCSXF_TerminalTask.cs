/*
 * Declares the data-access contract for OCSXF_TerminalTask rows keyed by an Int64 TaskID: add,
 * update, delete, single lookup, row-to-model mapping and paged listing with a total count.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System;

namespace ELVENIX.Interface
{
    public interface IOCSXF_TerminalTask
    {
        Int64 Add(ELVENIX.Entity.OCSXF_TerminalTask model);
        bool Update(ELVENIX.Entity.OCSXF_TerminalTask model);
        bool Delete(Int64 TaskID);
        ELVENIX.Entity.OCSXF_TerminalTask GetModel(Int64 TaskID);
        ELVENIX.Entity.OCSXF_TerminalTask DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.OCSXF_TerminalTask> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

