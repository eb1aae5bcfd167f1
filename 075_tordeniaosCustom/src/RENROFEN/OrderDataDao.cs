using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    /// Order and payment data access for the RENROFEN integration.
    /// </summary>
    public interface OrderDataDao
    {
        /// <summary>
        /// 获取订单车辆等待期临牌车辆信息
        /// </summary>
        ParkWaitPostPack GetParkWaitPostPackByCardId(string cardId, int calcType);

        /// <summary>
        /// 线上已缴费推送
        /// </summary>
        bool PayedNotify(PayedNotifyReqPack req);
    }
}
