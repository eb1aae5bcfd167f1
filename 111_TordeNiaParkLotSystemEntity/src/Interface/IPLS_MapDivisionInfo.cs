/*
 * Data access contract for map division rows. It has no Exists call: Delete works by mapNo,
 * GetModel by int id or by a mapNo and mapPath pair, and a list by mapNo or one page with a count
 * written back through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_MapDivisionInfo
    {
        int Add(TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo model);
        bool Delete(string mapNo);
        TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo GetModel(int autoID);
        TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo GetModel(String mapNo, String mapPath);
        IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> GetList(string mapNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> GetList(Int32 PageSize, Int32 PageIndex, String Where, String OrderBy, ref Int32 RecordCount);
    }
}

