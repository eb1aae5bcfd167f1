/*
 * Carries one health-check notification. Each constructor sets Status plus at most one payload: a
 * try count, a response package, an exception or a socket. The other payloads keep their defaults.
 */
using System;

using tordenia.os.Communicator.Packages;

namespace tordenia.os.Communicator.HealthCheck
{
	/// <summary>
	/// 心跳检测参数类
	/// </summary>
	public class HealthCheckEventArgs : EventArgs
	{
		/// <summary>
		/// 改变状态的尝试次数，当状态为Retry及Timeout时会设置，其它状态为0
		/// </summary>
		public int TryNumber
		{
			// TryNumber and Response have public setters, so a handler may change them after
			// construction. Status, InnerException and Socket cannot be changed from outside.
			get;
			set;
		}

		/// <summary>
		/// 当前状态
		/// </summary>
		public HealthCheckStatus Status
		{
			get;
			private set;
		}

		/// <summary>
		/// 心跳响应包，当Status为HealthCheckStatus.Responsed时Response有效
		/// </summary>
		public Package Response
		{
			get;
			set;
		}

		/// <summary>
		/// 当Status为Fatal时而响应异常数据包时ex才是有效的
		/// </summary>
		public Exception InnerException
		{
			get;
			private set;
		}

		/// <summary>
		/// 该心跳检测器的套接字
		/// </summary>
		public System.Net.Sockets.Socket Socket
		{
			get;
			private set;
		}

		/// <summary>
		/// Response, InnerException and Socket stay null here.
		/// </summary>
		public HealthCheckEventArgs(HealthCheckStatus status, int tryNumber)
		{
			this.Status = status;
			this.TryNumber = tryNumber;
		}

		public HealthCheckEventArgs(HealthCheckStatus status, Package response)
		{
			this.Status = status;
			this.Response = response;
		}

		/// <summary>
		/// Only Status is set, so TryNumber is 0 and every payload is null.
		/// </summary>
		public HealthCheckEventArgs(HealthCheckStatus status)
		{
			this.Status = status;
		}

		public HealthCheckEventArgs(HealthCheckStatus status, Exception ex)
		{
			this.Status = status;
			this.InnerException = ex;
		}

		public HealthCheckEventArgs(HealthCheckStatus status, System.Net.Sockets.Socket socket)
		{
			this.Status = status;
			this.Socket = socket;
		}
	}
}
