namespace tordenia.Util
{
	/// <summary>
	/// 服务状态的枚举
	/// </summary>
	public enum ServiceStatus : int
	{
		/// <summary>
		/// 正常启动
		/// </summary>
		Start,
		/// <summary>
		/// 已经停止
		/// </summary>
		Stop,
		/// <summary>
		/// 服务出现故障
		/// </summary>
		Failed
	}
}
