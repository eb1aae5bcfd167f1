using System.Data.Common;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Data-access contract for building structure nodes, including floors found by building ID and
    /// floor number.
    /// </summary>
    public interface UptownStructDao
    {
        /// <summary>
        /// 通过建筑结构自动编号查询信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfo(int autoId);

        /// <summary>
        /// 通过编号（房间）查询建筑结构信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfoByCode(string code);

        /// <summary>
        /// 通过编号（房间）查询建筑结构信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfoByCode(int cid, string code);

        /// <summary>
        /// Inserts a structure node.
        /// </summary>
        int AddUptownStructInfo(UptownStructModel model);

        /// <summary>
        /// Updates only the name and code of a node.
        /// </summary>
        int UpdateUptownStructInfo(int autoId , string name , string code );

        /// <summary>
        /// Updates the name and code together with the coordinates.
        /// </summary>
        int UpdateUptownStructInfo(int autoId, string name, string code, decimal longitude, decimal latitude);

        /// <summary>
        /// 通过建筑id和楼层数取楼层信息
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="floor"></param>
        /// <returns></returns>
        UptownStructModel GetFloorInfo(int pid, int floor);

        /// <summary>
        /// 获取某一建筑楼层的最大moduleId
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        int GetMaxModuleID(int pid);
    }
}
