using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 连接
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// IP
        /// </summary>
        string ServerIP { get; }

        /// <summary>
        /// 端口
        /// </summary>
        int ServerPort { get; }

        /// <summary>
        /// 密码
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// 远端IP+端口
        /// </summary>
        string RemoteAddress { get; }

        /// <summary>
        /// 连接ID
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// 重发时间间隔（默认0毫秒）
        /// </summary>
        int RetrySendInterval { get; set; }

        /// <summary>
        /// 数据包超时时间（默认0毫秒）
        /// </summary>
        int PackageTimeout { get; set; }

        /// <summary>
        /// 响应超时后重新建立连接的时间间隔（默认30000毫秒）
        /// </summary>
        int ReconnectIntervalOnTimeout { get; set; }

        /// <summary>
        /// 需要健康检查
        /// </summary>
        bool NeedHealthCheck { get; set; }

        /// <summary>
        /// 连接状态
        /// </summary>
        int Status { get; set; }

        /// <summary>
        /// 接收数据对象
        /// </summary>
        IPackageStreamReader Reader { get; }

        /// <summary>
        /// 收到数据事件
        /// </summary>
        event EventHandler<ConnectionReceivedEventArgs> Received;

        /// <summary>
        /// 发送数据事件
        /// </summary>
        event EventHandler<ConnectionSendedEventArgs> Sended;

        /// <summary>
        /// 响应超时事件
        /// </summary>
        event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

        /// <summary>
        /// 健康
        /// </summary>
        event EventHandler<HealthCheckEventArgs> HealthCheck;

        /// <summary>
        /// 异步打开连接
        /// </summary>
        /// <returns></returns>
        bool Open();

        /// <summary>
        /// 同步打开（连接服务器）
        /// </summary>
        /// <returns></returns>
        bool OpenSync();

        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="packages">发送的数据</param>
        void Send(IEnumerable<Package> packages);

        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="packages">发送的数据</param>
        /// <param name="maxCountOnEverySend">每次发送最大数据包个数</param>
        void Send(IEnumerable<Package> packages, int maxCountOnEverySend);

        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="packages">发送的数据</param>
        void Send(IEnumerable<Package> packages, int maxCountOnEverySend, int timeout);

        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="package">发送的数据</param>
        void Send(Package package);


        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="package">发送的数据</param>
        void Send(Package package, int timeout);


        /// <summary>
        /// 发送数据，带回复
        /// </summary>
        /// <param name="package">发送的数据</param>
        /// <param name="timeout">响应超时时间（默认0毫秒）</param>
        /// <returns></returns>
        Package SendReply(Package package, int timeout = 5000);

        /// <summary>
        /// 发送数据，带回复
        /// </summary>
        /// <param name="packages">发送的数据</param>
        /// <param name="timeout">响应超时时间（默认0毫秒）</param>
        /// <returns></returns>
        IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages, int timeout = 5000);

        /// <summary>
        /// 根据返回包，获取发送的请求
        /// </summary>
        /// <param name="resPackage"></param>
        /// <returns></returns>
        Package TakeRequest(Package resPackage);

        /// <summary>
        /// 移除请求
        /// </summary>
        /// <param name="key"></param>
        void RemoveRequest(string key);

        /// <summary>
        /// 移除响应
        /// </summary>
        /// <param name="key"></param>
        void RemoveResponse(string key);

        /// <summary>
        /// 关闭连接
        /// </summary>
        void Close();
    }
}
