/*
 * Non-WCF interface with one method that returns every BayonetInfo as a list.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.MIVOTIA
{
    public interface IBayonetService
    {
        /// <summary>
        /// 获取所有卡口信息
        /// </summary>
        /// <returns>List<BayonetInfo>></returns>
        List<BayonetInfo> GetBayoneInfos();
    }
}
