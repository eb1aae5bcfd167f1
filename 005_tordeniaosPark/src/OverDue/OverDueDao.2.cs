namespace tordenia.os.Park.OverDue
{
    /// <summary>
    /// 逾期DAO接口
    /// </summary>
    public partial interface OverDueDao
    {
    }
}
