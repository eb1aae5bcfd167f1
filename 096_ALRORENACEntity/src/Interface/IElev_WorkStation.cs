// DAL interface, its members taken from the data-access class Elev_WorkStation that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    public interface IElev_WorkStation
    {
        bool Exists(string WorkStationNo);
        void Add(ALROREN.AC.Entity.Elev_WorkStation model);
        bool Update(ALROREN.AC.Entity.Elev_WorkStation model);
        bool Delete(string WorkStationNo);
        ALROREN.AC.Entity.Elev_WorkStation GetModel(string WorkStationNo);
        IList<ALROREN.AC.Entity.Elev_WorkStation> GetList();
        IList<ALROREN.AC.Entity.Elev_WorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
