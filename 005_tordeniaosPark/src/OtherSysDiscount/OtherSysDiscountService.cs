/*
 * WCF contract with two operations over OtherSysDiscountModel records that mirror
 * OtherSysDiscountDao's signatures.
 */
using System.ServiceModel;

namespace tordenia.os.Park.OtherSysDiscount
{
    /// <summary>
    /// 外秦系统减免相关接口
    /// </summary>
    [ServiceContract]
    public interface OtherSysDiscountService
    {
        [OperationContract]
        bool Save(OtherSysDiscountModel model);

        /// <summary>
        /// The int result passes through unchanged from the DAO's DeleteUnusedByCardId.
        /// </summary>
        [OperationContract]
        int DeleteUnusedByCardId(string cardId);
    }
}
