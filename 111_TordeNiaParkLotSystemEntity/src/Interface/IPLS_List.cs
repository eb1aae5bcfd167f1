/*
 * Data access contract for list rows with long ids. Exists takes SID, PID and AutoID together, and
 * two paged reads share the Where, OrderBy and ref RecordCount shape.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_List
    {
        bool Exists(long SID,long PID,long AutoID);
        long Add(Entity.PLS_List model);
        bool Update(Entity.PLS_List model);
        bool Delete(long AutoID);
        Entity.PLS_List GetModel(long AutoID);
        IList<Entity.PLS_List> GetList();
        IList<Entity.PLS_List> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
        /// <summary>
        /// Same paging shape as GetList, but returns VW_ListCategory rows.
        /// </summary>
        IList<VW_ListCategory> GetListFromVW(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
}

