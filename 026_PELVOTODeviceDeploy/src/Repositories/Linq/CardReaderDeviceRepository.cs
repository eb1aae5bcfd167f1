/*
 * Maps card reader rows in Pub_CardReader to CardReaderDevice objects and back, field by field,
 * and offers list, lookup, save and delete over the shared data context. Rows are matched to
 * devices through DeviceID, which becomes the device's ID. Save and Delete submit changes at once,
 * so each call is its own database round trip. Both report false instead of throwing when an
 * existing row is not found.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;
using System.Data.Linq;
using System.Linq.Expressions;
using TordeNia.Common;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class CardReaderDeviceRepository : RepositoryBase, IRepository<CardReaderDevice>
    {
        protected Table<Pub_CardReader> Table
        {
            // Fetched from the context on each access rather than stored, so it always follows the
            // current Context.
            get { return Context.GetTable<Pub_CardReader>(); }
        }

        /// <summary>
        /// Copies every column onto the device, including the audit fields, so a device read here
        /// carries who created and last modified the row.
        /// </summary>
        void ModelToDevice(Pub_CardReader model, CardReaderDevice device)
        {
            device.CardReaderNo = model.CardReaderNo;
            device.PCNo = model.PCNo;
            device.ID = model.DeviceID;
            device.Channel = model.Channel;
            device.ReaderType = model.ReaderType;
            device.AutoSend = model.AutoSend;
            device.ScanDiscount = model.ScanDiscount;
            device.Remark = model.Remark;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
        }

        void DeviceToModel(CardReaderDevice device, Pub_CardReader model)
        {
            model.DeviceID = device.ID;
            model.CardReaderNo = device.CardReaderNo;
            model.PCNo = device.PCNo;
            model.Channel = device.Channel;
            model.ReaderType = device.ReaderType;
            model.AutoSend = device.AutoSend;
            model.ScanDiscount = device.ScanDiscount;
            model.Remark = device.Remark;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
        }

        #region IRepository<CardReaderDevice> Members
        /// <summary>
        /// Returns only readers whose PCNo also appears in both Park_WorkStation and Pub_PCSet; a
        /// reader on a PC missing from either table is left out. The query is deferred and runs
        /// when the caller enumerates, so the context must still be usable then.
        /// </summary>
        public IEnumerable<CardReaderDevice> Gets()
        {
            var devices = from d in Context.Park_WorkStation
                          join ws in Context.Pub_PCSet
                          on d.PCNo equals ws.PCNo
                          join n in Context.Pub_CardReader
                          on d.PCNo equals n.PCNo
                          select n;
            
            foreach (var model in devices)
            {
                var device = new CardReaderDevice();
                ModelToDevice(model, device);
                yield return device;
            }
        }

        public bool Save(CardReaderDevice record)
        {
            bool bSucceed = true;
            // New records are inserted as a fresh row; DeviceID is copied from record.ID, so the
            // caller sets the ID before saving.
            if (record.IsNew)
            {
                Pub_CardReader model = new Pub_CardReader();
                DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
            {
                // Existing records are found by DeviceID; if none matches, nothing is written and
                // false is returned.
                Pub_CardReader model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model!=null)
                {
                    DeviceToModel(record, model);
                    this.Context.SubmitChanges();
                }
                else
                    bSucceed = false;
            }
            return bSucceed;                     
        }

        public bool Delete(CardReaderDevice record)
        {
            bool bSucceed = true;
            Pub_CardReader model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                this.Table.DeleteOnSubmit(model);
                Context.SubmitChanges();
            }
            else
            {
                bSucceed = false;
            }

            return bSucceed;
        }

        /// <summary>
        /// Returns null when no row has the given DeviceID.
        /// </summary>
        public CardReaderDevice Get(int id)
        {
            CardReaderDevice device = null;
            Pub_CardReader model = Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {

                device = new CardReaderDevice();
                ModelToDevice(model, device);
            }

            return device;
        }
        #endregion
    }
}
