/*
 * Defines data access for Sys_TypeList entries keyed by long AutoID; entries can also be fetched
 * by sysType and itemID, and Exists also checks LangID and ItemName.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface ISys_TypeList
    {
        bool Exists(int LangID, string SysType, int ItemID, string ItemName);
        long Add(Sys_TypeList model);
        bool Update(Sys_TypeList model);
        bool Delete(long AutoID);
        Sys_TypeList GetModel(long AutoID);
        Sys_TypeList GetModel(string sysType, int itemID);
        IList<Sys_TypeList> GetList();
        IList<Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
