using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.PCSet
{
    /// <summary>
    /// Data-access contract for workstation settings.
    /// </summary>
    public interface PCSetDao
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
