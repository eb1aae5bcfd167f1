// DAL interface, its members taken from the data-access class Acss_CtrlGroup that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Records are keyed by an int GroupID: Add returns it, Delete and GetModel take it, and Exists
    /// takes it together with the GroupName checked.
    /// </summary>
    public interface IAcss_CtrlGroup
    {
        bool Exists(string GroupName,int GroupID);
        int Add(ALROREN.AM.Entity.Acss_CtrlGroup model);
        bool Update(ALROREN.AM.Entity.Acss_CtrlGroup model);
        bool Delete(int GroupID);
        ALROREN.AM.Entity.Acss_CtrlGroup GetModel(int GroupID);
        IList<ALROREN.AM.Entity.Acss_CtrlGroup> GetList();
        /// <summary>
        /// The page list comes back as the return value; RecordCount is passed by ref, so the
        /// caller must assign it first.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_CtrlGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
