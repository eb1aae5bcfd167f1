/*
 * Business-layer wrapper for protocol-transfer records keyed by a transfer-number string. Each
 * method hands its arguments unchanged to a data-access object from the factory and returns its
 * result.
 */
using System.Collections.Generic;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Entity;
namespace MELTERIA.BLL
{
    public class Pub_ProtocolTransfer
    {
        /// <summary>
        /// Each call builds a new instance, and with it a new data-access object.
        /// </summary>
        public static Pub_ProtocolTransfer Instance()
        {
            return new Pub_ProtocolTransfer();
        }
        private readonly IPub_ProtocolTransfer dal = DataAccess.CreatePub_ProtocolTransfer();
        public Pub_ProtocolTransfer()
        { }

        public bool Exists(string TransferNo)
        {
            return dal.Exists(TransferNo);
        }
        public void Add(MELTERIA.Entity.Pub_ProtocolTransfer model)
        {
            dal.Add(model);
        }

        public bool Update(MELTERIA.Entity.Pub_ProtocolTransfer model)
        {
            return dal.Update(model);
        }

        public bool Delete(string TransferNo)
        {
            return dal.Delete(TransferNo);
        }
        public MELTERIA.Entity.Pub_ProtocolTransfer GetModel(string TransferNo)
        {
            return dal.GetModel(TransferNo);
        }

        public IList<MELTERIA.Entity.Pub_ProtocolTransfer> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// RecordCount is passed by reference so the data layer can report the total number of
        /// matches alongside the page it returns.
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ProtocolTransfer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

    }
}
