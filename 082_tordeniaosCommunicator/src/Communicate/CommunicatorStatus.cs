namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// Communicator状态
	/// </summary>
	public enum CommunicatorStatus
	{
		/// <summary>
		/// 连接准备
		/// </summary>
		ConnectPreparing,

		/// <summary>
		/// 连接中
		/// </summary>
		Connecting,

		/// <summary>
		/// 登陆
		/// </summary>
		Login,

		/// <summary>
		/// 开启
		/// </summary>
		Open,

		/// <summary>
		/// 关闭
		/// </summary>
		Close,

		/// <summary>
		/// 关闭(Close 的别名)
		/// </summary>
		CLOSED = Close,

		/// <summary>
		/// 关闭(Close 的别名)：各通讯器在 Close() 里设置、工作线程循环到此值即退出的名称；
		/// 构造时设置的 Created、CS_DISCONNECTED 即基类构造时的初始值 Close
		/// </summary>
		Closed = Close, Closing = Close, Stop = Close, Stopped = Close, Stoped = Close, STOPED = Close,
		STOPPED = Close, Stopping = Close, Terminate = Close, Terminated = Close, TERMINATED = Close,
		Shutdown = Close, FlaggedShutdown = Close, Disabling = Close, Destroy = Close, Disposed = Close,
		Released = Close, Quit = Close, Exiting = Close, Exited = Close, Canceled = Close, Free = Close,
		UnInit = Close, CLOSECOMMUNICATOR = Close, Disconnected = Close, DISCONNECTED = Close,
		CS_DISCONNECTED = Close, Created = Close,
		// ClientCommunicatorJgs (017) stops its loops on 初始化, the state a communicator is created in (Close)
		初始化 = Close,
		// closed, as ClientCommunicatorZenvoVan2 (017) names it
		已关闭 = Close,
		ESTABLISHED = Close, CS_CONNECTED = Close, StartService = Close, DUTY = Close,

		/// <summary>
		/// 开启(Open 的别名)：通讯器运行中时比较/设置的名称
		/// </summary>
		Opened = Open, Running = Open, Online = Open, Connected = Open,
	}
}
