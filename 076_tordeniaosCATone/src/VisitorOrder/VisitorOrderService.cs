using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;

using tordenia.os.Util;
using tordenia.os.Common;

using tordenia.os.WSProxy;
using tordenia.os.WSModel;
using System.Web.Script.Serialization;

namespace tordenia.os.CATone.VisitorOrder
{
    /// <summary>
    /// Visitor booking contract. VisitorOrderModel is registered so that it can travel inside
    /// ResResult.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(VisitorOrderModel))]
    public interface VisitorOrderService
    {
        /// <summary>
        /// 获取预约单
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetVisitorOrder(long autoID);

        /// <summary>
        /// Unpaged list for one cUserID; use GetVisitorOrderListByConditions for filters or paging.
        /// </summary>
        [OperationContract]
        ResResult GetVisitorOrderList(int cUserID);
        
        /// <summary>
        /// 获取预约信息列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetVisitorOrderListByConditions(VisitorOrderModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// Remote entry point for adding a booking. The overload below with fromPark has no
        /// OperationContract, so only in-process code can call it.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 发送访客预约信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ResResult AddVisitorOrderModel(VisitorOrderModel model);
        /// <summary>
        /// 发送访客预约信息--内部接口
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fromPark">是否来自小区，true:是,false:否</param>
        /// <returns></returns>
        ResResult AddVisitorOrderModel(VisitorOrderModel model, bool fromPark);
        /// <summary>
        /// 业主确认访客预约单
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="autoID"></param>
        /// <param name="orderStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ConfirmVisitorOrder(int msgId, long autoID, int orderStatus);
        /// <summary>
        /// Updates the status of a booking found by order number; the DAO notes this as the
        /// rejection path.
        /// </summary>
        [OperationContract]
        ResResult UpdataVisitorOrderByOrderNo(string orderNo, int orderStatus);
    }
}
