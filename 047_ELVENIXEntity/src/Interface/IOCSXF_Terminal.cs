/*
 * Declares the data-access contract for OCSXF_Terminal rows keyed by AutoID, with paged listing
 * and GetServerTime, whose nullable result may be null when no time is available.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Reflection;
using System;

namespace ELVENIX.Interface
{
    public interface IOCSXF_Terminal
    {
        long Add(Entity.OCSXF_Terminal model);
        bool Update(Entity.OCSXF_Terminal model);
        bool Delete(Int64 AutoID);
        Entity.OCSXF_Terminal GetModel(Int64 AutoID);
        Entity.OCSXF_Terminal DataRowToModel(DataRow row);
        IList<Entity.OCSXF_Terminal> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        DateTime? GetServerTime();
    }
}

