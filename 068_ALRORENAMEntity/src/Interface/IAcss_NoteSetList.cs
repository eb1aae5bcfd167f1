// DAL interface, its members taken from the data-access class Acss_NoteSetList that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// It has the same long-keyed shape as IAcss_NoteSet: an int argument converts implicitly to
    /// the long AutoID, but the long that Add returns needs an explicit cast to go into an int.
    /// </summary>
    public interface IAcss_NoteSetList
    {
        bool Exists();
        long Add(ALROREN.AM.Entity.Acss_NoteSetList model);
        bool Update(ALROREN.AM.Entity.Acss_NoteSetList model);
        bool Delete(long AutoID);
        ALROREN.AM.Entity.Acss_NoteSetList GetModel(long AutoID);
        IList<ALROREN.AM.Entity.Acss_NoteSetList> GetList();
        IList<ALROREN.AM.Entity.Acss_NoteSetList> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount);
    }
}
