using System;
using System.Collections.Generic;

namespace tordenia.os.Communicator.WebSockets
{
	/// <summary>
	/// WebSocket服务器
	/// </summary>
	public interface ICaWebSocketServer
	{
		/// <summary>
		/// 所有的处理程序
		/// </summary>
		List<ICaWebSocketProcessor> Processors { get; }

		/// <summary>
		/// 注册处理程序
		/// </summary>
		/// <param name="processor"></param>
		void RegisterProcessor(ICaWebSocketProcessor processor);

		/// <summary>
		/// 打开WebSocket服务器
		/// </summary>
		/// <param name="port"></param>
		/// <param name="serverName"></param>
		/// <param name="isUseCertificate"></param>
		/// <param name="serverStoreName"></param>
		/// <param name="serverSecurity"></param>
		/// <param name="serverThumbprint"></param>
		/// <returns></returns>
		bool Open(int port,String serverName, bool isUseCertificate=false, String serverStoreName = "", String serverSecurity = "", String serverThumbprint = "");

		/// <summary>
		/// 关闭WebSocket服务器
		/// </summary>
		void Close();

		/// <summary>
		/// 给所有客户端推消息
		/// </summary>
		/// <param name="message"></param>
		void SendMessage(String message);

		/// <summary>
		/// 给指定客户端推送消息
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="message"></param>
		void SendMessage(String clientId, String message);
	}
}
