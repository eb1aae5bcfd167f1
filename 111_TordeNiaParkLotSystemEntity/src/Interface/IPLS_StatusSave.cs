// Interface of the DAL class PLS_StatusSave (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_StatusSave
    {
        int Add(Entity.PLS_StatusSave model);
        bool Update(Entity.PLS_StatusSave model);
        bool Delete(int AutoID);
        Entity.PLS_StatusSave GetModel(int AutoID);
        IList<Entity.PLS_StatusSave> GetList();
        IList<Entity.PLS_StatusSave> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
