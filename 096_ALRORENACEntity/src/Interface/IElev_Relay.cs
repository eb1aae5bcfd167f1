// DAL interface, its members taken from the data-access class Elev_Relay that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Collections.Generic;

namespace ALROREN.AC.Interface
{
    public interface IElev_Relay
    {
        bool Exists();
        int Add(ALROREN.AC.Entity.Elev_Relay model);
        bool Update(ALROREN.AC.Entity.Elev_Relay model);
        bool Delete(int autoID);
        ALROREN.AC.Entity.Elev_Relay GetModel(int autoID);
        IList<ALROREN.AC.Entity.Elev_Relay> GetList();
        IList<ALROREN.AC.Entity.Elev_Relay> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
        IList<VW_Elev_Relay> GetListVW(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
        string GetRelayNoByActualFloorNo(int cellId,string actualFloorNo);
    }
}
