/*
 * Declares data access for Park_TariffD2 records: an existence check on four int values, and add,
 * update, delete by AutoID, single fetch, full list and paged list.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TariffD2
    {
        bool Exists(int TariffID, int InTime, int StartPos, int EndPos);
        int Add(Park_TariffD2 model);
        bool Update(Park_TariffD2 model);
        bool Delete(int AutoID);
        Park_TariffD2 GetModel(int AutoID);
        IList<Park_TariffD2> GetList();
        IList<Park_TariffD2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
