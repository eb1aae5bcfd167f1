/*
 * Stores workstation devices in the Gat2_WorkStation table and matches rows to devices by
 * DeviceID. ModelToDevice and DeviceToModel copy the same eleven fields in opposite directions.
 * Reads build a fresh device for each row, while Save and Delete find or create a row, copy the
 * fields and call SubmitChanges on the shared Context. A missing row is reported as false or null
 * rather than as an exception.
 */
using System.Linq;
using System.Collections.Generic;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    class WorkstationDeviceRepository : RepositoryBase, IRepository<WorkstationDevice>
    {
        protected System.Data.Linq.Table<Gat2_WorkStation> Table
        {
            get { return Context.GetTable<Gat2_WorkStation>(); }
        }
        
        private void ModelToDevice(Gat2_WorkStation model, WorkstationDevice device)
        {
            device.WorkStationNo = model.WorkStationNo;
            device.FullName = model.FullName;
            // The row's DeviceID is cast to short to fit the device's ID.
            device.ID = (short)model.DeviceID;
            device.PCNo = model.PCNo;
            device.COMIP = model.COMIP;
            device.COMPortNo = model.COMPortNo;
            device.Remark = model.Remark;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
        }

        private void DeviceToModel(WorkstationDevice device, Gat2_WorkStation model)
        {
            model.WorkStationNo = device.WorkStationNo;
            model.FullName = device.FullName;
            // ID is copied into DeviceID as well, so an inserted row keeps the ID the device
            // already holds.
            model.DeviceID = device.ID;
            model.PCNo = device.PCNo;
            model.COMIP = device.COMIP;
            model.COMPortNo = device.COMPortNo;
            model.Remark = device.Remark;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
        }

        public IEnumerable<WorkstationDevice> Gets()
        {
            // This is a lazy iterator: the query runs only when the result is enumerated, and each
            // row becomes a new device object.
            foreach (var item in Table.Select(i => i))
            {
                WorkstationDevice workstation = new WorkstationDevice();
                ModelToDevice(item, workstation);
                yield return workstation;
            }
        }

        public bool Save(WorkstationDevice record)
        {
            bool result = true;

            // A new device gets a fresh row, queued with InsertOnSubmit and written by
            // SubmitChanges; an existing one updates the row whose DeviceID matches.
            if (record.IsNew)
            {
                Gat2_WorkStation model = new Gat2_WorkStation();
                DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                Context.SubmitChanges();
            }
            else
            {
                // If an existing device has no matching row, the method returns false and submits
                // nothing.
                var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    DeviceToModel(record, model);
                    Context.SubmitChanges();
                }
                else
                    result = false;
            }
            return result;
        }

        public bool Delete(WorkstationDevice record)
        {
            bool result = true;

            // Deletion is by DeviceID; an unknown ID returns false without submitting anything.
            var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                Table.DeleteOnSubmit(model);
                Context.SubmitChanges();
            }
            else
                result = false;

            return result;
        }

        public WorkstationDevice Get(int id)
        {
            WorkstationDevice result = null;

            // Returns null when no row has this DeviceID.
            var model = Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {
                result = new WorkstationDevice();
                ModelToDevice(model, result);
            }

            return result;
        }
    }
}
