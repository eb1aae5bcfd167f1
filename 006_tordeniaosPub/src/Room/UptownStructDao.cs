namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Structure nodes are keyed by autoId and have a parent ID. A code can be a room number or a
    /// parking-space number, so a code lookup with no parent can match either kind.
    /// Data-access contract for building structure nodes, including floors found by building ID and
    /// floor number.
    /// </summary>
    public interface UptownStructDao
    {
        /// <summary>
        /// 获取建筑结构信息
        /// </summary>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfo(int autoId);
        /// <summary>
        /// 通过房间号|车位号获取单条建筑结构信息
        /// </summary>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfoByCode(string code);
        /// <summary>
        /// 通过(PID)父节点+房间号|车位号获取单条建筑结构信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfoByCode(int cid, string code);
        /// <summary>
        /// 增加建筑结构信息
        /// <param name="model"></param>
        /// </summary>
        int AddUptownStructInfo(UptownStructModel model);
        /// <summary>
        /// 设置建筑结构信息
        /// </summary>
        int UpdateUptownStructInfo(int autoId, string name, string code);
        /// <summary>
        /// 获取楼层信息
        /// </summary>
        /// <returns></returns>
        UptownStructModel GetFloorInfo(int pid, int floor);

        /// <summary>
        /// Returns the highest module ID among the children of pid.
        /// </summary>
        int GetMaxModuleID(int pid);
        /// <summary>
        /// Overload that also writes longitude and latitude as decimals.
        /// </summary>
        int UpdateUptownStructInfo(int autoId, string name, string code, decimal longitude, decimal latitude);
    }
}
