using System.ServiceModel;

namespace tordenia.os.Park.OtherSysDiscount
{
    /// <summary>
    /// WCF contract for discounts from other systems. Both members are exposed.
    /// </summary>
    [ServiceContract]
    public interface OtherSysDiscountService
    {
        /// <summary>
        /// The bool reports whether the discount record was saved.
        /// </summary>
        [OperationContract]
        bool Save(OtherSysDiscountModel model);

        /// <summary>
        /// 根据卡号删除未使用的记录
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        int DeleteUnusedByCardId(string cardId);
    }
}
