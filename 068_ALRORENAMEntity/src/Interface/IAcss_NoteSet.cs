// DAL interface, its members taken from the data-access class Acss_NoteSet that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keys are long: Add returns a long AutoID and Delete and GetModel take one, so narrowing that
    /// key to int loses any value above int.MaxValue.
    /// </summary>
    public interface IAcss_NoteSet
    {
        bool Exists();
        long Add(ALROREN.AM.Entity.Acss_NoteSet model);
        bool Update(ALROREN.AM.Entity.Acss_NoteSet model);
        bool Delete(long AutoID);
        ALROREN.AM.Entity.Acss_NoteSet GetModel(long AutoID);
        IList<ALROREN.AM.Entity.Acss_NoteSet> GetList();
        /// <summary>
        /// RecordCount stays an int even though the record keys are long.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_NoteSet> GetList(int PageSize, int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
