using System.Collections.Generic;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// GetUnuploadInOut takes no count or time limit, so it returns every pending record in one
    /// list.
    /// Data-access contract for guest registration orders. GetUnuploadInOut and UpdateUploadStatus
    /// together drive the upload cycle.
    /// </summary>
    public interface GuestOrderDao
    {
        /// <summary>
        /// 获取单条对象信息
        /// <param name="autoID"></param>
        /// </summary>
        GuestOrderModel GetGuestOrder(long autoID);

        /// <summary>
        /// 根据GuestID查询最后一条访客出入记录
        /// <param name="guestID"></param>
        /// </summary>
        GuestOrderModel GetGuestOrderByGuestID(long guestID);

        /// <summary>
        /// UploadEquCount9003获取待上传车辆列表
        /// </summary>
        List<GuestOrderModel> GetUnuploadInOut();

        /// <summary>
        /// 更改单条对象的上传状态
        /// <param name="autoID"></param>
        /// </summary>
        int UpdateUploadStatus(long autoID, int uploadStatus);
    }
}
