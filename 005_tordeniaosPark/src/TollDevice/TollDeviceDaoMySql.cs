using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.TollDevice
{
	/// <summary>
	/// 收费设备信息数据访问对象类
	/// </summary>
	public class TollDeviceDaoMySql : TollDeviceDaoSqlServer
    {
	}
}
