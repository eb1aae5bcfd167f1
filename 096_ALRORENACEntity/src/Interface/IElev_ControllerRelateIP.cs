// DAL interface, its members taken from the data-access class Elev_ControllerRelateIP that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Collections.Generic;

namespace ALROREN.AC.Interface
{
    public interface IElev_ControllerRelateIP
    {
        int Add(ALROREN.AC.Entity.Elev_ControllerRelateIP model);
        bool Update(ALROREN.AC.Entity.Elev_ControllerRelateIP model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_ControllerRelateIP GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_ControllerRelateIP> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
