namespace tordenia.os.CATone.DynamicCode
{
    /// <summary>
    /// 动态口令信息DAO  (MySql实现)
    /// </summary>
    public class DynamicCodeDaoMySql : DynamicCodeDaoSqlServer
    {
    }
}
