using tordenia.os.Util;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// Storage contract that persists one discount binding.
    /// DAO that saves a discount binding.
    /// </summary>
    public interface DiscountBindDao
    {
        /// <summary>
        /// 新增一条折扣信息
        /// </summary>
        /// <param name="discountBind">折扣绑定</param>
        /// <returns>true:添加成功.false 添加失败</returns>
        bool Save(DiscountBindModel discountBind);
    }
}
