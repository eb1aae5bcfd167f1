// DAL interface, its members taken from the data-access class Elev_GrantD that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    /// <summary>
    /// The entity type is named in full, as ALROREN.AC.Entity.Elev_GrantD, because the data-access
    /// class that implements this interface has the same short name.
    /// </summary>
    public interface IElev_GrantD
    {
        /// <summary>
        /// Exists takes no key, while Delete and GetModel both take an AutoID.
        /// </summary>
        bool Exists();
        int Add(ALROREN.AC.Entity.Elev_GrantD model);
        bool Update(ALROREN.AC.Entity.Elev_GrantD model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_GrantD GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_GrantD> GetList();
        /// <summary>
        /// RecordCount is passed by ref, so the implementation can write a count back to the
        /// caller.
        /// </summary>
        IList<ALROREN.AC.Entity.Elev_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
