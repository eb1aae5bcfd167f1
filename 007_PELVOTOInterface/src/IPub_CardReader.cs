/*
 * Defines data access for Pub_CardReader records, which can be deleted or fetched by the string
 * CardReaderNo or by AutoID; Exists instead checks a PCNo and Channel pair.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_CardReader
    {
        /// <summary>
        /// AutoID is int here but long in Delete and GetModel, so passing a long id to Exists needs
        /// an explicit cast.
        /// </summary>
        bool Exists(string PCNo, string Channel, int AutoID);
        int Add(Pub_CardReader model);
        bool Update(Pub_CardReader model);
        bool Delete(string CardReaderNo);
        bool Delete(long AutoID);
        Pub_CardReader GetModel(string CardReaderNo);
        Pub_CardReader GetModel(long AutoID);
        IList<Pub_CardReader> GetList();
        IList<Pub_CardReader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
