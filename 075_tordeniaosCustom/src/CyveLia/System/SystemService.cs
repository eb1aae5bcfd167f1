/*
 * Health contract: a system check and a heartbeat, both returning WSResult.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.CyveLia.System
{
	/// <summary>
	/// 系统接口
	/// </summary>
	[ServiceContract]
	public interface SystemService
	{
		[OperationContract] WSResult CheckSystem();
		[OperationContract] WSResult HeartBeat();
	}
}
