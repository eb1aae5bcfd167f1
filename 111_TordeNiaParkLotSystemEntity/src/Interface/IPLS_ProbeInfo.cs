// Interface of the DAL class PLS_ProbeInfo (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    /// <summary>
    /// Probes can be reached by int id, by probe number, or by node number together with an int
    /// node place. They can be listed whole, by node number, by map or by page.
    /// </summary>
    public interface IPLS_ProbeInfo
    {
        /// <summary>
        /// Exists and the string Delete work on the probe number alone.
        /// </summary>
        bool Exists(string ProbeNo);
        int Add(Entity.PLS_ProbeInfo model);
        bool Update(Entity.PLS_ProbeInfo model);
        bool Delete(int AutoID);
        bool Delete(string ProbeNo);
        Entity.PLS_ProbeInfo GetModel(int AutoID);
        Entity.PLS_ProbeInfo GetModel(string ProbeNo);
        Entity.PLS_ProbeInfo GetModel(string NodeNo, int NodePlace);
        IList<Entity.PLS_ProbeInfo> GetList();
        IList<Entity.PLS_ProbeInfo> GetListByParkLotX(string NodeNo);
        IList<Entity.PLS_ProbeInfo> GetListByMapNo(string MapNo);
        IList<Entity.PLS_ProbeInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
