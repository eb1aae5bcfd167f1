/*
 * Builds ParkLot collections for a parking-lot server from database data, using the stored
 * connection string. Both public methods call one CreateParkLots overload and differ only in the
 * flag they pass: false for the four-dimensional real-scene view, true for the plan view.
 */
using TordeNia.ParkLotSystem.Server.Models;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {
        /// <summary>
        /// The LEFT JOINs keep parking lights that have no probe, node or switch. For those rows
        /// SubAddress becomes -1, while null status, count and flag columns read as 0.
        /// </summary>
        private const string SQL_SELECT =
	        @"
	        SELECT a.AutoID,a.ParkingLightNo,a.ParkingLightName,a.ParkingLightHeight,a.ParkingLightWidth
		          ,a.ParkingLightX,a.ParkingLightY,a.MapNo,a.AreaNo,a.ProbeNo,isnull(a.ControlBySystem,0) as ControlBySystem
		          ,isnull(a.MaxParkLotNum,0) as MaxParkLotNum,isnull(a.LightStatus,0) as LightStatus,isnull(a.LightStatusUpdateTime,cast(0 as datetime)) as LightStatusUpdateTime
		          ,isnull(b.NodePlace,-1) as SubAddress
		          ,b.NodeNo as ControllerNo
		          ,c.NodeName
		          ,d.SwitchName
	          FROM PLS_ParkingLightInfo a
         LEFT JOIN PLS_ProbeInfo b
		        on a.ProbeNo=b.ProbeNo
         LEFT JOIN PLS_NodeInfo c
		        on b.NodeNo=c.NodeNo
         LEFT JOIN PLS_SwitchInfo d
		        on c.SwitchNo=d.SwitchNo";

        /// <summary>
        /// Connection string, set once by the constructor.
        /// </summary>
        string _conn = null;

        public DataCreateService(string conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// 从数据库中读取  
        /// 实现四维实景
        /// </summary>
        public IEnumerable<ParkLot> CreateParkLots()
        {
            // False selects the real-scene build.
            return CreateParkLots(false);
        }

        /// <summary>
        /// 从数据库中读取
        /// 实现平面图 
        /// </summary>
        public IEnumerable<ParkLot> CreatePlaneParkLots()
        {
            // True selects the plan-view build.
            return CreateParkLots(true);
        }
    }
}
