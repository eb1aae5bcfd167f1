using tordenia.os.Util;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Cars;
using tordenia.os.Pub.CarBlackWhitePerson;
using tordenia.os.Pub.ParkingLot;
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
