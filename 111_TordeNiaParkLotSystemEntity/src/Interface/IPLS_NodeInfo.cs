// Interface of the DAL class PLS_NodeInfo (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    /// <summary>
    /// Exists is split into a name check and an IP check, each with AutoID defaulting to 0.
    /// </summary>
    public interface IPLS_NodeInfo
    {
        bool ExistsNodeName(string NodeName, int AutoID = 0);
        /// <summary>
        /// The IP check also takes a SwitchNo.
        /// </summary>
        bool ExistsNodeIP(string NodeIP, string SwitchNo, int AutoID = 0);
        int Add(Entity.PLS_NodeInfo model);
        bool Update(Entity.PLS_NodeInfo model);
        bool Delete(int AutoID);
        bool Delete(string NodeNo);
        Entity.PLS_NodeInfo GetModel(int AutoID);
        /// <summary>
        /// The one-string overload takes a key; the two-string form takes SwitchNo and NodeName.
        /// </summary>
        Entity.PLS_NodeInfo GetModel(string SearhKey);
        Entity.PLS_NodeInfo GetModel(string SwitchNo, string NodeName);
        IList<Entity.PLS_NodeInfo> GetList();
        IList<Entity.PLS_NodeInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Same paging shape as GetList, but returns VW_NodeInfo rows.
        /// </summary>
        IList<VW_NodeInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
