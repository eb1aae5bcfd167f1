/*
 * Defines data access for Park_TollDevice records keyed by int TollDevID, with a parameterless
 * Exists, an Add returning int, update, delete, fetch, full list and paged list.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TollDevice
    {
        bool Exists();
        int Add(Park_TollDevice model);
        bool Update(Park_TollDevice model);
        bool Delete(int TollDevID);
        Park_TollDevice GetModel(int TollDevID);
        IList<Park_TollDevice> GetList();
        IList<Park_TollDevice> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
