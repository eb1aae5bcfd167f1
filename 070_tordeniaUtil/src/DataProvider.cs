namespace tordenia.Util
{
	/// <summary>
	/// 数据源提供程序
	/// </summary>
	public enum DataProvider
	{
		/// <summary>
		/// Oracle
		/// </summary>
		Oracle,
		/// <summary>
		/// SQL Server
		/// </summary>
		SqlServer,
		/// <summary>
		/// Access
		/// </summary>
		Access,
		/// <summary>
		/// ODBC
		/// </summary>
		Odbc
	}
}
