using System.ServiceModel;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Pub;
using tordenia.os.Common;

namespace tordenia.os.CATone.Server
{
    #region 接口

    /// <summary>
    /// 服务端服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TcpProxyDataModel))]
    [ServiceKnownType(typeof(ForwardResultModel))]
    public partial interface ServerService
    {
        /// <summary>
        /// 向停车场发送Tcp请求
        /// </summary>
        /// <param name="proxyData">停车场代理数据</param>
        /// <param name="timeout">等待时间</param>
        /// <returns>是否执行成功</returns>
        [OperationContract]
        ResResult SendTcpRequest(TcpProxyDataModel proxyData, int timeout);


        /// <summary>
        /// 转发下行至下位机
        /// </summary>
        /// <param name="areaId">车场Id</param>
        /// <param name="methodUrl">Tcp方法路径组</param>
        /// <param name="data">请求数据</param>
        /// <param name="timeout">请求等待时间</param>
        /// <returns>是否执行成功</returns>
        [OperationContract]
        ResResult ForwardDown(int areaId, string methodUrl, string data, int timeout = 10000);

        /// <summary>
        /// 启动Websocket服务
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult StartWebSocketService();

        /// <summary>
        /// 关闭Websocket服务
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult CloseWebSocketService();

        /// <summary>
        /// 重启Websocket服务
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult RetartWebSocketService();
    }

    #endregion
}
