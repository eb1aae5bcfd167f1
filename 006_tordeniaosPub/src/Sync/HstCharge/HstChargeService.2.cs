using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    /// <summary>
    /// WCF contract for charge sync. Both single and batch overloads share one name, and each
    /// returns an int.
    /// </summary>
    [ServiceContract]
    public interface HstChargeService
    {
        /// <summary>
        /// 保存计费流水并删除待上传信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateHstChargeSuccess(HstChargeModel model);

        /// <summary>
        /// 批量保存计费流水和删除待上传信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateHstChargeSuccess(List<HstChargeModel> list);

        /// <summary>
        /// 查询记录条数Top num且PayFlag=1
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<HstChargeModel> GetUnuploadList();

        /// <summary>
        /// 保存计费流水并删除待上传信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateHisHstChargeSuccess(HstChargeModel model);

        /// <summary>
        /// 批量保存计费流水和删除待上传信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateHisHstChargeSuccess(List<HstChargeModel> list);

        /// <summary>
        /// 查询记录条数Top num且PayFlag=1
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<HstChargeModel> GetUnuploadHisList();
    }
}
