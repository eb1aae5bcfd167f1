using tordenia.os.Pub;

namespace tordenia.os.Park.OverDue
{
    /// <summary>
    /// 批量协议超期接口
    /// 逾期DAO接口
    /// </summary>
    public interface OverDueDao
    {
        /// <summary>
        /// 保存协议超期信息
        /// </summary>
        bool Save(OverDueModel model);
    }
}
