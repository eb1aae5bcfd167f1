// DAL interface, its members taken from the data-access class Acss_MainCtrl that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ALROREN.AM.Entity;
using System.Collections.Generic;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keyed by an int AutoID; the MainCtrlNo string appears only in Exists, beside an AutoID, and
    /// GetModel takes the int key rather than that number.
    /// </summary>
    public interface IAcss_MainCtrl
    {
        bool Exists(string MainCtrlNo, int AutoID);
        int Add(ALROREN.AM.Entity.Acss_MainCtrl model);
        bool Update(ALROREN.AM.Entity.Acss_MainCtrl model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_MainCtrl GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_MainCtrl> GetList();
        /// <summary>
        /// Paging uses int PageSize and PageIndex with free-text Where and OrderBy, and a value is
        /// written back through the ref RecordCount.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_MainCtrl> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
