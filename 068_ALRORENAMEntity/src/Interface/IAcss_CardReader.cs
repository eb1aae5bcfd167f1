// DAL interface, its members taken from the data-access class Acss_CardReader that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keys card readers by a string CardReaderNo, so Exists, Delete and GetModel all take the same
    /// text key, and Add returns nothing a caller could use as a generated key.
    /// </summary>
    public interface IAcss_CardReader
    {
        bool Exists(string CardReaderNo);
        void Add(ALROREN.AM.Entity.Acss_CardReader model);
        bool Update(ALROREN.AM.Entity.Acss_CardReader model);
        bool Delete(string CardReaderNo);
        ALROREN.AM.Entity.Acss_CardReader GetModel(string CardReaderNo);
        IList<ALROREN.AM.Entity.Acss_CardReader> GetList();
        /// <summary>
        /// RecordCount is passed by ref, so the caller must assign it before the call, and the
        /// implementation writes a second result into it beside the returned page list.
        /// </summary>
        IList<ALROREN.AM.Entity.Acss_CardReader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
