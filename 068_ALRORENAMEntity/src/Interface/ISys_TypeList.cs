// DAL interface, its members taken from the data-access class Sys_TypeList that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using System.Linq;

namespace ALROREN.AM.Interface
{
    public interface ISys_TypeList
    {
        bool Exists(int LangID, string SysType, int ItemID, string ItemName);
        /// <summary>
        /// Add returns a long, while Update and Delete return bool; Delete and GetModel both take
        /// the long AutoID.
        /// </summary>
        long Add(ALROREN.AM.Entity.Sys_TypeList model);
        bool Update(ALROREN.AM.Entity.Sys_TypeList model);
        bool Delete(long AutoID);
        ALROREN.AM.Entity.Sys_TypeList GetModel(long AutoID);
        IList<ALROREN.AM.Entity.Sys_TypeList> GetList();
        /// <summary>
        /// This overload takes RecordCount by ref, so the implementation can write a count back
        /// beside the returned page; the parameterless GetList overload takes no filter at all.
        /// </summary>
        IList<ALROREN.AM.Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// sysTypes is a List&lt;string&gt;, so one call can ask for several SysType values.
        /// </summary>
        IList<ALROREN.AM.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes);
    }
}
