using TordeNia.CardSystem.Server.Communicate.Mqtt;
using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 通讯器
    /// </summary>
    public interface IServerCommunicate
    {
        #region 通讯器连接状态切换
        /// <summary>
        /// 连接中事件
        /// </summary>
        event EventHandler<CommunicatorConnectingEventArgs> Connecting;

        /// <summary>
        /// 健康
        /// </summary>
        event EventHandler<HealthCheckEventArgs> HealthCheck;


        /// <summary>
        /// 发送
        /// </summary>
        event EventHandler<PackageSendedEventArgs> Sended;

        /// <summary>
        /// 收到
        /// </summary>
        event EventHandler<PackageReceivedEventArgs> Received;

        /// <summary>
        /// 响应中
        /// </summary>
        event EventHandler<PackageResponsingEventArgs> Responsing;

        /// <summary>
        /// 响应
        /// </summary>
        event EventHandler<PackageResponsedEventArgs> Responsed;


        /// <summary>
        /// This event is raised when a response times out. Unlike the other events above it carries
        /// connection-level arguments, so handlers get the connection's details and not a package.
        /// </summary>
        event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;
        #endregion

        /// <summary>
        /// 需要健康监测（自动检测连接状态，心跳监测）
        /// </summary>
        bool NeedHealthCheck { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        CommunicatorStatus Status { get; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        int ServerPort { get; set;}

        /// <summary>
        /// 健康监测超时时间（大于0用，否则用监听者的HealthCheckTimeout）
        /// </summary>
        int HealthCheckTimeout { get; set;}

        /// <summary>
        /// 同步发送时，等待时长
        /// </summary>
        int Timeout { get; set;}

        /// <summary>
        /// 多包发送时最大发送数
        /// </summary>
        int MaxUpload { get; set;}

        /// <summary>
        /// 中心服务器通讯
        /// </summary>
        ICommunicate TopServerComm { get; }

        /// <summary>
        /// Mqtt服务器通讯
        /// </summary>
        IMqttServerCommunicate MqttServerComm { get; }

        /// <summary>
        /// 打开
        /// </summary>
        /// <returns></returns>
        bool Open();

        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

        /// <summary>
        /// 服务端发送信息给客户端
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="package"></param>
        void SendToClient(string clientId, Package package);

        /// <summary>
        /// 服务端发送信息给客户端
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="packageList"></param>
        void SendToClient(string clientId, List<Package> packageList);

        /// <summary>
        /// 服务端发送信息给客户端
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="packageList"></param>
        /// <param name="maxCountOnEverySend">每次发送最大数据包个数</param>
        void SendToClient(string clientId, List<Package> packageList, int maxCountOnEverySend);

        /// <summary>
        /// 同步发送给客户端
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="reqPackage"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        Package SyncSendToClient(string clientId, Package reqPackage, int timeout = 5000);

        /// <summary>
        /// 创建数据包分离工具
        /// </summary>
        /// <returns></returns>
        IPack CreatePackageParser();
    }
}
