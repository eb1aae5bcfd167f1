using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Data-access contract for guest registration orders. GetUnuploadInOut and UpdateUploadStatus
    /// together drive the upload cycle.
    /// </summary>
    public interface GuestOrderDao
    {
        /// <summary>
        /// 获取指定ID的访客登记信息
        /// </summary>
        /// <param name="autoID">自动编号</param>
        /// <returns>成功：访客登记信息，不存在或失败：null</returns>
        GuestOrderModel GetGuestOrder(long autoID);

        /// <summary>
        /// 获取指定GuestID的访客登记信息
        /// </summary>
        /// <param name="guestID">guestID</param>
        /// <returns>成功：访客登记信息，不存在或失败：null</returns>
        GuestOrderModel GetGuestOrderByGuestID(long guestID);

        /// <summary>
        /// 查询未上传的《访客出入登记》数据
        /// </summary>
        /// <returns></returns>
        List<GuestOrderModel> GetUnuploadInOut();

        /// <summary>
        /// 修改访客登记档案的上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(long autoID, int uploadStatus);
    }
}
