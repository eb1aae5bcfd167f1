using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// Contract of the parking data layer: cached static objects, live space and controller states,
    /// group plate binding, notices and central system settings.
    /// </summary>
    public interface IDataService: IDataCreateService
    {
        IEnumerable<Controller> GetChangedController();
        IEnumerable<LotStatus> GetDynamicLotStatus();
        void UpdateDynamicStatus(IEnumerable<ParkLot> pls);
        void SetChangedController(IEnumerable<Controller> cs);
        /// <summary>
        /// 初始化车位状态
        /// </summary>
        void InitDynamicStatus();
        IEnumerable<Tuple<String, String>> GetLotLedRelation();
        /// <summary>
        /// 获取车位与灯关系
        /// </summary>
        IEnumerable<Tuple<String, String>> GetLotLightRelation();
        /// <summary>
        /// 获取车位比较多的状态
        /// </summary>
        IEnumerable<LotStatus> GetDynamicLotStatusForParkLotLed();

        /// <summary>
        /// Keys are group numbers and values count the plates currently held in each group, so a
        /// group with no rows is absent rather than zero.
        /// </summary>
        Dictionary<string, int> GetGroupCarNum();

        IEnumerable<ParkLotDetectionDevEx> CreateParkLotDetectionDev();

        IEnumerable<PLS_ParkLotDetectionDevItem> CreateParkLotDetectionDevItem();

        /// <summary>
        /// 获取分组车的数量
        /// </summary>
        Dictionary<string, int> GetGroupCarCount();

        /// <summary>
        /// 获取上一次的出的车位
        /// </summary>
        IEnumerable<LotStatus> GetLastParkOutLotStatus();

        /// <summary>
        /// The type and device number are stored as given; the message is stored as text beside the
        /// local time of the call.
        /// </summary>
        void WriteNotice(int type, string devNo, string msg);
        string GetCenterServerAddress();
        string GetCenterPrivateKey();

        /// <summary>
        /// 获取车满满位时车位诱导灯的亮灯模式:1.闪;2.绿色灯常亮
        /// </summary>
        int GetParkingLightColorOnFullParking();

        /// <summary>
        /// 获取车位诱导在非满位时的灯的亮灯模式:1.闪;2.绿色灯常亮
        /// </summary>
        int GetParkingLightColorOnUnfullParking();
        /// <summary>
        /// 获取平面车位状态
        /// </summary>
        /// <returns></returns>
        IEnumerable<LotStatus> GetDynamicPlaneParkingLotStatus();
        /// <summary>
        /// 进行分组绑定时更新车位信息。
        ///     返回：0--不需要更新
        ///          1--绑定成功
        ///          2--解除绑定成功
        ///          3--分组绑定发生异常
        /// </summary>
        /// <param name="pl"></param>
        /// <returns></returns>
        int UpdateGroupStatusByParkLot(ParkLot pl);
    }
}
