// DAL interface, its members taken from the data-access class Acss_UserGrant that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Records are keyed by the int AutoID from Add; Exists has no parameters, so it checks no
    /// particular grant.
    /// </summary>
    public interface IAcss_UserGrant
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_UserGrant model);
        bool Update(ALROREN.AM.Entity.Acss_UserGrant model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_UserGrant GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_UserGrant> GetList();
        /// <summary>
        /// The returned IList holds one page, and the caller's RecordCount, which must be assigned
        /// before the call, is written through ref.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_UserGrant> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
