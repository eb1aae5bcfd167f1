using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.PCSet
{
    /// <summary>
    /// Workstation settings service. None of its members carry [OperationContract].
    /// </summary>
    [ServiceContract]
    public interface PCSetService
    {
        /// <summary>
        /// Returns the settings for one workstation number.
        /// </summary>
        PCSetModel GetPCSet(string pcNo);

        /// <summary>
        /// 获取指定日期之后未上传设备状态的记录
        /// </summary>
        /// <param name="lastDate">截止日期</param>
        /// <returns></returns>
        List<PCSetModel> GetUnupdatedStatusPCSet(DateTime lastDate);
    }
}
