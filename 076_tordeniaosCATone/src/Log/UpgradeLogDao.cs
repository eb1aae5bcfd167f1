using System.Xml.Schema;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
	/// <summary>
	/// 更新日志数据访问类
	/// </summary>
	public interface UpgradeLogDao
	{
		/// <summary>
		///获取更新日志
		/// </summary>
		/// <param name="autoId"></param>
		/// <returns></returns>
		UpgradeLogModel GetUpgradeLog(long autoId);

		/// <summary>
		/// 添加更新日志
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		long AddUpgradeLog(UpgradeLogModel model);

		/// <summary>
		/// 修改更新日志
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		int UpdateUpgradeLog(UpgradeLogModel model);

		/// <summary>
		/// 修改升级状态
		/// </summary>
		/// <param name="autoId"></param>
		/// <param name="upgradeStatus"></param>
		/// <param name="remark"></param>
		/// <returns></returns>
		int UpdateUpgradeStatus(long autoId, int upgradeStatus, string remark);

		/// <summary>
		/// 删除更新日志
		/// </summary>
		/// <param name="autoId"></param>
		/// <returns></returns>
		int DeleteUpgradeLog(long autoId);
	}
}
