/*
 * Data access contract for park rows keyed by int AutoID or by a Code string. Add and one Update
 * overload also take FloorUp and FloorDown counts.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkInfo
    {
        bool Exists(int AutoID);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model, int FloorUp, int FloorDown);
        /// <summary>
        /// The floors overload returns int, while the model-only Update returns bool, so callers
        /// get different result types depending on the overload.
        /// </summary>
        int Update(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model, int FloorUp, int FloorDown);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_ParkInfo GetModel(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_ParkInfo GetModel(string Code);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

