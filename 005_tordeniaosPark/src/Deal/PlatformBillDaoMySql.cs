using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Deal
{
	/// <summary>
	/// 平台交易信息数据访问对象类
	/// </summary>
	public class PlatformBillDaoMySql : PlatformBillDaoSqlServer
    {
	}
}
