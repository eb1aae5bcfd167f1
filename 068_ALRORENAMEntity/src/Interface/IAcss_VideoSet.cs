// DAL interface, its members taken from the data-access class Acss_VideoSet that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Exists checks a WorkStationNo together with an AutoID and a VideoNo; records are keyed by
    /// the int AutoID from Add.
    /// </summary>
    public interface IAcss_VideoSet
    {
        bool Exists(string WorkStationNo,int AutoID,int VideoNo);
        int Add(ALROREN.AM.Entity.Acss_VideoSet model);
        bool Update(ALROREN.AM.Entity.Acss_VideoSet model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_VideoSet GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss_VideoSet> GetList();
        /// <summary>
        /// RecordCount must be assigned before the call because it is ref, and the implementation
        /// writes it back.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_VideoSet> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
