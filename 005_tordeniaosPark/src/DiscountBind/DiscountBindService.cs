/*
 * Declares a WCF service contract with one operation, Save, which takes a discount binding model
 * and reports whether it was stored.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Park.DiscountBind
{
    [ServiceContract]
    [Passport]
    public interface DiscountBindService
    {
        /// <summary>
        /// 新增一条折扣信息
        /// </summary>
        /// <param name="discountBind">折扣绑定信息</param>
        /// <returns>true:添加成功.false 添加失败</returns>
        [OperationContract]
        [NormalValidator]
        bool Save(DiscountBindModel discountBind);
    }
}
