/*
 * Defines data access for Pub_AuditProcessM records keyed by int CheckProcessId, with a
 * parameterless Exists, an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AuditProcessM
    {
        bool Exists();
        int Add(Pub_AuditProcessM model);
        bool Update(Pub_AuditProcessM model);
        bool Delete(int CheckProcessId);
        Pub_AuditProcessM GetModel(int CheckProcessId);
        IList<Pub_AuditProcessM> GetList();
        IList<Pub_AuditProcessM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
