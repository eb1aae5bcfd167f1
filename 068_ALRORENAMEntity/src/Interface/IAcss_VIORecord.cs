// DAL interface, its members taken from the data-access class Acss_VIORecord that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Entity.Acss_VIORecord resolves to ALROREN.AM.Entity because the enclosing namespace
    /// ALROREN.AM is searched for Entity; keys are long.
    /// </summary>
    public interface IAcss_VIORecord
    {
        bool Exists(long AutoID);
        long Add(Entity.Acss_VIORecord model);
        bool Update(Entity.Acss_VIORecord model);
        bool Delete(long AutoID);
        /// <summary>
        /// DeleteList takes its ids as one string rather than a collection, so the caller builds
        /// that text in whatever form the implementation reads.
        /// </summary>
        bool DeleteList(string AutoIDlist);
        Entity.Acss_VIORecord GetModel(long AutoID);
        List<Entity.Acss_VIORecord> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        DataTable GetExportData(string @where);
        /// <summary>
        /// BulkCopyRecord takes a DataTable and returns an int, while GetExportData returns a
        /// DataTable for a where string.
        /// </summary>
        int BulkCopyRecord(DataTable dt);
    }
}
