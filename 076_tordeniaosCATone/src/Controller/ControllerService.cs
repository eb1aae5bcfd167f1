using tordenia.os.Util;
namespace tordenia.os.CATone.Controller
{
	/// <summary>
	/// 控制机服务接口。
	/// </summary>
	public interface ControllerService
	{
		/// <summary>
		/// 从中央服务器获取指定车场的控制机列表并保存到车安通。
		/// <param name="areaId">车场编号。</param>
		/// <param name="userId">更新操作者ID。</param>
		/// <param name="opFrom">操作来源类型。</param>
		/// </summary>
		ResResult GetControllerListAndSave(int areaId, int userId, int opFrom);

		/// <summary>
		/// 从中央服务器获取指定车场的控制机列表。
		/// </summary>
		ResResult GetControllerList(int areaId);

		/// <summary>
		/// 从中央服务器获取指定车场的入场控制机列表。
		/// </summary>
		ResResult GetInControllerList(int areaId);

		/// <summary>
		/// 从中央服务器获取指定车场的出场控制机列表。
		/// </summary>
		ResResult GetOutControllerList(int areaId);

		/// <summary>
		/// 控制开闸。
		/// </summary>
		ResResult OpenGate(int areaId, int deviceId, int opUserId);

		/// <summary>
		/// 通过设备简号控制开闸。
		/// </summary>
		ResResult OpenGateByNo(int areaId, string deviceNo, int opUserId);
	}
}
