/*
 * Declares the data operations for park lot group records: an existence check on group name and
 * area, add, update, delete and fetch by either an int autoID or a string groupNo, plus full and
 * paged listing.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotGroupInfo
    {
        bool Exists(string groupName, string areaNo, int autoID = 0);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo model);
        bool Delete(int autoID);
        bool Delete(string groupNo);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo GetModel(int autoID);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo GetModel(string groupNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetList();
        /// <summary>
        /// recordCount is passed by ref so the paged call can hand a total back alongside the
        /// returned page.
        /// </summary>
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}

