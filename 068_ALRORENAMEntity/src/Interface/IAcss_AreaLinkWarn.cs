// DAL interface, its members taken from the data-access class Acss_AreaLinkWarn that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_AreaLinkWarn
    {
        /// <summary>
        /// Records are keyed by a long AutoID throughout: Exists, Delete and GetModel all take it,
        /// and Add returns it.
        /// </summary>
        bool Exists(long AutoID);
        long Add(ALROREN.AM.Entity.Acss_AreaLinkWarn model);
        bool Update(ALROREN.AM.Entity.Acss_AreaLinkWarn model);
        bool Delete(long AutoID);
        ALROREN.AM.Entity.Acss_AreaLinkWarn GetModel(long AutoID);
        IList<ALROREN.AM.Entity.Acss_AreaLinkWarn> GetList();
        /// <summary>
        /// RecordCount is passed by ref so the implementation can hand back the total number of
        /// records alongside one page of PageSize rows.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_AreaLinkWarn> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
