/*
 * Declares the data operations for status entries: an existence check by status number, add,
 * update, delete and fetch by int id, and full or paged listing.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_StatusInfo
    {
        bool Exists(string StatusNo);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_StatusInfo model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_StatusInfo model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_StatusInfo GetModel(int AutoID);
        IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

