// DAL interface, its members taken from the data-access class Acss_LineSet that implements it.
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// No Entity namespace is imported here, so entity types are fully qualified; records are keyed
    /// by the int AutoID that Add returns.
    /// </summary>
    public interface IAcss_LineSet
    {
        /// <summary>
        /// Exists takes only a LineName and no id beside it, unlike the name checks in several
        /// other interfaces here.
        /// </summary>
        bool Exists(string LineName);
        int Add(ALROREN.AM.Entity.Acss_LineSet model);
        bool Update(ALROREN.AM.Entity.Acss_LineSet model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_LineSet GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_LineSet> GetList();
        IList<ALROREN.AM.Entity.Acss_LineSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
