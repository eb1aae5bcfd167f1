/*
 * Defines data access for Pub_ReportFilter records keyed by int AutoID, with a parameterless
 * Exists, an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_ReportFilter
    {
        bool Exists();
        int Add(Pub_ReportFilter model);
        bool Update(Pub_ReportFilter model);
        bool Delete(int AutoID);
        Pub_ReportFilter GetModel(int AutoID);
        IList<Pub_ReportFilter> GetList();
        IList<Pub_ReportFilter> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
