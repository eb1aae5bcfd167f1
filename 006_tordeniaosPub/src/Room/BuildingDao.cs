using System.Collections.Generic;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Buildings are keyed by an int buildID, and GetFloorNumber returns the floor count as an int.
    /// Data-access contract for buildings.
    /// </summary>
    public interface BuildingDao
    {
        /// <summary>
        /// 获取楼栋信息列表
        /// </summary>
        /// <returns></returns>
        List<BuildingModel> GetBuildingList();
        /// <summary>
        /// 获取单条楼栋信息
        /// </summary>
        /// <param name="buildID"></param>
        /// <returns></returns>
        BuildingModel GetBuildingInfo(int buildID);
        /// <summary>
        /// 通过楼栋信息获取楼栋层数
        /// <param name="buildID"></param>
        /// </summary>
        int GetFloorNumber(int buildID);
    }
}
