using System.Collections.Generic;

namespace tordenia.os.Custom.MIVOTIA
{
    /// <summary>
    /// Each Get returns a category of cars still to be uploaded, and its matching Update marks one
    /// car by cardId once sent.
    /// </summary>
    public interface ICarService
    {
        /// <summary>
        /// 获取在场车辆
        /// </summary>
        /// <returns>List<CarInfo></returns>
        List<CarInfo> GetInParkCar();
        /// <summary>
        /// 更新上传在场车辆状态
        /// </summary>
        /// <param name="cardId"></param>
        void UpdateInParkCar(string cardId);
        /// <summary>
        /// 获取已出车辆
        /// </summary>
        /// <returns>List<CarInfo></returns>
        List<CarInfo> GetOutParkCar();
        /// <summary>
        /// 更新已出车辆
        /// </summary>
        /// <param name="cardId"></param>
        void UpdateOutParkCar(string cardId);
        /// <summary>
        /// 获取已出无入场车辆
        /// </summary>
        /// <returns>List<CarInfo></returns>
        List<CarInfo> GetOutNoInParkCar();
        /// <summary>
        /// 更新已入已出车辆(筛选后上传数据中200、400返回号根据入场状态进行出入场结算)
        /// </summary>
        /// <param name="cardId"></param>
        void UpdateOutNoInParkCar(string cardId);
        /// <summary>
        /// 获取已出已入车辆
        /// </summary>
        /// <returns></returns>
        List<CarInfo> GetOutNoInAndOutParkCar();
        /// <summary>
        /// 更新已出有入车辆（根据返回编号修改结算状态）
        /// </summary>
        /// <param name="cardId"></param>
        void UpdateOutNoInAndOutParkCar(string cardId);
        /// <summary>
        /// 获取已出无出场车辆（在场离散数据）
        /// </summary>
        /// <returns></returns>
        List<CarInfo> GetOutNoOutParkCar();
        /// <summary>
        /// 更新已出无出车辆
        /// </summary>
        /// <param name="cardId"></param>
        void UpdateOutNoOutParkCar(string cardId);
        /// <summary>
        /// 是否存在需要连网入场操作的在场车辆
        /// </summary>
        /// <returns></returns>
        int IsNotSendInParkCar();
        /// <summary>
        /// 是否存在需要连网出入场操作的已出车辆
        /// </summary>
        /// <returns></returns>
        int IsNotSendInAndOutParkCar();
    }
}
