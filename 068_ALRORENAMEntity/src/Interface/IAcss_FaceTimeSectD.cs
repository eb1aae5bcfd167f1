// DAL interface, its members taken from the data-access class Acss_FaceTimeSectD that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Rows are reached either by the int AutoID that Add returns or by a GroupID and WeekNo pair,
    /// and both GetModel overloads take only ints.
    /// </summary>
    public interface IAcss_FaceTimeSectD
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_FaceTimeSectD model);
        bool Update(ALROREN.AM.Entity.Acss_FaceTimeSectD model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_FaceTimeSectD GetModel(int AutoID);
        /// <summary>
        /// GetModel(5) binds to the AutoID overload and GetModel(5, 1) to this one, so the argument
        /// count alone picks between them.
        /// </summary>
        ALROREN.AM.Entity.Acss_FaceTimeSectD GetModel(int GroupID, int WeekNo);
        IList<ALROREN.AM.Entity.Acss_FaceTimeSectD> GetList();
        IList<ALROREN.AM.Entity.Acss_FaceTimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
