using tordenia.os.Util;

namespace tordenia.os.CATone.DogInfo
{
    /// <summary>
    /// DogInfo的数据访问接口（MySql实现）
    /// </summary>
    public class DogInfoDaoMySql : DogInfoDaoSqlServer
    {
    }
}
