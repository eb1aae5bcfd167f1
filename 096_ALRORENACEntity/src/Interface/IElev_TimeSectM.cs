// DAL interface, its members taken from the data-access class Elev_TimeSectM that implements it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Data;

namespace ALROREN.AC.Interface
{
    public interface IElev_TimeSectM
    {
        bool Exists(string GroupName, int GroupID);
        void Add(ALROREN.AC.Entity.Elev_TimeSectM model);
        bool CopyElevTimeSectM(int id, int OperID);
        bool Update(ALROREN.AC.Entity.Elev_TimeSectM model);
        bool Delete(int GroupID);
        ALROREN.AC.Entity.Elev_TimeSectM GetModel(int GroupID);
        IList<ALROREN.AC.Entity.Elev_TimeSectM> GetList();
        IList<ALROREN.AC.Entity.Elev_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
