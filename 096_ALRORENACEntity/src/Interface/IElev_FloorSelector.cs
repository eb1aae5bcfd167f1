// DAL interface, its members taken from the data-access class Elev_FloorSelector that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Collections.Generic;

namespace ALROREN.AC.Interface
{
    public interface IElev_FloorSelector
    {
        bool Exists();
        bool ExistsAddress(int autoId,string controllerNo,int address);
        bool ExistsName(int autoId,string controllerNo, string name);
        int Add(ALROREN.AC.Entity.Elev_FloorSelector model);
        bool Update(ALROREN.AC.Entity.Elev_FloorSelector model);
        bool Delete(int autoID);
        ALROREN.AC.Entity.Elev_FloorSelector GetModel(int autoID);
        int GetMaxAddress(string controllerNo);
        IList<ALROREN.AC.Entity.Elev_FloorSelector> GetList();
        IList<ALROREN.AC.Entity.Elev_FloorSelector> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
