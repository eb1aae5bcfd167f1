namespace tordenia.os.Communicator.WebSockets
{
	/// <summary>
	/// WebSocketTCP包处理程序
	/// </summary>
	public interface ICaWebSocketProcessor
	{
		/// <summary>
		/// 服务器
		/// </summary>
		ICaWebSocketServer Server { get; }

		/// <summary>
		/// 处理数据
		/// </summary>
		/// <param name="message"></param>
		/// <returns>是不是结束</returns>
		bool Process(CaWebSocketMessage message);

		/// <summary>
		/// 事件处理完成
		/// </summary>
		void Close();
	}
}
