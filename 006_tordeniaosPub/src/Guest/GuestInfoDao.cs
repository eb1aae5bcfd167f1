using System.Collections.Generic;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// 人员信息数据访问接口
    /// Data-access contract for guest records. Third-party IDs, upload status and person codes are
    /// updated by the auto ID. SaveGuestData writes the guest record and its registration record in
    /// one call.
    /// </summary>
    public interface GuestInfoDao
    {
        /// <summary>
        /// 获取符合条件的来访人员信息实体对象
        /// <param name="userID"></param>
        /// </summary>
        GuestInfoModel GetGuestInfo(long userID);

        /// <summary>
        /// 获取符合条件的来访人员信息实体对象
        /// <param name="personCode"></param>
        /// <param name="identityNo"></param>
        /// </summary>
        GuestInfoModel GetGuestInfo(string personCode, string identityNo);

        /// <summary>
        /// 根据条数获取列表
        /// <param name="num"></param>
        /// </summary>
        List<GuestInfoModel> GetGuestInfoByNum(int num);

        /// <summary>
        /// 根据条数获取列表
        /// <param name="num"></param>
        /// </summary>
        List<GuestInfoModel> GetNewGuestInfoByNum(int num);

        /// <summary>
        /// 修改数据
        /// <param name="userID"></param>
        /// <param name="thirdUserID"></param>
        /// </summary>
        int UpdateGuestInfo(long userID, string thirdUserID);

        /// <summary>
        /// 更新人员上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateGuestInfoUploadStatus(long autoID, int uploadStatus);

        /// <summary>
        /// Keyed by autoID, whereas UpdateGuestInfo is keyed by userID, so the two identifiers must
        /// not be swapped.
        /// </summary>
        int UpdateGuestInfoPersonCode(long autoID, string personCode);

        /// <summary>
        /// Guest info and its order are passed together, and a single bool reports the outcome of
        /// the call.
        /// </summary>
        bool SaveGuestData(GuestInfoModel info, GuestOrderModel order);
    }
}
