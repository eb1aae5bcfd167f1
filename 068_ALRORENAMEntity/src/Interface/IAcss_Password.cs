// DAL interface, its members taken from the data-access class Acss_Password that implements it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Imports no Entity namespace, so Acss_Password is fully qualified; keys are the int AutoID
    /// that Add returns and Delete and GetModel take.
    /// </summary>
    public interface IAcss_Password
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_Password model);
        bool Update(ALROREN.AM.Entity.Acss_Password model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_Password GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_Password> GetList();
        /// <summary>
        /// The page comes back as an IList, and RecordCount, a ref argument, must be assigned
        /// before the call.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_Password> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
