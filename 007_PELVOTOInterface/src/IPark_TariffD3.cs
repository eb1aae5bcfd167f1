/*
 * Defines data access for Park_TariffD3 records keyed by int AutoID, with a parameterless Exists,
 * an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TariffD3
    {
        bool Exists();
        int Add(Park_TariffD3 model);
        bool Update(Park_TariffD3 model);
        bool Delete(int AutoID);
        Park_TariffD3 GetModel(int AutoID);
        IList<Park_TariffD3> GetList();
        IList<Park_TariffD3> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
