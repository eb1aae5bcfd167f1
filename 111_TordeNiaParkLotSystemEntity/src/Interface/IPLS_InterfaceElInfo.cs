/*
 * Data access contract for rows keyed by the InterfaceElNo string. The paged list writes a count
 * back through ref RecordCount.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_InterfaceElInfo
    {
        bool Exists(string InterfaceElNo);
        /// <summary>
        /// Add returns void, so unlike most Add methods here it gives the caller no id or flag. A
        /// failure can only surface as an exception.
        /// </summary>
        void Add(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo model);
        bool Delete(string InterfaceElNo);
        TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo GetModel(string InterfaceElNo);
        IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

