/*
 * Defines data access for Pub_Node records keyed by int AutoID; Exists checks NodeNo, Address and
 * ModuleID, with AutoID optional and defaulting to 0.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_Node
    {
        bool Exists(string NodeNo, int Address, int ModuleID, int AutoID = 0);
        int Add(Pub_Node model);
        bool Update(Pub_Node model);
        bool Delete(int AutoID);
        Pub_Node GetModel(int AutoID);
        IList<Pub_Node> GetList();
        IList<Pub_Node> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
