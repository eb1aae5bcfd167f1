/*
 * Stores workstation devices in the Park_WorkStation table through the LINQ to SQL context from
 * RepositoryBase. Two private mappers copy each column between a row and a WorkstationDevice, and
 * Gets, Get, Save and Delete are built on them. Rows are matched by DeviceID, which maps to the
 * device's ID. Unlike the video repository, the caller's IsNew flag, not the key value, decides
 * between insert and update.
 */
using System.Collections.Generic;
using System.Linq;

using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class WorkstationDeviceRepository : RepositoryBase, IRepository<WorkstationDevice>
    {
        protected System.Data.Linq.Table<Park_WorkStation> Table
        {
            // Taken from the context on each access, so reads and writes share that context's
            // change tracking.
            get { return Context.GetTable<Park_WorkStation>(); }
        }

        // Park_WorkStation => WorkstationDevice
        private void ModelToDevice(Park_WorkStation model, WorkstationDevice device)
        {
            // Each field is listed by hand, so keep this list and DeviceToModel in step when a
            // column is added.
            device.FullName = model.FullName;
            device.IPAddress = model.IPAddress;
            device.HostName = model.HostName;
            device.WorkStationNo = model.WorkStationNo;
            device.WorkStationType = model.WorkStationType;
            device.PCNo = model.PCNo;
            device.PortNo = model.PortNo;
            device.KioskNo = model.KioskNo;
            // Column and property names differ here, as they also do for DeviceID and ID below.
            device.WorkMode = model.WSWorkMode;
            device.PayTerm = model.PayTerm;
            device.StartUI = model.StartUI;
            device.VideoReserveDay = model.VideoReserveDay;
            device.PhotoNetSave = model.PhotoNetSave;
            device.PhotoPCIP = model.PhotoPCIP;
            device.LoginName = model.LoginName;
            device.LoginPassword = model.LoginPassword;
            device.MappedDirectory = model.MappedDirectory;
            device.FileServer = model.FileServer;
            device.Unmanned = model.Unmanned;
            device.Remark = model.Remark;
            // DeviceID is the key that Save, Delete and Get search on.
            device.ID = model.DeviceID;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
            device.AloneLeaveTime = model.AloneLeaveTime;
            device.FreeLeaveMinute = model.FreeLeaveMinute;
            device.FastpassWorkstation = model.FastpassWorkstation;
            device.Monitor = model.Monitor;
            device.HasBankPos = model.HasBankPos;
            device.BankPosCOM = model.BankPosCOM;
            device.UseLCD = model.UseLCD;
            device.LCDIp = model.LCDIp;
            device.LogDirectory = model.LogDirectory;

            device.PosNo = model.PosNo;
            device.TaxComNo = model.TaxComNo;
            device.LinkGate = model.LinkGate;
            device.GateComNo = model.GateComNo;
            device.FreeLeaveTimes = model.FreeLeaveTimes;
        }

        // WorkstationDevice => Park_WorkStation
        private void DeviceToModel(WorkstationDevice device, Park_WorkStation model)
        {
            model.FullName = device.FullName;
            model.IPAddress = device.IPAddress;
            model.HostName = device.HostName;
            model.WorkStationNo = device.WorkStationNo;
            model.WorkStationType = device.WorkStationType;
            model.PCNo = device.PCNo;
            model.PortNo = device.PortNo;
            model.KioskNo = device.KioskNo;
            model.WSWorkMode = device.WorkMode;
            model.PayTerm = device.PayTerm;
            model.StartUI = device.StartUI;
            model.VideoReserveDay = device.VideoReserveDay;
            model.PhotoNetSave = device.PhotoNetSave;
            model.PhotoPCIP = device.PhotoPCIP;
            model.LoginName = device.LoginName;
            model.LoginPassword = device.LoginPassword;
            model.MappedDirectory = device.MappedDirectory;
            model.FileServer = device.FileServer;
            model.Unmanned = device.Unmanned;
            model.Remark = device.Remark;
            // The key is written from the device's own ID, also on insert, so a new record must
            // already carry the ID it is stored under.
            model.DeviceID = device.ID;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
            model.AloneLeaveTime = device.AloneLeaveTime;
            model.FreeLeaveMinute = device.FreeLeaveMinute;
            model.FastpassWorkstation = device.FastpassWorkstation;
            model.Monitor = device.Monitor;
            model.HasBankPos = device.HasBankPos;
            model.BankPosCOM = device.BankPosCOM;
            model.UseLCD = device.UseLCD;
            model.LCDIp = device.LCDIp;
            model.LogDirectory = device.LogDirectory;

            model.PosNo = device.PosNo;
            model.TaxComNo = device.TaxComNo;
            model.LinkGate = device.LinkGate;
            model.GateComNo = device.GateComNo;
            model.FreeLeaveTimes = device.FreeLeaveTimes;
        }

        public IEnumerable<WorkstationDevice> Gets()
        {
            // The table is read lazily, only when the caller enumerates and once per enumeration,
            // with each row becoming a new WorkstationDevice.
            foreach (var mdl in Table.AsEnumerable())
            {
                var dev = new WorkstationDevice();
                ModelToDevice(mdl, dev);
                yield return dev;
            }
        }

        public bool Save(WorkstationDevice record)
        {
            bool succeeded = true;

            // IsNew alone chooses the path. A record not marked new whose DeviceID has no row is
            // not inserted, and Save returns false.
            if (record.IsNew)
            {
                Park_WorkStation mdl = new Park_WorkStation();
                DeviceToModel(record, mdl);
                Table.InsertOnSubmit(mdl);
                // Nothing is copied back after submit, since the row's key came from the record.
                Context.SubmitChanges();
            }
            else
            {
                Park_WorkStation mdl = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (mdl != null)
                {
                    DeviceToModel(record, mdl);
                    Context.SubmitChanges();
                }
                else
                    succeeded = false;
            }

            return succeeded;
        }

        public bool Delete(WorkstationDevice record)
        {
            bool succeeded = true;

            // No matching DeviceID means nothing is deleted and false is returned.
            Park_WorkStation mdl = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (mdl != null)
            {
                Table.DeleteOnSubmit(mdl);
                Context.SubmitChanges();
            }
            else
                succeeded = false;

            return succeeded;
        }

        public WorkstationDevice Get(int id)
        {
            WorkstationDevice dev = null;

            // Returns null when no row has this DeviceID.
            var mdl = Table.FirstOrDefault(i => i.DeviceID == id);
            if (mdl != null)
            {
                dev = new WorkstationDevice();
                ModelToDevice(mdl, dev);
            }

            return dev;
        }
    }
}
