/*
 * Declares two data-service contracts. IDataCreateService builds areas, lots, LEDs, lights,
 * controllers, switches, maps and detection devices as collections. IDataService extends it as a
 * partial interface, adding members that read and update live lot status, group car counts,
 * changed controllers, notices and center-server settings.
 */
using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// IDataService inherits this interface, so any implementer of it must supply every create
    /// method here as well.
    /// </summary>
    public interface IDataCreateService
    {
        IEnumerable<Area> CreateAreas();

        /// <summary>
        /// 生成停车场和LED分组的对应关系
        /// </summary>
        /// <returns></returns>
        IEnumerable<ParkLotGroup> CreateParkLotGroups();
        IEnumerable<Category> CreateCategories();
        IEnumerable<Controller> CreateControllers();
        IEnumerable<LedBase> CreateLeds();
        IEnumerable<LedBase> CreateGroupLeds();
        IEnumerable<Map> CreateMaps();
        IEnumerable<ParkLot> CreateParkLots();
        IEnumerable<ParkLot> CreatePlaneParkLots();
        IEnumerable<Switch> CreateSwitches();
        /// <summary>
        /// Each result is a pair of strings, not resolved model objects.
        /// </summary>
        IEnumerable<Tuple<string, string>> GetLotLedRelation();
        IEnumerable<Tuple<string, string>> GetLotLightRelation();
        IEnumerable<ParkingLight> CreateParkingLights();
        IEnumerable<ParkLotDetectionDevEx> CreateParkLotDetectionDev();
		IEnumerable<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> CreateParkLotDetectionDevItem();
    }

    public partial interface IDataService : IDataCreateService
    {
        bool ExistBookingLed { get; set; }

        IEnumerable<Controller> GetChangedController();

        void InitDynamicStatus();

        void SetChangedController(IEnumerable<Controller> cs);

        /// <summary>
        /// Takes whole ParkLot objects, while the matching readers return LotStatus values.
        /// </summary>
        void UpdateDynamicStatus(IEnumerable<ParkLot> pls);

        IEnumerable<LotStatus> GetDynamicLotStatus();
        IEnumerable<LotStatus> GetDynamicPlaneParkingLotStatus();
        /// <summary>
        /// Returns counts keyed by string.
        /// </summary>
        Dictionary<string, int> GetGroupCarNum();

        IEnumerable<LotStatus> GetLastParkOutLotStatus();

        void WriteNotice(int type, string devNo, string msg);

        IEnumerable<LotStatus> GetDynamicLotStatusForParkLotLed();

        string GetCenterServerAddress();

        string GetCenterPrivateKey();

        int GetParkingLightColorOnFullParking();

        int GetParkingLightColorOnUnfullParking();

        int UpdateGroupStatusByParkLot(ParkLot pl);
    }
}
