using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// WCF contract for intercom calls between parking devices and operators. Every operation
    /// returns a ResResult envelope rather than a raw value. The ServiceKnownType list names the
    /// model types the serializer must accept, so a new model type passed through this contract has
    /// to be added here.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(IntercomRecordModel))]
    [ServiceKnownType(typeof(IntercomRequestModel))]
    [ServiceKnownType(typeof(IntercomSubscribeModel))]
    public interface IntercomRecordService
    {
        #region 对讲记录操作接口

        /// <summary>
        /// 获取对讲记录
        /// </summary>
        /// <param name="recordId">记录编号</param>
        /// <returns>对讲记录</returns>
        [OperationContract]
        ResResult GetIntercomRecord(long recordId);

        /// <summary>
        /// 获取对讲记录列表
        /// </summary>
        /// <param name="model">条件实体模型</param>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns>包含满足条件的所有对讲记录</returns>
        [OperationContract]
        ResResult GetIntercomRecordList(IntercomRecordModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加对讲记录
        /// </summary>
        /// <param name="model">对讲记录实体</param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddIntercomRecord(IntercomRecordModel model);

        /// <summary>
        /// 更新对讲记录状态
        /// </summary>
        /// <param name="recordId">对讲记录编号</param>
        /// <param name="status">对讲记录状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        [OperationContract]
        ResResult UpdateIntercomRecordStatus(long recordId, int status);

        /// <summary>
        /// 更新对讲记录房间号
        /// </summary>
        /// <param name="recordId">对讲记录编号</param>
        /// <param name="roomId">房间号</param>
        [OperationContract]
        ResResult UpdateIntercomRecordRoomID(long recordId, string roomId);

        /// <summary>
        /// 更新对讲记录响应人信息
        /// </summary>
        /// <param name="recordId">对讲记录编号</param>
        /// <param name="roomId">房间号</param>
        /// <param name="status">对讲记录状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        /// <param name="responseUserID">应答人编号</param>
        [OperationContract]
        ResResult UpdateIntercomRecordResponseUserID(long recordId, string roomId, int status, int responseUserID);

        #endregion

        #region 对讲请求操作接口

        /// <summary>
        /// 获取对讲请求
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <returns>对讲请求</returns>
        [OperationContract]
        ResResult GetIntercomRequest(long requestId);

        /// <summary>
        /// 获取对讲请求列表
        /// </summary>
        /// <param name="model">条件实体模型</param>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns>包含满足条件的所有对讲请求</returns>
        [OperationContract]
        ResResult GetIntercomRequestList(IntercomRequestModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加对讲请求
        /// </summary>
        /// <param name="model">对讲请求实体</param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddIntercomRequest(IntercomRequestModel model);

        /// <summary>
        /// 更新对讲请求状态
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="status">对讲请求状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        [OperationContract]
        ResResult UpdateIntercomRequestStatus(long requestId, int status);

        /// <summary>
        /// 更新对讲请求房间号
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="roomId">房间号</param>
        [OperationContract]
        ResResult UpdateIntercomRequestRoomID(long requestId, string roomId);

        /// <summary>
        /// 更新对讲请求响应人信息
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="roomId">房间号</param>
        /// <param name="status">对讲请求状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        /// <param name="responseUserID">应答人编号</param>
        [OperationContract]
        ResResult UpdateIntercomRequestResponseUserID(long requestId, string roomId, int status, int responseUserID);

        #endregion

        #region 通用对讲接口

        /// <summary>
        /// 设备呼叫（业务系统呼叫面板/手柄）
        /// </summary>
        /// <param name="areaId">车场编号</param>
        /// <param name="caller">呼叫者用户编号</param>
        /// <param name="deviceNo">设备编号</param>
        /// <returns></returns>
        [OperationContract]
        ResResult CallDevice(int areaId, int caller, string deviceNo);

        /// <summary>
        /// 设备呼叫请求（设备向业务系统请求）
        /// </summary>
        /// <param name="recordId">记录编号</param>
        /// <param name="roomId">房间号</param>
        /// <returns></returns>
        [OperationContract]
        ResResult RequestIntercom(long recordId, string roomId);

        /// <summary>
        /// 更新对讲记录（挂机）
        /// </summary>
        /// <param name="recordId">对讲记录编号</param>
        /// <param name="status">对讲记录状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        [OperationContract]
        ResResult UpdateIntercomRecord(long recordId, int status);

        /// <summary>
        /// 应答对讲请求
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="userId">应答人用户编号</param>
        [OperationContract]
        ResResult ConnectIntercomRequest(long requestId, int userId);

        /// <summary>
        /// 挂断当前正在进行的通话。
        /// 如果用户拒绝对讲请求、接受主动联话请求、发起主动联系请求后拒绝响应都需要要调用这个接口
        /// </summary>
        /// <param name="recordId">对讲记录编号</param>
        [OperationContract]
        ResResult StopIntercom(long recordId);
        /// <summary>
        /// This overload has no OperationContract attribute, so WCF does not expose it to remote
        /// clients. It can only be called in process on the implementing class. Remote callers
        /// always reach the single-argument StopIntercom, which carries no remark.
        /// </summary>
        ResResult StopIntercom(long recordId,string remark);

        /// <summary>
        /// 挂断当前正在呼叫的请求（如果是来电，则表示拒绝来电，如果是发起呼叫，则表示被叫响应超时不再等待响应）
        /// </summary>
        /// <param name="userId">退出人用户编号(如果是发起人退出，则传入发起人用户编号，如果是响应人退出，则传入响应人用户编号)</param>
        /// <param name="requestId">对讲请求编号</param>
        [OperationContract]
        ResResult IgnoreIntercomRequest(int userId,long requestId);

        /// <summary>
        /// 退出所有对讲请求，包括主动发起的对讲（通常是发起人退出时使用）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AllIgnoreIntercomRequest(IntercomRequestModel request);

        /// <summary>
        /// 在定阅成功后消费对讲定阅消息
        /// </summary>
        /// <param name="consumeInfo">消费信息，包括：消费者编号、消费者操作员、消费时间、对讲请求编号</param>
        /// <returns></returns>
        [OperationContract]
        ResResult ConsumeIntercomSubscribeRecords(IntercomConsumeModel consumeInfo);

        /// <summary>
        /// 获取订阅的对讲请求列表
        /// </summary>
        /// <param name="model">条件实体模型</param>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns>包含满足条件的所有对讲请求</returns>
        [OperationContract]
        ResResult GetIntercomSubscribeRecordList(IntercomSubscribeModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取某个运营人员的 在提交订阅请求时始终为空的对讲订阅记录列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetIntercomSubscribeRecordListByUser(int userId);
        #endregion
    }
}
