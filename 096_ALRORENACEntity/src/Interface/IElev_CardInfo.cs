// DAL interface, its members taken from the data-access class Elev_CardInfo that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AC.Entity;

namespace ALROREN.AC.Interface
{
    public interface IElev_CardInfo
    {
        bool Exists(string CardNo);
        void Add(ALROREN.AC.Entity.Elev_CardInfo model);
        bool Update(ALROREN.AC.Entity.Elev_CardInfo model);
        bool Delete(string CardNo);
        ALROREN.AC.Entity.Elev_CardInfo GetModel(string CardNo);
        IList<ALROREN.AC.Entity.Elev_CardInfo> GetList();
        IList<ALROREN.AC.Entity.Elev_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
