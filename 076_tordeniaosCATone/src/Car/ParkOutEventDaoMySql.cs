using System.Data.SqlTypes;

using tordenia.os.Util;
using tordenia.os.CATone.Car;
namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 出场事件记录Dao实现-MySql数据库
    /// </summary>
    public partial class ParkOutEventDaoMySql : ParkOutEventDaoSqlServer
    {
    }
}
