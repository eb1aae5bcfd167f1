using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ServiceModel;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 服务管理服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TcpProxyDataModel))]
    [ServiceKnownType(typeof(ForwardResultModel))]
    public interface ServerService
    {
        /// <summary>
        /// 发送命令到服务
        /// </summary>
        /// <param name="proxyData">转发数据</param>
        /// <param name="timeout">超时时间</param>
        [OperationContract]
        ResResult SendTcpRequest(TcpProxyDataModel proxyData, int timeout);
        /// <summary>
        /// This overload has no OperationContract, so it is not part of the WCF service contract
        /// and cannot be called remotely. The default timeout 10 * 1000 equals the 10000 used by
        /// ForwardDown, which reads as 10 seconds if the value is in milliseconds.
        /// </summary>
        string SendTcpRequest(int parkId, string requestUrl, string reqData, int timeout = 10 * 1000);
        /// <summary>
        /// Also outside the WCF contract because it has no OperationContract. The request body is a
        /// JObject, not a string, and it uses the same 10 * 1000 default timeout as the string
        /// overload above.
        /// </summary>
        ResJsonPacket SendHttpRequest(int id, string key, int parkId, string requestUrl, JObject reqData, int timeout = 10 * 1000);

        /// <summary>
        /// 转发数据包信息到区域
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="methodUrl">接收服务路径</param>
        /// <param name="data">转发数据</param>
        /// <param name="timeout">超时时间</param>
        [OperationContract]
        ResResult ForwardDown(int areaId, string methodUrl, string data, int timeout = 10000);


        /// <summary>
        /// 启动WebSocket服务
        /// </summary>
        [OperationContract]
        ResResult StartWebSocketService();

        /// <summary>
        /// 关闭WebSocket服务
        /// </summary>
        [OperationContract]
        ResResult CloseWebSocketService();

        /// <summary>
        /// 重启WebSocket服务
        /// </summary>
        [OperationContract]
        ResResult RetartWebSocketService();
    }
}
