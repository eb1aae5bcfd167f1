// DAL interface, its members taken from the data-access class Acss_MapSetD that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Add returns the int AutoID that Delete and GetModel take; Exists has no parameters.
    /// </summary>
    public interface IAcss_MapSetD
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_MapSetD model);
        bool Update(ALROREN.AM.Entity.Acss_MapSetD model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_MapSetD GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_MapSetD> GetList();
        /// <summary>
        /// Passing RecordCount by ref requires an assigned variable at the call, and its value
        /// afterwards comes from the implementation.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_MapSetD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
