// Interface of the DAL class PLS_AreaInfo (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    /// <summary>
    /// The paged GetList here has the same shape as in the other interfaces of this namespace.
    /// </summary>
    public interface IPLS_AreaInfo
    {
        /// <summary>
        /// Callers that omit AutoID pass 0.
        /// </summary>
        bool Exists(string AreaName, string MapNo, int AutoID = 0);
        int Add(Entity.PLS_AreaInfo model);
        bool Update(Entity.PLS_AreaInfo model);
        bool Delete(int AutoID);
        bool Delete(string AreaNo);
        Entity.PLS_AreaInfo GetModel(int AutoID);
        Entity.PLS_AreaInfo GetModel(string AreaNo);
        Entity.PLS_AreaInfo GetModelByLedNo(string LedNo);
        IList<Entity.PLS_AreaInfo> GetList();
        /// <summary>
        /// Where and OrderBy are passed as text. RecordCount is a ref parameter, so the call can
        /// write a count back and the caller must pass an assigned variable.
        /// </summary>
        IList<Entity.PLS_AreaInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Returns PLS_AreaTotalRemainSpace rows, not area entities.
        /// </summary>
        IList<PLS_AreaTotalRemainSpace> GetListTotalRemainSpace();
    }
}
