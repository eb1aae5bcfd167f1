/*
 * Defines data access for Pub_PCSet records by long AutoID or by the string PCNo; Exists checks
 * PCNo, HostName and IPAddress together, with an optional int AutoID defaulting to 0.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_PCSet
    {
        bool Exists(string PCNo, string HostName, string IPAddress,int AutoID = 0);
        long Add(Pub_PCSet model);
        bool Update(Pub_PCSet model);
        bool Delete(long AutoID);
        Pub_PCSet GetModel(long AutoID);
        bool Delete(string PCNo);
        Pub_PCSet GetModel(string PCNo); 
        IList<Pub_PCSet> GetList();
        IList<Pub_PCSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
