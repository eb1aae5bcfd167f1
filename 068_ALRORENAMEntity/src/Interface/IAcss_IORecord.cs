// DAL interface, its members taken from the data-access class Acss_IORecord that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keys are long, not int: Add returns a long AutoID, and Delete and GetModel take one. The
    /// main entity types come from MELTERIA.Entity, while GetListVW returns the unqualified
    /// VW_Acss_IORecord.
    /// </summary>
    public interface IAcss_IORecord
    {
        bool Exists();
        bool CheckSameDoor(string ControllerNo,int DoorNo);
        long Add(MELTERIA.Entity.Acss_IORecord model);
        bool Update(MELTERIA.Entity.Acss_IORecord model);
        bool Delete(long AutoID);
        MELTERIA.Entity.Acss_IORecord GetModel(long AutoID);
        IList<MELTERIA.Entity.Acss_IORecord> GetList();
        IList<MELTERIA.Entity.Acss_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<VW_Acss_IORecord> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// GetCardRecord and GetExceptionEvent return untyped DataTable results for a where string,
        /// so callers read their columns by name or index rather than through entity properties.
        /// </summary>
        DataTable GetCardRecord(string where);
        DataTable GetExceptionEvent(string where);
    }
}
