/*
 * Data access contract for map lines keyed by the LineName string. Add returns void, so it reports
 * nothing back, and Exists checks a name within a MapNo.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_MapLine
    {
        bool Exists(string LineName,string MapNo);
        void Add(TordeNia.ParkLotSystem.Entity.PLS_MapLine model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapLine model);
        bool Delete(string LineName);
        TordeNia.ParkLotSystem.Entity.PLS_MapLine GetModel(string LineName);
        IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

