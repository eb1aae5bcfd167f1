namespace tordenia.os.Park.OtherSysDiscount
{
    /// <summary>
    /// 打折DAO接口
    /// </summary>
    public interface OtherSysDiscountDao
    {
        /// <summary>
        /// 打折
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Save(OtherSysDiscountModel model);


        /// <summary>
        /// 根据卡号删除未使用的记录
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        int DeleteUnusedByCardId(string cardId);
    }
}
