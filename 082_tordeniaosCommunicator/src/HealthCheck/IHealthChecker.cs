using System;

using tordenia.os.Communicator.Packages;
using tordenia.os.Communicator.Communicate;

namespace tordenia.os.Communicator.HealthCheck
{
	/// <summary>
	/// 心跳检测器接口
	/// </summary>
	public interface IHealthChecker
	{
		/// <summary>
		/// 检测事件
		/// </summary>
		event EventHandler<HealthCheckEventArgs> Checked;

		/// <summary>
		/// 开始检测
		/// </summary>
		void Start();

		/// <summary>
		/// 结束检测
		/// </summary>
		void Close();

		/// <summary>
		/// 收到数据时重置
		/// </summary>
		void Reset();
	}
}
