using tordenia.os.CATone.User;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 苹果用户数据访问对象
    /// </summary>
    public partial class AppleUserDaoMySql : AppleUserDaoSqlServer
    {
    }
}
