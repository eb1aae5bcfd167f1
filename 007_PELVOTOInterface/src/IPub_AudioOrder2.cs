/*
 * Has the same member set as IPub_AudioOrder, typed for Pub_AudioOrder2 records and likewise keyed
 * by int AutoId, with full and paged lists.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AudioOrder2
    {
        bool Exists();
        int Add(Pub_AudioOrder2 model);
        bool Update(Pub_AudioOrder2 model);
        bool Delete(int AutoId);
        Pub_AudioOrder2 GetModel(int AutoId);
        IList<Pub_AudioOrder2> GetList();
        IList<Pub_AudioOrder2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
