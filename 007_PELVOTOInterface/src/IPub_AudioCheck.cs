/*
 * Defines data access for Pub_AudioCheck records keyed by int AutoId, with a parameterless Exists,
 * an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AudioCheck
    {
        bool Exists();
        int Add(Pub_AudioCheck model);
        bool Update(Pub_AudioCheck model);
        bool Delete(int AutoId);
        Pub_AudioCheck GetModel(int AutoId);
        IList<Pub_AudioCheck> GetList();
        IList<Pub_AudioCheck> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
