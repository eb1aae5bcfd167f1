using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Data-access contract for guest records. Third-party IDs, upload status and person codes are
    /// updated by the auto ID. SaveGuestData writes the guest record and its registration record in
    /// one call.
    /// </summary>
    public interface GuestInfoDao
    {
        /// <summary>
        /// 获取指定ID的来访用户信息
        /// </summary>
        /// <param name="userID">来访人ID</param>
        /// <returns>成功：来访用户信息，不存在或失败：null</returns>
        GuestInfoModel GetGuestInfo(long userID );

        /// <summary>
        /// 获取指定ID的来访用户信息
        /// </summary>
        /// <param name="personCode"></param>
        /// <param name="identityNo"></param>
        /// <returns></returns>
        GuestInfoModel GetGuestInfo(string personCode, string identityNo);

        /// <summary>
        /// 查询最近有访客操作信息的访客信息，用于组织架构等等上传
        /// </summary>
        /// <param name="num">记录条数</param>
        /// <returns></returns>
        List<GuestInfoModel> GetGuestInfoByNum(int num);

        /// <summary>
        /// 查询最近有访客操作信息的访客信息，用于组织架构等等上传
        /// </summary>
        /// <param name="num">记录条数</param>
        /// <returns></returns>
        List<GuestInfoModel> GetNewGuestInfoByNum(int num);

        /// <summary>
        /// 已知来访用户档案id，更新第三方id
        /// </summary>
        /// <param name="userID">原有id</param>
        /// <param name="thirdUserID">现有的id</param>
        /// <returns></returns>
        int UpdateGuestInfo(long userID , string thirdUserID);

        /// <summary>
        /// 修改来访登记档案的上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateGuestInfoUploadStatus(long autoID, int uploadStatus);

        /// <summary>
        /// 修改来访登记档案人员编号
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="personCode"></param>
        /// <returns></returns>
        int UpdateGuestInfoPersonCode(long autoID, string personCode);

        /// <summary>
        /// 保存访客信息和登记信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        bool SaveGuestData(GuestInfoModel info, GuestOrderModel order);

    }
}
