/*
 * Defines data access for Park_TariffM records keyed by an int TariffID, a parameter name also
 * taken by IPark_TariffD2.Exists and IPark_TariffMSeg.Exists.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TariffM
    {
        bool Exists();
        int Add(Park_TariffM model);
        bool Update(Park_TariffM model);
        bool Delete(int TariffID);
        Park_TariffM GetModel(int TariffID);
        IList<Park_TariffM> GetList();
        IList<Park_TariffM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
