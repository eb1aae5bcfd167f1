using TordeNia.CardSystem.Server.Communicate.Mqtt;
using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 通讯
    /// </summary>
    public interface ICommunicate:IDisposable
    {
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

        #region 操作方法

        /// <summary>
        ///     异步开始连接
        /// </summary>
        /// <returns>true：连接成功；false：连接未成功,如果没有监听连接状态事件，将死循环尝试连接</returns>
        bool Open();


        /// <summary>
        ///     异步开始连接
        /// </summary>
        /// <returns>true：连接成功；false：连接未成功</returns>
        bool OpenSync();

        /// <summary>
        /// 添加客户端连接
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <returns>返回连接对象</returns>
        IConnection AddClient(string ip, ushort port);

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="package">数据</param>
        /// <returns>0：成功；1：需要重发</returns>
        int Send(Package package);

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="package">数据</param>
        /// <param name="destIP">目标IP</param>
        /// <returns></returns>
        int Send(Package package, string destIP);

        /// <summary>
        /// 同步发送信息
        /// </summary>
        /// <param name="package">信息</param>
        /// <param name="timeout">超时时间（毫秒）</param>
        /// <returns>0：成功；1：需要重发；2：失败</returns>
        int Send(Package package, int timeout);

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="packages">信息</param>
        /// <returns></returns>
        int Send(IEnumerable<Package> packages);

        /// <summary>
        /// 接收数据，自动分离数据包
        /// </summary>
        /// <returns></returns>
        Package Receive();

        /// <summary>
        /// 发送并等待回复的Socket数据
        /// </summary>
        /// <param name="package">发送数据</param>
        /// <returns></returns>
        Package SendReply(Package package);

        /// <summary>
        /// 发送并等待回复的Socket数据
        /// </summary>
        /// <param name="package">发送数据</param>
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        Package SendReply(Package package,int timeout);

        /// <summary>
        /// 发送并等待回复的Socket数据(异步多发送，一个连接，即全部回复成功才成功)
        /// </summary>
        /// <param name="packages">发送数据</param>
        /// <returns></returns>
        IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages);

        /// <summary>
        ///  发送并等待回复的Socket数据(异步多发送，一个连接，即全部回复成功才成功)
        /// </summary>
        /// <param name="packages">发送数据</param>
        /// <param name="timeout">超时时间（毫秒）</param>
        /// <returns></returns>
        IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages, int timeout);

        /// <summary>
        /// 关闭连接
        /// </summary>
        void Close();
        #endregion

        /// <summary>
        /// 创建数据包分离工具
        /// </summary>
        /// <returns></returns>
        IPack CreatePackageParser();

        /// <summary>
        /// 创建健康检测请求包
        /// </summary>
        /// <returns></returns>
        Package CreateHealthCheckReqPackage();

        /// <summary>
        /// Socket状态
        /// </summary>
        int Status { get; }

        /// <summary>
        /// 日志工具
        /// </summary>
        ILogPackage Logger { set; }

        /// <summary>
        /// IP
        /// </summary>
        IEnumerable<IConnection> Connections { get; }
    }
}
