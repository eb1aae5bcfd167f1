// DAL interface, its members taken from the data-access class Acss_VGrantM that implements it.
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keyed by an int AutoID, with GetModelByGrantName as a second lookup by name; lists come back
    /// as List&lt;T&gt;, either paged through GetListByPage or whole through GetAll.
    /// </summary>
    public interface IAcss_VGrantM
    {
        bool Exists(string GrantName, int AutoID);
        /// <summary>
        /// IsUsed answers for one grantId and Exists for a name with an AutoID, and both return
        /// only a bool.
        /// </summary>
        bool IsUsed(int grantId);
        int Add(ALROREN.AM.Entity.Acss_VGrantM model);
        bool Update(ALROREN.AM.Entity.Acss_VGrantM model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_VGrantM GetModel(int AutoID);
        ALROREN.AM.Entity.Acss_VGrantM GetModelByGrantName(string grantName);
        List<ALROREN.AM.Entity.Acss_VGrantM> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        List<ALROREN.AM.Entity.Acss_VGrantM> GetAll();
    }
}
