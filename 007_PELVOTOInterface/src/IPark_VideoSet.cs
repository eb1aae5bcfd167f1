/*
 * Defines data access for Park_VideoSet records keyed by int AutoID, with add, update, delete,
 * single fetch, a full list and a paged list.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_VideoSet
    {
        bool Exists();
        int Add(Park_VideoSet model);
        bool Update(Park_VideoSet model);
        bool Delete(int AutoID);
        Park_VideoSet GetModel(int AutoID);
        IList<Park_VideoSet> GetList();
        IList<Park_VideoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
