/*
 * Closed is the first unnumbered member, so it is the default value.
 */
using System.Net.Sockets;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 服务器状态
	/// </summary>
	public enum ServerStatus
	{
		Closed,
		Free,
		Busy
	}
}
