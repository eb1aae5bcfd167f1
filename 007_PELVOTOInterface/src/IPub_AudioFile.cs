/*
 * Defines data access for Pub_AudioFile records; the key parameter is spelled AudoId here, and
 * callers using named arguments must match that spelling exactly.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AudioFile
    {
        bool Exists();
        int Add(Pub_AudioFile model);
        bool Update(Pub_AudioFile model);
        bool Delete(int AudoId);
        Pub_AudioFile GetModel(int AudoId);
        IList<Pub_AudioFile> GetList();
        IList<Pub_AudioFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
