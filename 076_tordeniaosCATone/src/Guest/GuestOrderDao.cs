/*
 * Data access for guest orders and their guest entries. It covers lookups by id, by host user, or
 * by model with paging, plus inserts, user id reassignment and order confirmation.
 */
using System.Collections.Generic;

namespace tordenia.os.CATone.Guest
{
    public interface GuestOrderDao
    {
        GuestOrderModel GetGuestOrder(long autoID);
        List<GuestOrderModel> GetGuestOrderList(int guestedUserID);
        List<GuestOrderModel> GetGuestOrderByModel(GuestOrderModel model, int rowCount, int pageNo);
        List<GuestModel> GetGuestList(long autoId);
        int AddGuestOrder(GuestOrderModel model);
        int AddGuestInfo(GuestModel model);
        /// <summary>
        /// Moves records from replacedUserId to replaceUserId.
        /// </summary>
        int UpdateUserID(int replacedUserId, int replaceUserId);
        /// <summary>
        /// Sets order number, status and park booking order number on the order with this auto id.
        /// </summary>
        int ConfirmGuestOrder(long autoID,string orderNo,int orderStatus, string parkBookingOrderNo);
    }
}
