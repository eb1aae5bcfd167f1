/*
 * Declares the data operations linking park lots to LED numbers: existence checks by lot alone or
 * by lot and LED, add, two forms each of update and delete, fetch by id, lists by map, and paged
 * lists of either the link records or the VW_PLS_ParkLotLed view rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotLed
    {
        bool Exists(string parkLot);
        bool Exists(string ParkLotNo,string LedNo);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed model);
        bool Update(string parkLotNo, string ledNo);
        bool Delete(int AutoID);
        bool Delete(string LedNo,string ParkLotNo);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed GetModel(int AutoID);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetListByMapNo(string MapNo);
        /// <summary>
        /// GetListVW returns view entities rather than the link records the other listings return.
        /// </summary>
        IList<TordeNia.ParkLotSystem.Entity.VW_PLS_ParkLotLed> GetListVW(int PageSize,int PageIndex,string Where,string OrderBy ,ref int RecordCount);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

