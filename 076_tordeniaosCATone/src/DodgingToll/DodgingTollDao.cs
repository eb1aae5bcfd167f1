using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.CATone.DodgingToll {
    /// <summary>
    /// Data access for local records of fees left unpaid.
    /// </summary>
    public interface DodgingTollDao
    {
        /// <summary>
        /// 新增一条逃费查询单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        int InsertOrder(DodgingTollModel order);
        
        /// <summary>
        /// 查询本地逃费信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<DodgingTollModel> GetDodgingTolls(DodgingTollModel condition);

        /// <summary>
        /// 检查当前订单是否存在
        /// </summary>
        /// <param name="order">订单编号</param>
        /// <returns></returns>
        bool Exists(string order);

        /// <summary>
        /// 更新订单支付状态
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="aredId"></param>
        /// <param name="payTime"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        int UpdateDodgingTollStatus(string orderNo,int aredId,System.DateTime payTime,PayType payType);
    }
}
