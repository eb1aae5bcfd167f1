namespace tordenia.os.Custom.SYVENEX
{
	/// <summary>
	/// These fields are mutable static strings, so any assignment changes the code used everywhere.
	/// </summary>
	public static class SYVENEXServerResCode
	{
		/// <summary>
		/// 成功标记
		/// </summary>
		public static string Success = "000";

		/// <summary>
		/// 失败标记
		/// </summary>
		public static string Failed = "001";
	}
}
