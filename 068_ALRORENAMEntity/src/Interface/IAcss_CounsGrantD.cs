// DAL interface, its members taken from the data-access class Acss_CounsGrantD that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_CounsGrantD
    {
        /// <summary>
        /// Exists takes no arguments, so it cannot test a particular record; GetModel and Delete
        /// use an int AutoID, the same type Add returns.
        /// </summary>
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_CounsGrantD model);
        bool Update(ALROREN.AM.Entity.Acss_CounsGrantD model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_CounsGrantD GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_CounsGrantD> GetList();
        /// <summary>
        /// Because RecordCount is passed by ref, the caller's variable must be assigned before the
        /// call, and it carries the implementation's second result back.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_CounsGrantD> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
}
