using tordenia.os.Util;
namespace tordenia.os.CATone.Controller
{
	/// <summary>
	/// 控制机服务接口。
	/// </summary>
	public partial interface ControllerService
	{
	}
}
