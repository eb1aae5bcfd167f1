// DAL interface, its members taken from the data-access class Elev_GrantM that implements it.
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    public interface IElev_GrantM
    {
        bool Exists(string GrantName, int AutoID);
        int Add(ALROREN.AC.Entity.Elev_GrantM model);
        bool Update(ALROREN.AC.Entity.Elev_GrantM model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_GrantM GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_GrantM> GetList();
        IList<ALROREN.AC.Entity.Elev_GrantM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
