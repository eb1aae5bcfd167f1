/*
 * Data access contract for map rows keyed by int AutoID or MapNo. Update has three overloads: a
 * whole model, a name only, or a name with a column number. Paged reads return entities or VW_Map
 * rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_MapInfo
    {
        /// <summary>
        /// Callers that omit AutoID pass 0.
        /// </summary>
        bool Exists(string MapName,int PID ,int AutoID=0);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model);
        /// <summary>
        /// UpdateXY takes a whole model, like Update.
        /// </summary>
        bool UpdateXY(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model);
        bool Update(int AutoID, string MapName);
        bool Update(int autoID, string mapName, int columnNumber);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_MapInfo GetModel(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_MapInfo GetModel(string MapNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> GetList(int PageSize, int PageIndex, string Where,string OrderBy, ref int RecordCount);
        IList<VW_Map> GetListFormVW_Map(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Takes only an order string, with no paging or filter.
        /// </summary>
        IList<VW_Map> GetVW_MapListByOrder(string orderBy);
    }
}

