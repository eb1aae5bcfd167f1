/*
 * Exposes only a paged, filtered and ordered list of Pub_Blacklist records.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_Blacklist
    {
        IList<Pub_Blacklist> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
