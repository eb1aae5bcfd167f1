// DAL interface, its members taken from the data-access class Acss_GrantD that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Its entity types come from MELTERIA.Entity, not the imported ALROREN.AM.Entity, so
    /// implementers and callers must pass and return exactly those types.
    /// </summary>
    public interface IAcss_GrantD
    {
        bool Exists();
        int Add(MELTERIA.Entity.Acss_GrantD model);
        bool Update(MELTERIA.Entity.Acss_GrantD model);
        bool Delete(int AutoID);
        MELTERIA.Entity.Acss_GrantD GetModel(int AutoID);
        IList<MELTERIA.Entity.Acss_GrantD> GetList();
        IList<MELTERIA.Entity.Acss_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// DeleteNew and AddNew work by a controllerNo string rather than by AutoID, and
        /// GetGrantIDByRoomID takes the room id as a string and returns grant ids as
        /// List&lt;int&gt;.
        /// </summary>
        bool DeleteNew(string controllerNo);
        bool AddNew(string controllerNo, int grantID);
        List<int> GetGrantIDByRoomID(string roomid);
    }
}
