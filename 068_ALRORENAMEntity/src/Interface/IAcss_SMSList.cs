// DAL interface, its members taken from the data-access class Acss_SMSList that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keyed by the long AutoID that Add returns and that Delete and GetModel take again; Exists
    /// has no parameters to name a record.
    /// </summary>
    public interface IAcss_SMSList
    {
        bool Exists();
        long Add(ALROREN.AM.Entity.Acss_SMSList model);
        bool Update(ALROREN.AM.Entity.Acss_SMSList model);
        bool Delete(long AutoID);
        ALROREN.AM.Entity.Acss_SMSList GetModel(long AutoID);
        IList<ALROREN.AM.Entity.Acss_SMSList> GetList();
        /// <summary>
        /// Paged by int PageSize and PageIndex, with the Where and OrderBy strings passed to the
        /// implementation and RecordCount coming back through ref.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_SMSList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
