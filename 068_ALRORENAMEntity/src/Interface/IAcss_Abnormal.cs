// DAL interface, its members taken from the data-access class Acss_Abnormal that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_Abnormal
    {
        bool Exists();
        /// <summary>
        /// Add returns the new record's key as a long, the same type that Delete and GetModel take.
        /// </summary>
        long Add(ALROREN.AM.Entity.Acss_Abnormal model);
        bool Update(ALROREN.AM.Entity.Acss_Abnormal model);
        bool Delete(long AutoID);
        ALROREN.AM.Entity.Acss_Abnormal GetModel(long AutoID);
        IList<ALROREN.AM.Entity.Acss_Abnormal> GetList();
        /// <summary>
        /// PageSize and PageIndex pick the page, Where and OrderBy arrive as text, and RecordCount
        /// is passed by ref so the total count can come back with the page.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_Abnormal> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
