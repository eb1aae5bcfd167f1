// DAL interface, its members taken from the data-access class Acss_CounsGrantM that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_CounsGrantM
    {
        /// <summary>
        /// Takes the name checked together with an int autoID, the same key type that Add returns
        /// and that Delete, GetModel and CopyAcssGrantM accept.
        /// </summary>
        bool Exists(string grantName, int autoID);
        int Add(ALROREN.AM.Entity.Acss_CounsGrantM model);
        bool Update(ALROREN.AM.Entity.Acss_CounsGrantM model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_CounsGrantM GetModel(int AutoID);
        /// <summary>
        /// Returns only a bool and no new key, so a caller that needs the id of the new record must
        /// find it another way, for example through GetList.
        /// </summary>
        bool CopyAcssGrantM(int AutoID, int COperID);
        IList<ALROREN.AM.Entity.Acss_CounsGrantM> GetList();
        IList<ALROREN.AM.Entity.Acss_CounsGrantM> GetList(int PageSize, int PageIndex, string Where,string OrderBy, ref int RecordCount);
    }
}
