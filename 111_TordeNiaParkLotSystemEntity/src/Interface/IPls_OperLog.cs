/*
 * Declares the data operations for operation log entries: a parameterless existence check, add,
 * update, delete and fetch by int id, and full or paged listing.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPls_OperLog
    {
        bool Exists();
        int Add(TordeNia.ParkLotSystem.Entity.Pls_OperLog model);
        bool Update(TordeNia.ParkLotSystem.Entity.Pls_OperLog model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.Pls_OperLog GetModel(int AutoID);
        IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList();
        IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

