/*
 * Data access contract where Exists checks the type string, while Add returns an int and Delete
 * and GetModel use an int AutoID.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_InterfaceElType
    {
        bool Exists(string InterfaceElType);
        int Add(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType model);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType GetModel(int AutoID);
        IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> GetList();
        IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElType> GetList(int PageSize,int PageIndex,string Where, string OrderBy, ref int RecordCount);
    }
}

