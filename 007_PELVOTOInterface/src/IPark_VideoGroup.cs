/*
 * Declares add, update, delete, lookup and paging operations for video groups.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Data-access contract for Park_VideoGroup rows, keyed by GroupId.
    /// </summary>
    public interface IPark_VideoGroup
    {
        bool Exists(int groupId, string groupName);
        void Add(Park_VideoGroup model);
        bool Update(Park_VideoGroup model);
        bool Delete(int groupId);
        Park_VideoGroup GetModel(int groupId);
        IList<Park_VideoGroup> GetList();
        /// <summary>
        /// recordCount is passed by ref so the implementation can return the total row count along
        /// with one page.
        /// </summary>
        IList<Park_VideoGroup> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
