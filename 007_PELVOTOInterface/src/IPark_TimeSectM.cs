/*
 * Defines data access for Park_TimeSectM groups keyed by GroupID, plus CopyParkTimeSectM, which
 * takes a source id and a COperID and returns success as bool.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TimeSectM
    {
        /// <summary>
        /// GroupID defaults to 0, so a caller can check a name without passing an id.
        /// </summary>
        bool Exists(string GroupName, int GroupID = 0);
        int Add(Park_TimeSectM model);
        bool Update(Park_TimeSectM model);
        bool Delete(int GroupID);
        bool CopyParkTimeSectM(int id, int COperID);
        Park_TimeSectM GetModel(int GroupID);
        IList<Park_TimeSectM> GetList();
        IList<Park_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
