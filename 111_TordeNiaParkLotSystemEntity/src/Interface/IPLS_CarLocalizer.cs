/*
 * Data access contract for car localizer rows keyed by an int AutoId, with an Exists check and a
 * lookup by workstation. The paged list takes Where and OrderBy text and writes a count back
 * through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_CarLocalizer
    {
        /// <summary>
        /// The AutoId has no default here, so every caller must pass one.
        /// </summary>
        bool Exists(String WorkStationNo, string AreaName, string LocalizerNo, int AutoId);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer model);
        bool Delete(int AutoId);
        TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer GetModel(int AutoId);
        /// <summary>
        /// Looks a row up by workstation number only.
        /// </summary>
        TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer GetLastModel(String WorkStationNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

