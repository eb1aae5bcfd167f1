using System;

using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AM.Monitor.Network
{
	/// <summary>
	/// 接收包事件参数，包含事件的发起者<see cref="NetworkConnection"/>
	/// </summary>
	public class PackageEventArgs :EventArgs
	{
		/// <summary>
		/// 监控数据包<see cref="Package"></see>
		/// </summary>
		public Package Package { get; private set; }
		/// <summary>
		/// 事件的发起者<see cref="NetworkConnection"></see>
		/// </summary>
		public NetworkConnection Connection { get; private set; }
		/// <summary>
		/// 构造一个事件参数<see cref="PackageEventArgs"></see>
		/// </summary>
		/// <param name="package"><see cref="Package"></see></param>
		/// <param name="Connection">事件的发起者<see cref="NetworkConnection"></see></param>
		public PackageEventArgs(Package package,NetworkConnection Connection)
		{
			this.Package = package;
			this.Connection = Connection;
		}
	}
}
