// DAL interface, its members taken from the data-access class Acss_TimeSectD that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Rows are found by the int AutoID from Add or by a GroupID and WeekNo pair, and GetSectTime
    /// returns Acss_TimeSectStages objects for a groupId.
    /// </summary>
    public interface IAcss_TimeSectD
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_TimeSectD model);
        bool Update(ALROREN.AM.Entity.Acss_TimeSectD model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_TimeSectD GetModel(int AutoID);
        ALROREN.AM.Entity.Acss_TimeSectD GetModel(int GroupID, int WeekNo);
        IList<ALROREN.AM.Entity.Acss_TimeSectD> GetList();
        IList<ALROREN.AM.Entity.Acss_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<ALROREN.AM.Entity.Acss_TimeSectStages> GetSectTime(int groupId);
        /// <summary>
        /// Returns nothing and takes an Acss_TimeSectStages, the same type GetSectTime returns,
        /// written here unqualified through the ALROREN.AM.Entity import.
        /// </summary>
        void UpdateSegNo(int segNo, Acss_TimeSectStages sectTime);
    }
}
