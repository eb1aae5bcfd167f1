using System;
using System.Collections.Generic;

using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 服务器通讯接口
	/// </summary>
	public interface IServerCommunicator
	{
		/// <summary>
		/// 客户端连接事件
		/// </summary>
		event EventHandler<CommunicatorConnectingEventArgs> Connecting;

		/// <summary>
		/// 心跳检测事件
		/// </summary>
		event EventHandler<HealthCheck.HealthCheckEventArgs> HealthCheck;

		/// <summary>
		/// 数据包发送事件
		/// </summary>
		event EventHandler<PackageSendedEventArgs> Sended;

		/// <summary>
		/// 数据包接收事件
		/// </summary>
		event EventHandler<PackageReceivedEventArgs> Received;

		/// <summary>
		/// 数据包开始进入响应处理事件
		/// </summary>
		event EventHandler<PackageResponsingEventArgs> Responsing;

		/// <summary>
		/// 数据包响应完成事件
		/// </summary>
		event EventHandler<PackageResponsedEventArgs> Responsed;

		/// <summary>
		/// 响应超时事件
		/// </summary>
		event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

		/// <summary>
		/// 是否需要健康检测，如果开启的话当client连接后一段时间没有通讯被服务器断开后client会自动重新连接
		/// </summary>
		bool NeedHealthCheck { get; set; }

		/// <summary>
		/// 服务器状态
		/// </summary>
		CommunicatorStatus Status { get; }

		/// <summary>
		/// 通讯端口
		/// </summary>
		int ServerPort { get; set; }

		/// <summary>
		/// 心跳检测时长
		/// </summary>
		int HealthCheckTimeout { get; set; }

		/// <summary>
		/// 等待发送数据包响应的超时时间
		/// </summary>
		int Timeout { get; set; }

		/// <summary>
		/// 发送数据时最大上传数据报个数，默认1000个
		/// </summary>
		int MaxUpload { get; set; }

		/// <summary>
		/// 日志列表视图
		/// </summary>
		LogListView LogListView { get; set; }

		/// <summary>
		/// 非阻塞打开服务
		/// </summary>
		/// <returns></returns>
		bool Open();

		/// <summary>
		/// 关闭服务
		/// </summary>
		void Close();

		/// <summary>
		/// 阻塞发送数据
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="package"></param>
		void Send(String clientId, Package package);

		/// <summary>
		/// 阻塞发送数据
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="packageList"></param>
		void Send(String clientId, List<Package> packageList);

		/// <summary>
		/// 阻塞发送数据
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="packageList"></param>
		/// <param name="maxCountOnEverySend"></param>
		void Send(String clientId, List<Package> packageList, int maxCountOnEverySend);

		/// <summary>
		/// 阻塞发送
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="reqPackage"></param>
		/// <param name="timeout"></param>
		/// <returns></returns>
		Package SendSync(String clientId, Package reqPackage, int timeout = 5 * 1000);

		/// <summary>
		/// 获取包分析器
		/// </summary>
		/// <returns></returns>
		PackageParser GetPackageParser();
	}
}
