/*
 * Data access contract for detection devices keyed by the DevNo string. It has name and IP
 * existence checks, a MAC registration call, and lookups scoped to a map. Paged lists take Where
 * and OrderBy text and write a count back through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotDetectionDev
    {
        /// <summary>
        /// Both checks pair the value with a DevNo.
        /// </summary>
        bool ExistsFullName(string FullName, string DevNo);
        bool ExistsIP(string IP, string DevNo);
        bool Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model);
        bool Delete(string DevNo);
        /// <summary>
        /// Takes an IP and a MAC string and returns bool.
        /// </summary>
        bool AddMac(string ip, string mac);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetModel(string DevNo);
        /// <summary>
        /// The last, max and next lookups all take a MapNo; the next lookup also takes an IP.
        /// </summary>
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetLastModelByMapNo(string MapNo);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetMaxModelByMapNo(string MapNo);
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetNextModelByMapNo(string MapNo,string ip);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount);
        /// <summary>
        /// Same paging shape as GetList, under a separate method.
        /// </summary>
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetListForParkLotName(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

