/*
 * Exposes only a paged list of VW_Park_AbnormalData rows, filtered and ordered by strings the
 * caller passes.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IVW_Park_AbnormalData
    {
        IList<VW_Park_AbnormalData> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
