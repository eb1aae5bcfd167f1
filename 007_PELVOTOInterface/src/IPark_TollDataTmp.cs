/*
 * Mirrors IPark_TollData member for member for Park_TollDataTmp records, with the same long TollID
 * key and the same long result from Add.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TollDataTmp
    {
        bool Exists();
        long Add(Park_TollDataTmp model);
        bool Update(Park_TollDataTmp model);
        bool Delete(long TollID);
        Park_TollDataTmp GetModel(long TollID);
        IList<Park_TollDataTmp> GetList();
        IList<Park_TollDataTmp> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
