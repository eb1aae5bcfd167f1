/*
 * Data access contract for category rows. Ids here are long, unlike the int ids of most other
 * interfaces, so Add returns a long and Delete and GetModel take one.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_Category
    {
        bool Exists(string Code,string FullName,long AutoID);
        long Add(TordeNia.ParkLotSystem.Entity.PLS_Category model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_Category model);
        bool Delete(long AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_Category GetModel(long AutoID);
        /// <summary>
        /// A second lookup by the Code and FullName pair, the same pair Exists checks.
        /// </summary>
        TordeNia.ParkLotSystem.Entity.PLS_Category GetModel(string Code,string FullName);
        IList<TordeNia.ParkLotSystem.Entity.PLS_Category> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_Category> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
}

