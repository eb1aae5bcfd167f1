// DAL interface, its members taken from the data-access class Elev_TimeSectD that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    public interface IElev_TimeSectD
    {
        bool Exists();
        int Add(ALROREN.AC.Entity.Elev_TimeSectD model);
        bool Update(ALROREN.AC.Entity.Elev_TimeSectD model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_TimeSectD GetModel(int AutoID);
        ALROREN.AC.Entity.Elev_TimeSectD GetModel(int GroupID, int WeekNo);
        IList<ALROREN.AC.Entity.Elev_TimeSectD> GetList();
        IList<ALROREN.AC.Entity.Elev_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
