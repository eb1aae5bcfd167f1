using System;
using System.Collections.Generic;
using System.Net.Sockets;

using tordenia.os.Communicator.Packages;
using tordenia.os.Communicator.HealthCheck;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 连接接口
	/// </summary>
	public interface IConnection
	{
		/// <summary>
		/// 数据包接收事件
		/// </summary>
		event EventHandler<ConnectionReceivedEventArgs> Received;

		/// <summary>
		/// 数据包发送事件
		/// </summary>
		event EventHandler<ConnectionSendedEventArgs> Sended;

		/// <summary>
		/// 响应超时事件
		/// </summary>
		event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

		/// <summary>
		/// 心跳检测事件
		/// </summary>
		event EventHandler<HealthCheckEventArgs> HealthCheck;

		/// <summary>
		/// ID
		/// </summary>
		String ID { get; set; }

		/// <summary>
		/// 状态
		/// </summary>
		ConnectionStatus Status { get; set; }

		/// <summary>
		/// 重试发送数据包的延迟时间
		/// </summary>
		int RetrySendInterval { get; set; }

		/// <summary>
		/// 等待接收数据包的超时时间
		/// </summary>
		int PackageTimeout { get; set; }

		/// <summary>
		/// 发送时指定服务器无响应后，重置连接的间隔时间，
		/// 不能直接知道服务器无响应时会得到SendStatus.TimeOut，可等待下次发送时才知道是服务器无响应
		/// </summary>
		int ReconnectIntervalOnTimeout { get; set; }

		/// <summary>
		/// 非阻塞打开
		/// </summary>
		void Open();

		/// <summary>
		/// 阻塞打开
		/// </summary>
		void OpenSync();

		/// <summary>
		/// 发送数据包
		/// </summary>
		/// <param name="packages"></param>
		/// <param name="maxCountOnEverySend"></param>
		void Send(List<Package> packages,int maxCountOnEverySend);

		/// <summary>
		/// 阻塞发送
		/// </summary>
		/// <param name="package"></param>
		/// <param name="timeout"></param>
		/// <returns></returns>
		Package SendSync(Package package, int timeout = 5 * 1000);

		/// <summary>
		/// 关闭
		/// </summary>
		void Close();
	}
}
