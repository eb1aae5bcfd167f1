/*
 * Defines data access for Pub_AuditMemo records keyed by int AutoId, with a parameterless Exists,
 * add, update, delete, fetch and two list forms.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AuditMemo
    {
        bool Exists();
        int Add(Pub_AuditMemo model);
        bool Update(Pub_AuditMemo model);
        bool Delete(int AutoId);
        Pub_AuditMemo GetModel(int AutoId);
        IList<Pub_AuditMemo> GetList();
        IList<Pub_AuditMemo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
