using System.ServiceModel;

namespace tordenia.os.Custom.BRIROTIA
{
    /// <summary>
    /// Only the vehicle query and booking methods are WCF operations; the rest are plain interface
    /// members.
    /// </summary>
    [ServiceContract]
    public interface BRIROTIAService
    {
        /// <summary>
        ///  车辆信息查询
        ///  GetInParkingCarInfoList
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResModel<VehicleInfoResModel> VehicleInfoQuery(ParmModel model);

        /// <summary>
        /// 预约车辆添加
        /// BookingCarAdd
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResModel<BookingAddResModel> BookingAdd(ParmModel model);

        /// <summary>
        /// 预约车辆添加(批量)
        /// BookingCarAddList
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResModel<BookingBatchAddResModel> BookingBatchAdd(ParmModel model);
        /// <summary>
        /// 预约车辆变更
        /// BookingCarChange
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResModel<BookingUpdateResModel> BookingUpdate(ParmModel model);

        /// <summary>
        /// 预约车辆删除
        /// PlatformCarDelete
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        BaseResModel BookingDelete(ParmModel model);

        /// <summary>
        /// 区域信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        BaseResModel AreaInfo(AreaInfoParam param);

        /// <summary>
        /// 车位数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        BaseResModel ParkingSpace(ParkingSpaceParam param);

        /// <summary>
        /// 车辆信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        BaseResModel CarInfo(CarInParam param);

        /// <summary>
        /// 车辆入场
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        BaseResModel CarIn(CarInParam param);

        /// <summary>
        /// 车辆出场
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        BaseResModel CarOut(CarOutParam param);

        /// <summary>
        /// 获取车辆停车放行码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        QLResModel<PersonId> PassPermission(PassPermissionParam param);
    }
}
