/*
 * Declares add, update, delete, lookup and paging operations for video-group monitor entries,
 * including removal of all entries in one group.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Data-access contract for Park_VideoGroupMonitor rows, keyed by AutoID.
    /// </summary>
    public interface IPark_VideoGroupMonitor
    {
        /// <summary>
        /// The two Exists overloads differ only in their last key: a serial number or a controller
        /// number string.
        /// </summary>
        bool Exists(int autoId, int groupId, string workstationNo, int serialNumber);
        bool Exists(int autoId, int groupId, string workstationNo, string controllerNo);
        void Add(Park_VideoGroupMonitor model);
        bool Update(Park_VideoGroupMonitor model);
        bool Delete(int autoId);
        bool DeleteByGroupId(int groupId);
        Park_VideoGroupMonitor GetModel(int autoId);
        IList<Park_VideoGroupMonitor> GetList();
        /// <summary>
        /// recordCount is passed by ref so the total count can be returned along with one page.
        /// </summary>
        IList<Park_VideoGroupMonitor> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
