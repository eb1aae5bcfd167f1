// DAL interface, its members taken from the data-access class Elev_Holiday that implements it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Data;

namespace ALROREN.AC.Interface
{
    public interface IElev_Holiday
    {
        bool Exists(string HolidayName, int AutoID);
        int Add(ALROREN.AC.Entity.Elev_Holiday model);
        bool Update(ALROREN.AC.Entity.Elev_Holiday model);
        bool Delete(int AutoID);
        ALROREN.AC.Entity.Elev_Holiday GetModel(int AutoID);
        IList<ALROREN.AC.Entity.Elev_Holiday> GetList();
        IList<ALROREN.AC.Entity.Elev_Holiday> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
