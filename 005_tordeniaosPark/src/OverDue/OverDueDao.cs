using tordenia.os.Pub;

namespace tordenia.os.Park.OverDue
{
    /// <summary>
    /// 批量协议超期接口
    /// </summary>
    public partial interface OverDueDao
    {
        /// <summary>
        /// 保存协议超期信息
        /// </summary>
        bool Save(OverDueModel model);
    }
}
