/*
 * Maps printer device records to and from rows of the Park_PrintBillM table, using the LINQ to SQL
 * context inherited from RepositoryBase. Every public method reaches the rows through the Table
 * property, and two private copy methods hold the field mapping in both directions. DeviceID is
 * the lookup key for Get, Delete and the update path of Save, while BillID links a header row to
 * its rows in Park_PrintBillD. Save inserts when the record reports IsNew and otherwise updates
 * the row with the same DeviceID.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class PrinterDeviceRepository : RepositoryBase, IRepository<PrinterDevice>
    {
        
        /// <summary>
        /// Asks Context for the table on each access instead of keeping a reference, so every query
        /// runs against whatever context RepositoryBase currently exposes.
        /// </summary>
        protected Table<Park_PrintBillM> Table
        {
            get
            {
                return Context.GetTable<Park_PrintBillM>();
            }
        }

        /// <summary>
        /// Carries BillID back to the caller.
        /// </summary>
        void ModelToDevice(Park_PrintBillM model, PrinterDevice device)
        {
            device.WorkStationNo = model.WorkStationNo;
            device.Address = model.Address;
            device.PrinterType = model.PrinterType;
            device.TotalRows = model.TotalRows;
            device.FrontBlank = model.FrontBlank;
            device.BackBlank = model.BackBlank;
            device.ID = model.DeviceID;
            device.BillID = model.BillID;
            device.PrinterTypeName = model.PrinterTypeName;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
        }

        /// <summary>
        /// Copies every field, including DeviceID and BillID, so on an update the stored BillID
        /// takes the caller's value; a record must carry the BillID it was read with.
        /// </summary>
        void DeviceToModel(PrinterDevice device, Park_PrintBillM model)
        {
            model.WorkStationNo = device.WorkStationNo;
            model.Address = device.Address;
            model.PrinterType = device.PrinterType;
            model.TotalRows = device.TotalRows;
            model.FrontBlank = device.FrontBlank;
            model.BackBlank = device.BackBlank;
            model.DeviceID = device.ID;
            model.BillID = device.BillID;
            model.PrinterTypeName = device.PrinterTypeName;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
        }

        /// <summary>
        /// Rows are read lazily as the caller iterates, so the context has to stay usable until the
        /// loop ends; each row yields a new PrinterDevice.
        /// </summary>
        public IEnumerable<PrinterDevice> Gets()
        {
            foreach (Park_PrintBillM model in Table)
            {
                PrinterDevice device = new PrinterDevice();
                ModelToDevice(model, device);
                yield return device;
            }
        }

        /// <summary>
        /// Returns true after an insert or a successful update. For example, a record that is not
        /// new with ID 7, when no row has DeviceID 7, returns false and submits nothing.
        /// </summary>
        public bool Save(PrinterDevice record)
        {
            bool rel = true;

            if (record.IsNew)
            {
                Park_PrintBillM entity = new Park_PrintBillM();
                DeviceToModel(record, entity);
                Table.InsertOnSubmit(entity);
                Context.SubmitChanges();

                // After SubmitChanges the entity holds the BillID the database produced. It is
                // copied back so the caller sees it.
                record.BillID = entity.BillID;
            }
            else
            {
                // Matches on DeviceID, not BillID, so the update changes the row whose DeviceID
                // equals the record's ID.
                Park_PrintBillM entity = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (entity != null)
                {
                    DeviceToModel(record, entity);
                    Context.SubmitChanges();
                }
                else
                    rel = false;
            }

            return rel;
        }

        public bool Delete(PrinterDevice record)
        {
            bool rel = true;

            // If no row has this DeviceID, neither the header nor any Park_PrintBillD lines are
            // touched, and the method returns false.
            Park_PrintBillM entity = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (entity != null)
            {
                Table.DeleteOnSubmit(entity);
                // Runs at once, before SubmitChanges, so the lines are gone even if removing the
                // header then fails. The lines are matched by the stored row's BillID, not the
                // caller's.
                Context.ExecuteCommand("delete Park_PrintBillD where BillID={0}", entity.BillID);
                Context.SubmitChanges();
            }
            else
                rel = false;

            return rel;
        }

        /// <summary>
        /// Returns null rather than throwing when no row matches; Get(5) with no DeviceID 5 stored
        /// gives null.
        /// </summary>
        public PrinterDevice Get(int id)
        {
            PrinterDevice rel = null;

            Park_PrintBillM model = Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {
                rel = new PrinterDevice();
                ModelToDevice(model, rel);
            }

            return rel;
        }
    }
}
