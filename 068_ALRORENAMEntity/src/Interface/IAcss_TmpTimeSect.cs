// DAL interface, its members taken from the data-access class Acss_TmpTimeSect that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Add returns the int AutoID that Delete and GetModel use; Exists takes no arguments and
    /// cannot point at one record.
    /// </summary>
    public interface IAcss_TmpTimeSect
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_TmpTimeSect model);
        bool Update(ALROREN.AM.Entity.Acss_TmpTimeSect model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_TmpTimeSect GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_TmpTimeSect> GetList();
        /// <summary>
        /// Where and OrderBy are plain text for the implementation, and RecordCount comes back
        /// through ref.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_TmpTimeSect> GetList(int PageSize,int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
