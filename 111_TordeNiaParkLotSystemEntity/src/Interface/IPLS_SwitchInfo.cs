/*
 * Declares the data operations for switch records: name and IP existence checks that each take an
 * optional AutoID defaulting to 0, add, update, delete and fetch by id, a fetch by node number,
 * and full or paged listing.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_SwitchInfo
    {
        bool ExistsSwitchName(string SwitchName,int AutoID=0);
        bool ExistsSwitchIP(string SwitchIP,int AutoID=0);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo GetModel(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo GetModelByNodeNo(string NodeNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}

