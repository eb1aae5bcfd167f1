/*
 * Defines data access for Pub_AudioOrder records keyed by int AutoId, with a parameterless Exists,
 * an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AudioOrder
    {
        bool Exists();
        int Add(Pub_AudioOrder model);
        bool Update(Pub_AudioOrder model);
        bool Delete(int AutoId);
        Pub_AudioOrder GetModel(int AutoId);
        IList<Pub_AudioOrder> GetList();
        IList<Pub_AudioOrder> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
