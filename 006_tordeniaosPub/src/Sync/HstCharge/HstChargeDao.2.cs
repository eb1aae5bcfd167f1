using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    /// <summary>
    /// Data-access contract for charge records. A success call saves the charge row and removes its
    /// pending entry. The His variants do the same for the history set.
    /// </summary>
    public interface HstChargeDao
    {
        /// <summary>
        /// 保存计费流水并删除待上传信息
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        int SaveHstChargeSuccess(HstChargeModel uploadModel);

        /// <summary>
        /// 查询记录条数Top num且PayFlag=1
        /// </summary>
        /// <returns></returns>
        List<HstChargeModel> GetUnuploadList();

        /// <summary>
        ///  保存计费流水并删除待上传信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int SaveHisHstChargeSuccess(HstChargeModel model);

        /// <summary>
        /// 查询记录条数Top num且PayFlag=1
        /// </summary>
        /// <returns></returns>
        List<HstChargeModel> GetUnuploadHisList();
    }
}
