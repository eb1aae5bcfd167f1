// DAL interface written for the build from the calls its business-layer class makes; no data-access class implements it yet, so the factory hands back null for it.
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Interface
{
    public interface IAccs_UserGroup
    {
        bool Exists(string GroupName);
        void Add(ALROREN.AM.Entity.Accs_UserGroup model);
        bool Update(ALROREN.AM.Entity.Accs_UserGroup model);
        bool Delete(string GroupName);
        ALROREN.AM.Entity.Accs_UserGroup GetModel(string GroupName);
        IList<ALROREN.AM.Entity.Accs_UserGroup> GetList();
        IList<ALROREN.AM.Entity.Accs_UserGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
