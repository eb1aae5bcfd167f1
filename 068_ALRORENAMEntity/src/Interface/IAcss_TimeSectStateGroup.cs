// DAL interface, its members taken from the data-access class Acss_TimeSectStateGroup that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keyed by an int AutoID, which Add returns and Delete and GetModel take; Exists checks a
    /// GroupName together with an AutoID.
    /// </summary>
    public interface IAcss_TimeSectStateGroup
    {
        bool Exists(string GroupName,int AutoID);
        int Add(ALROREN.AM.Entity.Acss_TimeSectStateGroup model);
        bool Update(ALROREN.AM.Entity.Acss_TimeSectStateGroup model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_TimeSectStateGroup GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> GetList();
        /// <summary>
        /// RecordCount is ref, so it must be assigned before the call, and the implementation sets
        /// its value afterwards.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
