// DAL interface, its members taken from the data-access class Elev_IORecord that implements it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Data;

namespace ALROREN.AC.Interface
{
    public interface IElev_IORecord
    {
        bool Exists();
        long Add(ALROREN.AC.Entity.Elev_IORecord model);
        bool Update(ALROREN.AC.Entity.Elev_IORecord model);
        bool Delete(long AutoID);
        ALROREN.AC.Entity.Elev_IORecord GetModel(long AutoID);
        IList<ALROREN.AC.Entity.Elev_IORecord> GetList();
        IList<ALROREN.AC.Entity.Elev_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
