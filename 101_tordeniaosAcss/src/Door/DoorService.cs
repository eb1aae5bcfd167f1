using System.ServiceModel;
using System.ServiceModel.Web;
namespace tordenia.os.Acss.Door
{
    /// <summary>
    /// ICtrlService 的摘要说明
    /// </summary>
    [ServiceContract]
    public interface DoorService
    {
        #region 门
        /// <summary>
        /// 获取门禁控制参数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        System. Collections.Generic.List<DoorModel> GetDoorList();

        /// <summary>
        /// 获取包含other表的门禁控制参数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        System.Collections.Generic.List<DoorModel> GetDoorListWithOtherID();

        /// <summary>
        /// 根据范围获取设备
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        System.Collections.Generic.List<DoorModel> GetDevicesByRangeWithOtherID(string range);

        /// <summary>
        /// 根据序号获取门对象
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        [OperationContract]
        DoorModel GetDoorSetByID(int autoId);

        /// <summary>
        /// 根据控制器编号和门号获取门对象
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="doorNo"></param>
        /// <returns></returns>
        [OperationContract]
        DoorModel GetDoorSet(string controllerNo,int doorNo);

        /// <summary>
        /// Room-to-video-controller lookup, exposed over WCF.
        /// </summary>
        [OperationContract]
        string[] GetVideoCtrlNosByRoomID(int roomId);
        #endregion
    }
}
