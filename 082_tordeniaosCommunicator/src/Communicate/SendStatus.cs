namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 发送数据包的状态
	/// </summary>
	public enum SendStatus
	{
		/// <summary>
		/// 成功
		/// </summary>
		Success,

		/// <summary>
		/// 重试
		/// </summary>
		Retry,

		/// <summary>
		/// 失败
		/// </summary>
		Failed,

		/// <summary>
		/// 超时
		/// </summary>
		Timeout,
	}
}
