// Interface of the DAL class PLS_ParkLotX (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    /// <summary>
    /// AddAndProbe takes a lot model and a probe model in one call. Update takes an optional probe
    /// number that defaults to an empty string.
    /// </summary>
    public interface IPLS_ParkLotX
    {
        int Add(Entity.PLS_ParkLotX model);
        int AddAndProbe(Entity.PLS_ParkLotX model, Entity.PLS_ProbeInfo modelProbe);
        bool Update(Entity.PLS_ParkLotX model, string ProbeNo = "");
        bool UpdateAreaNo(IList<Entity.PLS_ParkLotX> list);
        bool Delete(int AutoID);
        Entity.PLS_ParkLotX GetModel(string ParkLotNo);
        IList<Entity.PLS_ParkLotX> GetList();
        /// <summary>
        /// Unlike the other listings, this one returns node entities, not lot records.
        /// </summary>
        IList<Entity.PLS_NodeInfo> GetUsedNodeNO();
        IList<Entity.PLS_ParkLotX> GetListByAreaNo(string AreaNo);
        IList<Entity.PLS_ParkLotX> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
