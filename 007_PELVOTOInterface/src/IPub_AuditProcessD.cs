/*
 * Defines data access for Pub_AuditProcessD records keyed by int AutoId, with a parameterless
 * Exists, an Add returning int, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AuditProcessD
    {
        bool Exists();
        int Add(Pub_AuditProcessD model);
        bool Update(Pub_AuditProcessD model);
        bool Delete(int AutoId);
        Pub_AuditProcessD GetModel(int AutoId);
        IList<Pub_AuditProcessD> GetList();
        IList<Pub_AuditProcessD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
