/*
 * Exposes only a paged list of VW_Park_CardOP rows, filtered and ordered by strings the caller
 * passes.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IVW_Park_CardOP
    {
        IList<VW_Park_CardOP> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
