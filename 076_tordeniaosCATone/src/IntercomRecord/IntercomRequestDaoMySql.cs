namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 呼叫记录的数据访问类
    /// </summary>
    public class IntercomRequestDaoMySql : IntercomRequestDaoSqlServer
    {
    }
}
