/*
 * Data access contract for area-LED rows. Exists checks an AreaNo and LedNo pair, while Add
 * returns an int and the other single-row calls use an int AutoID. Lists come whole or one page at
 * a time, with a count written back through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_AreaLed
    {
        bool Exists(string AreaNo, string LedNo);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_AreaLed model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_AreaLed model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_AreaLed GetModel(int AutoID);
        IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

