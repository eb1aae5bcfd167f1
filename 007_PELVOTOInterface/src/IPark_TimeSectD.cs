/*
 * Defines data access for Park_TimeSectD records; Delete takes an AutoID while GetModel finds a
 * row by the pair GroupID and WeekNo, so the two use different keys.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TimeSectD
    {
        bool Exists();
        int Add(Park_TimeSectD model);
        bool Update(Park_TimeSectD model);
        bool Delete(int AutoID);
        Park_TimeSectD GetModel(int GroupID, int WeekNo);
        IList<Park_TimeSectD> GetList();
        IList<Park_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
