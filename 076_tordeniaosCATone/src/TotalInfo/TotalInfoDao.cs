using System;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
    #region 服务接口

    /// <summary>
    /// TotalInfoDao
    /// </summary>
    public interface TotalInfoDao
    {
        /// <summary>
        /// 取得新提示件数（集计）
        /// </summary>
        /// <param name="areaIds">areaIds</param>
        /// <param name="infoType">集计类型</param>
        /// <returns>更新后结果</returns>
        /// <remarks>NEW_FLG为1的记录且areaId在传入的areaId列表中的记录为新提示件数单条数据库操作</remarks>
        int GetNewTotalCount(int[] areaIds, TotalInfoType infoType);

        /// <summary>
        /// 取得新提示件数（集计）
        /// </summary>
        /// <param name="infoType">集计类型</param>
        /// <returns>更新后结果</returns>
        /// <remarks>NEW_FLG为1的记录为新提示件数单条数据库操作</remarks>
        int GetNewTotalCount(TotalInfoType infoType);

        /// <summary>
        /// 取得新提示件数（集计）
        /// </summary>
        /// <param name="infoType">集计类型</param>
        /// <param name="endDate">统计结止日期.</param>
        /// <returns>更新后结果</returns>
        /// <remarks>NEW_FLG为1的记录为新提示件数单条数据库操作</remarks>
        int GetNewTotalCount(TotalInfoType infoType, DateTime endDate);

        /// <summary>
        /// 更新停车场情报集计表
        /// </summary>
        /// <param name="areaId">areaId</param>
        /// <param name="infoType">集计类型</param>
        /// <param name="occurDate">统计发生日期</param>
        /// <returns>更新后结果</returns>
        int AddTotalInfo(int areaId, TotalInfoType infoType, DateTime occurDate);

        /// <summary>
        /// 更新停车场情报集计表（ByDay）
        /// </summary>
        /// <param name="areaId">areaId</param>
        /// <param name="infoType">集计类型</param>
        /// <param name="occurDate">统计发生日期</param>
        /// <returns>更新后结果</returns>
        int AddTotalInfoByDay(int areaId, TotalInfoType infoType, DateTime occurDate);
        /// <summary>
        /// 更改新提示为查看
        /// </summary>
        /// <param name="areaIds">areaIds</param>
        /// <param name="infoType">集计类型</param>
        /// <returns>更新后结果</returns>
        int MarkViewedTotalInfo(int[] areaIds, TotalInfoType infoType);
    }

    #endregion
}
