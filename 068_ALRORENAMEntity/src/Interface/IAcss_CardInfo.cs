// DAL interface, its members taken from the data-access class Acss_CardInfo that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_CardInfo
    {
        bool Exists();
        /// <summary>
        /// Add returns nothing; a card is found again by the same string CardNo that Delete and
        /// GetModel take.
        /// </summary>
        void Add(ALROREN.AM.Entity.Acss_CardInfo model);
        bool Update(ALROREN.AM.Entity.Acss_CardInfo model);
        bool Delete(string CardNo);
        ALROREN.AM.Entity.Acss_CardInfo GetModel(string CardNo);
        IList<ALROREN.AM.Entity.Acss_CardInfo> GetList();
        IList<ALROREN.AM.Entity.Acss_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Takes the same paging arguments as GetList, but the rows come back as VW_AcssCardInfo
        /// from the MELTERIA.Entity namespace instead of Acss_CardInfo.
        /// </summary>
        IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Takes a card id as a string and answers only yes or no, without returning the record.
        /// </summary>
        bool CardIsInData(string cardId);
    }
}
