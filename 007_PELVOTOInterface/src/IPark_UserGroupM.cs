/*
 * Defines data access for Park_UserGroupM records; Exists checks a GroupName with an optional
 * AutoID that defaults to 0, while Delete and GetModel take a GroupID instead.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_UserGroupM
    {
        bool Exists(string GroupName, int AutoID = 0);
        int Add(Park_UserGroupM model);
        bool Update(Park_UserGroupM model);
        bool Delete(int GroupID);
        Park_UserGroupM GetModel(int GroupID);
        IList<Park_UserGroupM> GetList();
        IList<Park_UserGroupM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
