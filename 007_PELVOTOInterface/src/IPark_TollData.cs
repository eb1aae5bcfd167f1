/*
 * Defines data access for Park_TollData records; the TollID key and the result of Add are long
 * rather than int, so a TollID held by callers should stay a long.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TollData
    {
        bool Exists();
        long Add(Park_TollData model);
        bool Update(Park_TollData model);
        bool Delete(long TollID);
        Park_TollData GetModel(long TollID);
        IList<Park_TollData> GetList();
        IList<Park_TollData> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
