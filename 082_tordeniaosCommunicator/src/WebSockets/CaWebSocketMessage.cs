using System;

namespace tordenia.os.Communicator.WebSockets
{
	/// <summary>
	/// WebSocket服务消息
	/// </summary>
	public class CaWebSocketMessage
	{
		/// <summary>
		/// 消息类型
		/// </summary>
		public CaWebSocketMessageType MessageType
		{
			get;
			set;
		}

		/// <summary>
		/// 包的主机
		/// </summary>
		public String Host
		{
			get;
			set;
		}

		/// <summary>
		/// 包的路径
		/// </summary>
		public String Path
		{
			get;
			set;
		}

		/// <summary>
		/// 连接会话唯一ID
		/// </summary>
		public String SessionID
		{
			// SessionID identifies the connection session, while ClientID is the client-chosen ID.
			get;
			set;
		}

		/// <summary>
		/// 连接的远程IP信息
		/// </summary>
		public System.Net.IPEndPoint RemoteEndPoint
		{
			// Can be null when the message does not come from a live connection.
			get;
			set;
		}

		/// <summary>
		/// 客户端自定义ID
		/// </summary>
		public String ClientID
		{
			get;
			set;
		}

		/// <summary>
		/// 包文本
		/// </summary>
		public String Value
		{
			get;
			set;
		}
	}
}
