using System.ServiceModel;
using System.ServiceModel.Web;
namespace tordenia.os.Acss.DoorStatus
{
    /// <summary>
    /// ICtrlService 的摘要说明
    /// </summary>
    [ServiceContract]
    public interface DoorStatusService
    {
        #region 门
        /// <summary>
        /// 获取所有方式的门
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        System.Collections.Generic.List<DoorStatusModel> GetDoorStatusList();
        /// <summary>
        /// 获取所有方式的门
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        System.Collections.Generic.List<DoorStatusModel> GetDoorStatusListWithOtherID();
        /// <summary>
        /// 根据控制器编号和门号获取门状态对象
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="doorNo"></param>
        /// <returns></returns>
        [OperationContract]
        DoorStatusModel GetDoorStatus(string controllerNo, int doorNo);
        #endregion
    }
}
