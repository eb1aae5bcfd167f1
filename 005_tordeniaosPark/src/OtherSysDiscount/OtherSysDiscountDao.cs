using tordenia.os.Pub;

namespace tordenia.os.Park.OtherSysDiscount
{
    /// <summary>
    /// 外秦系统减免接口
    /// 打折DAO接口
    /// </summary>
    public interface OtherSysDiscountDao
    {
        /// <summary>
        /// 保存外秦系统减免
        /// </summary>
        bool Save(OtherSysDiscountModel model);

        /// <summary>
        /// 通过CardID删除减免记录
        /// </summary>
        int DeleteUnusedByCardId(string cardId);
    }
}
