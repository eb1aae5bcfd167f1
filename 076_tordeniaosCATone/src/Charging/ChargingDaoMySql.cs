using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Charging
{
    /// <summary>
    /// ChargingDaoMySql
    /// </summary>
    public class ChargingDaoMySql : ChargingDaoSqlServer
    {
    }
}
