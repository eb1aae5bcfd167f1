/*
 * Declares the data operations for park lot white list entries. They cover an existence check on
 * id and lot, add, update and delete, download status updates by id, by status or by device, fetch
 * by id, lot number or lot name, and three listing forms.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotWhiteList
    {
        bool Exists(int autoId, string parkLotNo);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model);
        bool Delete(int autoID);
        bool UpdateDownloadStatus(int autoID, int downloadStatus);
        bool UpdateDownloadStatusByStatus(int status, int downloadStatus);
        bool UpdateDownloadStatusByDev(string devNo, int status, int downloadStatus);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModel(int autoID);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModel(string parkLotNo);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModelByParkLotName(string parkLotName);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList();
        /// <summary>
        /// This paged overload filters from a model instead of a where string, and still hands the
        /// total back through recordCount.
        /// </summary>
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(int pageSize, int pageIndex, TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model, ref int recordCount);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}

