/*
 * Declares the data-access contract for OCSXF_Blacklist entries, keyed by a long CardIDNum for
 * delete and lookup, with paged listing that reports the total through RecordCount.
 */
using ELVENIX.Entity;
using System.Collections.Generic;
using System.Data;
using System;

namespace ELVENIX.Interface
{
    public interface IOCSXF_Blacklist
    {
        long Add(ELVENIX.Entity.OCSXF_Blacklist model);
        bool Update(ELVENIX.Entity.OCSXF_Blacklist model);
        bool Delete(long CardIDNum);
        ELVENIX.Entity.OCSXF_Blacklist GetModel(long CardIDNum);
        ELVENIX.Entity.OCSXF_Blacklist DataRowToModel(DataRow row);
        IList<ELVENIX.Entity.OCSXF_Blacklist> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

