// DAL interface, its members taken from the data-access class Elev_TmpState that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Collections.Generic;

namespace ALROREN.AC.Interface
{
    public interface IElev_TmpState
    {
        bool Exists();
        int Add(ALROREN.AC.Entity.Elev_TmpState model);
        bool Update(ALROREN.AC.Entity.Elev_TmpState model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_TmpState GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_TmpState> GetList();
        IList<ALROREN.AC.Entity.Elev_TmpState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
