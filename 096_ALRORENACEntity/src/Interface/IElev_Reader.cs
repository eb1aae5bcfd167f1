// DAL interface, its members taken from the data-access class Elev_Reader that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    /// <summary>
    /// The members match IElev_GrantD, applied to the Elev_Reader entity, which is named in full
    /// because the implementing data-access class has that short name.
    /// </summary>
    public interface IElev_Reader
    {
        bool Exists();
        int Add(ALROREN.AC.Entity.Elev_Reader model);
        bool Update(ALROREN.AC.Entity.Elev_Reader model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_Reader GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_Reader> GetList();
        /// <summary>
        /// RecordCount is a ref parameter, so the caller's variable receives the count that the
        /// implementation writes.
        /// </summary>
        IList<ALROREN.AC.Entity.Elev_Reader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
