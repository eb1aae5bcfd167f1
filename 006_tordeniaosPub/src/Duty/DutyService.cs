using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Duty
{
    /// <summary>
    /// WCF contract for duties. AddDuty and UpdateDuty return 0 for failure and 1 for success.
    /// </summary>
    [ServiceContract]
    public interface DutyService
    {
        /// <summary>
        /// 获取指定ID的职务信息
        /// </summary>
        /// <param name="dutyID">职务ID</param>
        /// <returns>职务信息,无则null。</returns>
        [OperationContract]
        DutyModel GetDuty(int dutyID);

        /// <summary>
        /// 新增职务
        /// </summary>
        /// <param name="model">职务信息</param>
        /// <returns>0:失败，1：成功。</returns>
        [OperationContract]
        int AddDuty(DutyModel model);

        /// <summary>
        /// 修改职务信息
        /// </summary>
        /// <param name="model">职务信息</param>
        /// <returns>0:失败，1：成功。</returns>
        [OperationContract]
        int UpdateDuty(DutyModel model);

        /// <summary>
        /// 获取指定三方获取指定三方ID的职务信息
        /// </summary>
        /// <param name="thirdPartyId"></param>
        /// <returns>职务信息,无则null。</returns>
        [OperationContract]
        DutyModel GetDutyBy(string thirdPartyId);

        /// <summary>
        /// 获取指定名称的职务信息
        /// </summary>
        /// <param name="dutyName"></param>
        /// <returns></returns>
        [OperationContract]
        DutyModel GetDutyByName(string dutyName);

        /// <summary>
        /// Returns every duty, with no filtering.
        /// </summary>
        [OperationContract]
        List<DutyModel> GetAllDuty();
    }
}
