// Interface of the DAL class PLS_ParkLotInfo (016), with the members the BLL (002) calls.
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    /// <summary>
    /// Single lots can be fetched by number, by name, by probe number or as the last one on a map.
    /// Lists can be filtered by map, area, group, node, LED, parking light, probe or a key string.
    /// </summary>
    public interface IPLS_ParkLotInfo
    {
        /// <summary>
        /// The optional AutoID defaults to 0, so a call may pass the map number and lot name alone.
        /// </summary>
        bool Exists(string MapNo, string ParkLotName, int AutoID = 0);
        int Add(Entity.PLS_ParkLotInfo model);
        bool Update(Entity.PLS_ParkLotInfo model);
        bool Delete(string ParkLotNo);
        Entity.PLS_ParkLotInfo GetModel(string ParkLotNo);
        Entity.PLS_ParkLotInfo GetModelByName(string parkLotName);
        Entity.PLS_ParkLotInfo GetLastModel(string MapNo);
        Entity.PLS_ParkLotInfo GetModelByProbeNo(string ProbeNo);
        IList<Entity.PLS_ParkLotInfo> GetList();
        IList<Entity.PLS_ParkLotInfo> GetListByMapNo(string MapNo);
        IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndAreaNo(string MapNo, string AreaNo);
        IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndAreaNoAndGroupNo(string mapno, string areano, string groupno);
        IList<Entity.PLS_ParkLotInfo> GetListByAreaNo(string AreaNo);
        IList<Entity.PLS_ParkLotInfo> GetListByLedNo(string LedNo);
        IList<Entity.PLS_ParkLotInfo> GetListByParingLightNo(string parkingLightNo);
        IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndNodeNo(string MapNo, string NodeNo);
        IList<Entity.PLS_ParkLotInfo> GetListByMapNoForVideo(string MapNo);
        IList<Entity.PLS_ParkLotInfo> GetListNoUsedByNodeNo(string NodeNo);
        IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndProbeNo(string MapNo, string ProbeNo);
        IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndKey(string MapNo, string Key);
        IList<Entity.PLS_ParkLotInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// These two return only lot names as strings. The second is paged with the same where,
        /// order and ref count arguments as the paged GetList.
        /// </summary>
        IList<string> GetParkLotNameList();
        IList<string> GetParkLotNameList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
