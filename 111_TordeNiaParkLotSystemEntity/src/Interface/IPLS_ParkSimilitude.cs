/*
 * Declares the data operations for PLS_ParkSimilitude records: an existence check on a character
 * and an id, add, update, delete and fetch by id, and full or paged listing.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkSimilitude
    {
        bool Exists(string Character,int AutoID);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude GetModel(int AutoID);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> GetList(int PageSize, int PageIndex, string Where,string OrderBy, ref int RecordCount);
    }
}

