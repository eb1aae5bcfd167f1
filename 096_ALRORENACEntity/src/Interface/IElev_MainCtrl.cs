// DAL interface, its members taken from the data-access class Elev_MainCtrl that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Collections.Generic;

namespace ALROREN.AC.Interface
{
    /// <summary>
    /// Unlike IElev_GrantD and IElev_Reader, Add returns nothing here, and Delete and GetModel take
    /// no AutoID, so a caller cannot name a row through them.
    /// </summary>
    public interface IElev_MainCtrl
    {
        bool Exists();
        void Add(ALROREN.AC.Entity.Elev_MainCtrl model);
        bool Update(ALROREN.AC.Entity.Elev_MainCtrl model);
        bool Delete();
        ALROREN.AC.Entity.Elev_MainCtrl GetModel();
        IList<ALROREN.AC.Entity.Elev_MainCtrl> GetList();
        /// <summary>
        /// The paged GetList takes the filter and the sort order as plain strings, and returns a
        /// count through the ref parameter RecordCount.
        /// </summary>
        IList<ALROREN.AC.Entity.Elev_MainCtrl> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
