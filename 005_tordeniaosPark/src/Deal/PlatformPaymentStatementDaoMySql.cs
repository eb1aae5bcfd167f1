using tordenia.os.Util;
using tordenia.os.Pub.Operator;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 平台-MySql缴费明细
    /// </summary>
    public class PlatformPaymentStatementDaoMySql : PlatformPaymentStatementDaoSqlServer
    {

    }
}
