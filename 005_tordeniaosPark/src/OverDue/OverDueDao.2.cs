namespace tordenia.os.Park.OverDue
{
    /// <summary>
    /// 逾期DAO接口
    /// </summary>
    public interface OverDueDao
    {
        /// <summary>
        /// The bool reports whether the overdue record was saved.
        /// </summary>
        bool Save(OverDueModel model);
    }
}
