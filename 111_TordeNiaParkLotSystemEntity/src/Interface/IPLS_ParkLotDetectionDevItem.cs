/*
 * Data access contract for detection device items that extends IBase over the same entity. Add,
 * Update, Delete and GetModel all take an entity instance rather than a key. The full list is
 * GetListAll, and the paged GetList writes a count through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotDetectionDevItem : IBase<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem>
    {
        bool Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model);
        bool Delete(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem GetModel(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> GetListAll();
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Takes only a ParkLotNo string and returns bool.
        /// </summary>
        bool UpdateParkLotNoNull(string ParkLotNo);
    }
}

