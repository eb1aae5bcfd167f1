using tordenia.os.Pub.MonDeviceStatus;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// IControllerService 的摘要说明
    /// </summary>
    [ServiceContract]
    public interface ControllerService {
        #region 门磁状态
        /// <summary>
        /// 根据序号获取门磁状态对象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        [OperationContract]
        MagnetStatusModel GetMagnetStatus(int seqNo);
        /// <summary>
        /// 根据门磁编号获取最后一条门磁状态对象
        /// </summary>
        /// <param name="magnetNo"></param>
        /// <returns></returns>
        [OperationContract]
        MagnetStatusModel GetLastMagnetStatusByMagnetNo(string magnetNo);
        /// <summary>
        /// 根据查询条件获取最后一条门磁信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<MagnetStatusModel> GetLastMagnetStatusList(MagnetStatusConditionModel condition);
        /// <summary>
        /// 根据门磁编号获取门磁状态列表
        /// </summary>
        /// <param name="magnetNo"></param>
        /// <returns></returns>
        [OperationContract]
        List<MagnetStatusModel> GetMagnetStatusListByMagnetNo(string magnetNo);
        /// <summary>
        /// 根据查询条件获取门磁状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<MagnetStatusModel> GetMagnetStatusList(MagnetStatusConditionModel condition);
        #endregion

        #region PUB接口
        /// <summary>
        /// 获取控制器状态
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        [OperationContract]
        MonDeviceStatusModel GetControllerStatusByID(long seqNo);

        /// <summary>
        /// 获取控制器最新状态
        /// </summary>
        /// <param name="devNo"></param>
        /// <returns></returns>
        [OperationContract]
        MonDeviceStatusModel GetCurrentControllerStatusByDevNo(string devNo);



        /// <summary>
        /// 获取控制器状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<MonDeviceStatusModel> GetCurrentControllerStatusList(MonDeviceStatusConditionModel condition);

        /// <summary>
        /// 获取控制器状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<MonDeviceStatusModel> GetHistoryControllerStatusList(MonDeviceStatusConditionModel condition);

        #endregion

        /// <summary>
        /// 获取控制器列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<ControllerModel> GetControllerList();
    }
}
