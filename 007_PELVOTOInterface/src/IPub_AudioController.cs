/*
 * Defines data access for Pub_AudioController records keyed by int AutoId, with a parameterless
 * Exists, an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AudioController
    {
        bool Exists();
        int Add(Pub_AudioController model);
        bool Update(Pub_AudioController model);
        bool Delete(int AutoId);
        Pub_AudioController GetModel(int AutoId);
        IList<Pub_AudioController> GetList();
        IList<Pub_AudioController> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
