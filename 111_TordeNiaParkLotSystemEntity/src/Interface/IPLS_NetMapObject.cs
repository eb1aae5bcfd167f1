/*
 * Data access contract for network map objects keyed by the NetMapObjectNo string. Exists also
 * takes a full name and a MapNo, and the paged list writes a count through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_NetMapObject
    {
        bool Exists(string NetMapObjectNo,string FullName, string MapNo);
        bool Add(TordeNia.ParkLotSystem.Entity.PLS_NetMapObject model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_NetMapObject model);
        bool Delete(string NetMapObjectNo);
        TordeNia.ParkLotSystem.Entity.PLS_NetMapObject GetModel(string NetMapObjectNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

