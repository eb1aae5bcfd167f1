// DAL interface, its members taken from the data-access class Acss_LineSetM that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ALROREN.AM.Entity;
using System.Collections.Generic;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// It has the same member shape as IAcss_LineSet but is typed to Acss_LineSetM: Exists checks a
    /// LineName alone, and records are keyed by the int AutoID from Add.
    /// </summary>
    public interface IAcss_LineSetM
    {
        bool Exists(string LineName);
        int Add(ALROREN.AM.Entity.Acss_LineSetM model);
        bool Update(ALROREN.AM.Entity.Acss_LineSetM model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_LineSetM GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_LineSetM> GetList();
        /// <summary>
        /// Because RecordCount is ref, callers must assign it first, and the implementation may
        /// overwrite it.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_LineSetM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
