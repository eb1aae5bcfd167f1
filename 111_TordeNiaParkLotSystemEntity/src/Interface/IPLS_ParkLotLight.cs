// Interface of the DAL class PLS_ParkLotLight (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    /// <summary>
    /// Pairs park lot numbers with parking light numbers. The two-argument Exists and Delete take
    /// both numbers, while the single-argument Exists takes only the lot.
    /// </summary>
    public interface IPLS_ParkLotLight
    {
        bool Exists(string parkLotNo, string parkingLightNo);
        bool Exists(string parkLotNo);
        int Add(Entity.PLS_ParkLotLight model);
        bool Update(Entity.PLS_ParkLotLight model);
        /// <summary>
        /// This overload updates by the two numbers instead of a whole model.
        /// </summary>
        bool Update(string parkLotNo, string parkLightNo);
        bool Delete(int autoID);
        bool Delete(string parkingLightNo, string parkLotNo);
        Entity.PLS_ParkLotLight GetModel(int autoID);
        IList<Entity.PLS_ParkLotLight> GetList();
        IList<Entity.PLS_ParkLotLight> GetListByMapNo(string MapNo);
        IList<Entity.PLS_ParkLotLight> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
