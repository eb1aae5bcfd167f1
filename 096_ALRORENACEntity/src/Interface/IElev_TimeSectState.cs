// DAL interface, its members taken from the data-access class Elev_TimeSectState that implements it.
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    public interface IElev_TimeSectState
    {
        bool Exists();
        int Add(ALROREN.AC.Entity.Elev_TimeSectState model);
        bool Update(ALROREN.AC.Entity.Elev_TimeSectState model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_TimeSectState GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_TimeSectState> GetList();
        IList<ALROREN.AC.Entity.Elev_TimeSectState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
