// DAL interface, its members taken from the data-access class Acss_GrantM that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keyed by the int AutoID that Add returns and that Delete, GetModel and CopyAcssGrantM take;
    /// CopyAcssGrantM also takes a COperID and returns only a bool.
    /// </summary>
    public interface IAcss_GrantM
    {
        bool Exists(string GrantName,int AutoID);
        int Add(ALROREN.AM.Entity.Acss_GrantM model);
        bool Update(ALROREN.AM.Entity.Acss_GrantM model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_GrantM GetModel(int AutoID);
        bool CopyAcssGrantM(int AutoID, int COperID);
        IList<ALROREN.AM.Entity.Acss_GrantM> GetList();
        /// <summary>
        /// The page comes back as the result, and RecordCount, a ref argument that must be assigned
        /// before the call, carries a second value back.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_GrantM> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
