/*
 * Declares the data operations for parking lights. They cover a name check within a map with an
 * optional AutoID defaulting to 0, add, update and delete, status updates, single fetches by light
 * number, probe, park lot or as the last light on a map, and lists by area, map, node, probe, key
 * or page.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkingLightInfo
    {
        bool Exists(string mapNo, string parkingLightName, int AutoID = 0);
        int Add(Entity.PLS_ParkingLightInfo model);
        bool Update(Entity.PLS_ParkingLightInfo model);
        /// <summary>
        /// The two UpdateLightStatus overloads pick the light by int id or by light number. Both
        /// take the status and the update time from the caller.
        /// </summary>
        bool UpdateLightStatus(int autoID, int status, DateTime updateTime);
        bool UpdateLightStatus(string parkingLightNo, int status, DateTime updateTime);
        bool Delete(string parkingLightNo);
        Entity.PLS_ParkingLightInfo GetModel(string parkingLightNo);
        Entity.PLS_ParkingLightInfo GetLastModel(string mapNo);
        Entity.PLS_ParkingLightInfo GetModelByProbeNo(string probeNo);
        Entity.PLS_ParkingLightInfo GetModelByParkLotNo(string parkLotNo);
        IList<Entity.PLS_ParkingLightInfo> GetList();
        IList<Entity.PLS_ParkingLightInfo> GetListByAreaNo(string areaNo);
        IList<Entity.PLS_ParkingLightInfo> GetListByMapNo(string mapNo);
        IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndAreaNo(string mapNo,string areaNo);
        IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndNodeNo(string mapNo, string nodeNo);
        IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndProbeNo(string mapNo, string probeNo);
        IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndKey(string mapNo, string key);
        IList<Entity.PLS_ParkingLightInfo> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}

