// DAL interface, its members taken from the data-access class Acss_LineSetD that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Exists takes no arguments; Add returns the int AutoID that Delete and GetModel accept.
    /// </summary>
    public interface IAcss_LineSetD
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_LineSetD model);
        bool Update(ALROREN.AM.Entity.Acss_LineSetD model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_LineSetD GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_LineSetD> GetList();
        /// <summary>
        /// The page list is the return value, and RecordCount, passed by ref, must hold a value
        /// before the call and carries a second result back.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_LineSetD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
