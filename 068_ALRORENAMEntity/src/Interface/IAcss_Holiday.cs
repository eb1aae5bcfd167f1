// DAL interface, its members taken from the data-access class Acss_Holiday that implements it.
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
    /// Holidays are keyed by an int AutoID, which Add returns and Delete and GetModel take; Exists
    /// checks a HolidayName together with an AutoID.
    /// </summary>
    public interface IAcss_Holiday
    {
        bool Exists(string HolidayName,int AutoID);
        int Add(ALROREN.AM.Entity.Acss_Holiday model);
        bool Update(ALROREN.AM.Entity.Acss_Holiday model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_Holiday GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_Holiday> GetList();
        /// <summary>
        /// Where and OrderBy are plain strings handed to the implementation, and the caller's
        /// RecordCount must be assigned before the call because it is passed by ref.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_Holiday> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
