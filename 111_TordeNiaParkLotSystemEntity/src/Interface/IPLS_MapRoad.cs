// Interface of the DAL class PLS_MapRoad (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_MapRoad
    {
        bool Exists(string MapNo);
        void Add(Entity.PLS_MapRoad model);
        bool Update(Entity.PLS_MapRoad model);
        bool Delete(string MapNo);
        Entity.PLS_MapRoad GetModel(string MapNo);
        IList<Entity.PLS_MapRoad> GetList();
        IList<Entity.PLS_MapRoad> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
