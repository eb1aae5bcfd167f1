/*
 * Stores ControllerDevice objects as Gat2_Controller rows through LINQ to SQL, matching rows to
 * devices by the DeviceID column. ModelToDevice and DeviceToModel copy the same set of columns in
 * opposite directions, so a column added to one needs adding to the other. Reads build a fresh
 * ControllerDevice per row, and Save and Delete submit changes at once on the DbContext supplied
 * by RepositoryBase.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Linq;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Services;
using NORLALIX.Entity;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    class ControllerDeviceRepository : RepositoryBase, IRepository<ControllerDevice>
    {
        /// <summary>
        /// Fetches the table from Context on each read.
        /// </summary>
        protected Table<Gat2_Controller> Table
        {
            get { return Context.GetTable<Gat2_Controller>(); }
        }

        /// <summary>
        /// Copies every mapped column onto the device; the calls at the end run only after all
        /// fields, including ID, are set.
        /// </summary>
        private void ModelToDevice(Gat2_Controller model, ControllerDevice device)
        {
            device.ControllerNo = model.ControllerNo;

            device.WorkStationNo = model.WorkStationNo;

            // The device ID is the DeviceID column, the key that Save, Delete and Get search by;
            // ControllerNo is copied as an ordinary field.
            device.ID = model.DeviceID;

            device.FullName = model.FullName;

            device.CommType = model.CommType;

            device.Channel = model.Channel;

            device.Address = model.Address;

            device.Location = model.Location;

            device.AreaID = model.AreaID;

            device.CardInterval = model.CardInterval;

            device.WorkMode = model.WorkMode;

            device.Speed = model.Speed;

            device.AllowEnterTime = model.AllowEnterTime;

            device.PassTime = model.PassTime;

            device.WarningTime = model.WarningTime;

            device.PowerOff = model.PowerOff;

            device.Counter = model.Counter;

            device.LogoIn = model.LogoIn;

            device.LogoOut = model.LogoOut;

            device.LEDIn = model.LEDIn;

            device.LEDOut = model.LEDOut;

            device.MainCtrlID = model.MainCtrlID;

            device.Reader1 = model.Reader1;

            device.Reader2 = model.Reader2;

            device.Reader3 = model.Reader3;

            device.DisorderCount = model.DisorderCount;

            device.Suspend = model.Suspend;

            device.MemoryEnabled = model.MemoryEnabled;

            device.StorageFlag = model.StorageFlag;

            device.DownloadStatus = model.DownloadStatus;

            device.Reader1VideoControllerNo = model.Reader1VideoControllerNo;

            device.Reader2VideoControllerNo = model.Reader2VideoControllerNo;

            device.EnableTemperatureCheck = model.EnableTemperatureCheck;

            device.Reader1FingerControllerNo = model.Reader1FingerControllerNo;

            device.Reader2FingerControllerNo = model.Reader2FingerControllerNo;

            device.Remark = model.Remark;

            device.COperID = model.COperID;

            // Creation and last-change operator and time are copied as stored; nothing in this
            // repository sets them.
            device.CDateTime = model.CDateTime;

            device.LMOperID = model.LMOperID;

            device.LMDateTime = model.LMDateTime;

            device.GetInTemperatureCtrl();
            device.GetOutTemperatureCtrl();

            var readers = device.ReaderList;
        }

        /// <summary>
        /// Reverse of ModelToDevice for the same columns; it neither calls the temperature methods
        /// nor reads ReaderList.
        /// </summary>
        private void DeviceToModel(ControllerDevice device, Gat2_Controller model)
        {
            model.ControllerNo = device.ControllerNo;

            model.WorkStationNo = device.WorkStationNo;

            model.DeviceID = device.ID;

            model.FullName = device.FullName;

            model.CommType = device.CommType;

            model.Channel = device.Channel;

            model.Address = device.Address;

            model.Location = device.Location;

            model.AreaID = device.AreaID;

            model.CardInterval = device.CardInterval;

            model.WorkMode = device.WorkMode;

            model.Speed = device.Speed;

            model.AllowEnterTime = device.AllowEnterTime;

            model.PassTime = device.PassTime;

            model.WarningTime = device.WarningTime;

            model.PowerOff = device.PowerOff;

            model.Counter = device.Counter;

            model.LogoIn = device.LogoIn;

            model.LogoOut = device.LogoOut;

            model.LEDIn = device.LEDIn;

            model.LEDOut = device.LEDOut;

            model.MainCtrlID = device.MainCtrlID;

            model.Reader1 = device.Reader1;

            model.Reader2 = device.Reader2;

            model.Reader3 = device.Reader3;

            model.DisorderCount = device.DisorderCount;

            model.Suspend = device.Suspend;

            model.MemoryEnabled = device.MemoryEnabled;

            model.StorageFlag = device.StorageFlag;

            model.DownloadStatus = device.DownloadStatus;

            model.Reader1VideoControllerNo = device.Reader1VideoControllerNo;

            model.Reader2VideoControllerNo = device.Reader2VideoControllerNo;

            model.EnableTemperatureCheck = device.EnableTemperatureCheck;

            model.Reader1FingerControllerNo = device.Reader1FingerControllerNo;

            model.Reader2FingerControllerNo = device.Reader2FingerControllerNo;

            model.Remark = device.Remark;

            model.COperID = device.COperID;

            // These audit fields are written straight from the device, so whatever the caller put
            // there is stored.
            model.CDateTime = device.CDateTime;

            model.LMOperID = device.LMOperID;

            model.LMDateTime = device.LMDateTime;
        }

        public IEnumerable<ControllerDevice> Gets()
        {
            // The inner join on Pub_DeviceInfo returns only controllers that also have a device
            // info row. The query runs when the result is enumerated, and each yielded row becomes
            // a new ControllerDevice.
            var models = from o in this.Table
                           join i in this.Context.Pub_DeviceInfo on o.DeviceID equals i.DeviceID
                           select o;
            foreach (var model in models)
            {
                var device = new ControllerDevice();
                this.ModelToDevice(model, device);
                yield return device;
            }
        }

        public bool Save(ControllerDevice record)
        {
            bool ret = true;

            // IsNew chooses insert or update. A new record is inserted and the method returns
            // true, while an existing one is found by its ID and overwritten, returning false if
            // no row has that DeviceID; errors from SubmitChanges propagate.
            if (record.IsNew)
            {
                var model = new Gat2_Controller();
                this.DeviceToModel(record, model);
                this.Table.InsertOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
            {
                var model = this.Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    this.DeviceToModel(record, model);
                    this.Context.SubmitChanges();
                }
                else
                    ret = false;
            }

            return ret;
        }

        public bool Delete(ControllerDevice record)
        {
            var ret = true;
            // Removes only the Gat2_Controller row with the record's ID; false when there is none.
            var model = this.Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                this.Table.DeleteOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
                ret = false;
            return ret;
        }

        public ControllerDevice Get(int id)
        {
            ControllerDevice ret = null;
            // Unlike Gets, there is no join with Pub_DeviceInfo, so a controller without an info
            // row is still returned; null when no row matches.
            var model = this.Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {
                ret = new ControllerDevice();
                this.ModelToDevice(model, ret);
            }
            return ret;
        }
    }
}
