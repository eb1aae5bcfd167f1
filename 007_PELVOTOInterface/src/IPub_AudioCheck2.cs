/*
 * Has the same member set as IPub_AudioCheck, typed for Pub_AudioCheck2 records and likewise keyed
 * by int AutoId, with full and paged lists.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AudioCheck2
    {
        bool Exists();
        int Add(Pub_AudioCheck2 model);
        bool Update(Pub_AudioCheck2 model);
        bool Delete(int AutoId);
        Pub_AudioCheck2 GetModel(int AutoId);
        IList<Pub_AudioCheck2> GetList();
        IList<Pub_AudioCheck2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
