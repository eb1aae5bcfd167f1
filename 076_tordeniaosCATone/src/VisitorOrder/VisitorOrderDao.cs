using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.VisitorOrder
{
    /// <summary>
    /// Visitor booking data access. Rows are addressed by a long autoID or by the string order
    /// number.
    /// </summary>
    public interface VisitorOrderDao
    {
        /// <summary>
        /// Looks up a booking by its business order number rather than the row key.
        /// </summary>
        VisitorOrderModel GetVisitorOrderByOrderNo(string orderNo);
        /// <summary>
        /// Looks up a booking by row key.
        /// </summary>
        VisitorOrderModel GetVisitorOrder(long autoID);
        /// <summary>
        /// Returns all bookings for the given cUserID, without paging.
        /// </summary>
        List<VisitorOrderModel> GetVisitorOrderList(int cUserID);
        /// <summary>
        /// 获取预约信息列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        DBQueryResult<VisitorOrderModel> GetVisitorOrderList(VisitorOrderModel model, DBQueryFormat queryFormat = null);
        /// <summary>
        /// Returns the new booking's autoID.
        /// </summary>
        long AddVisitorOrderModel(VisitorOrderModel model);
        /// <summary>
        /// 业主确认访客预约单
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="orderNo"></param>
        /// <param name="orderStatus"></param>
        /// <param name="visitorApprovalStep"></param>
        /// <param name="parkBookingOrderNo"></param>
        /// <returns></returns>
        int ConfirmVisitorOrder(long autoID, string orderNo, int orderStatus, int visitorApprovalStep, string parkBookingOrderNo);
        
        /// <summary>
        /// 驳回访客预约单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="orderStatus"></param>
        /// <returns></returns>
        int UpdataVisitorOrderByOrderNo(string orderNo, int orderStatus);
    }
}
