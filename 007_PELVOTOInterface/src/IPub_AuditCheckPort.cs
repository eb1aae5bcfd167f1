/*
 * Defines data access for Pub_AuditCheckPort records keyed by the string CheckPortNo; Add returns
 * void, so no generated id can be read back after an insert.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_AuditCheckPort
    {
        bool Exists(string CheckPortNo);
        void Add(Pub_AuditCheckPort model);
        bool Update(Pub_AuditCheckPort model);
        bool Delete(string CheckPortNo);
        Pub_AuditCheckPort GetModel(string CheckPortNo);
        IList<Pub_AuditCheckPort> GetList();
        IList<Pub_AuditCheckPort> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
