/*
 * Closed is fixed at zero, so it is the default value.
 */
namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 通讯封装状态
	/// </summary>
	public enum PackageCountStatus
	{
		Closed = 0,
		Free = 1,
		Busy = 2,
	}
}
