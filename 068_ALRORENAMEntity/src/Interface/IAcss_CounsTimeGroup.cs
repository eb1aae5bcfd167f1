// DAL interface, its members taken from the data-access class Acss_CounsTimeGroup that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Unlike most interfaces here, this one imports no Entity namespace, so every entity type is
    /// written fully qualified.
    /// </summary>
    public interface IAcss_CounsTimeGroup
    {
        /// <summary>
        /// autoId defaults to 0 at the call site, so Exists(name) passes 0; a changed default
        /// reaches callers only once they are recompiled.
        /// </summary>
        bool Exists(string groupName, int autoId = 0);
        int Add(ALROREN.AM.Entity.Acss_CounsTimeGroup model);
        bool Update(ALROREN.AM.Entity.Acss_CounsTimeGroup model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_CounsTimeGroup GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_CounsTimeGroup> GetList();
        IList<ALROREN.AM.Entity.Acss_CounsTimeGroup> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
