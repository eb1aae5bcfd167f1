namespace tordenia.Util
{
    /// <summary>
    /// These values are explicit. ServiceMode below relies on declaration order, giving Client 0
    /// and Server 1, so reordering it changes stored numbers.
    /// </summary>
    public enum ServiceType:int
    {
        WebService=0,
        HttpService=1
    }
	/// <summary>
	/// 服务模式枚举
	/// </summary>
	public enum ServiceMode : int
	{
		/// <summary>
		/// 通讯发送端
		/// 如果使用Simple Socket，则作为 Client 发送请求并等待回复
		/// 如果使用 Http Service，则直接作为Client发送请求并等待回复，因此默认采用Simple Client模式，不作连接管理
		/// 由于用了Client类直接发送数据，由Client类负责维护连接、接收数据
		/// </summary>
		Client,
		/// <summary>
		/// 通讯接收端，
		/// 如果使用Simple Socket,则作为Server接收数据，需要单独实现线程来接收数据
		/// 如果使用 IIS ASMX 服务程序，则由于无法实现端口监听，必须作为被动的接受消息和处理消息
		///由于用了client类直接发送数据，使用Server类由客户端直接接收数据
		/// </summary>
		Server
	}
}
