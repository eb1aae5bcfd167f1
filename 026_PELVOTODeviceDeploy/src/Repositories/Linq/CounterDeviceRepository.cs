/*
 * Maps counter rows in Park_CounterRecord to CounterDevice objects and back, and offers list,
 * lookup, save and delete over the shared data context. DeviceID links a row to its device and
 * becomes the device's ID. Save and Delete call SubmitChanges immediately and return false rather
 * than throwing when the row to change is missing. Get returns null in that case.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;
using System.Data.Linq;
using System.Linq.Expressions;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class CounterDeviceRepository : RepositoryBase, IRepository<CounterDevice>
    {
        protected Table<Park_CounterRecord> Table
        {
            get { return Context.GetTable<Park_CounterRecord>(); }
        }

        /// <summary>
        /// Copies the counter fields, including the last in and out values and the in and out area
        /// IDs, plus the audit columns.
        /// </summary>
        void ModelToDevice(Park_CounterRecord model, CounterDevice device)
        {
	
				device.CounterNo = model.CounterNo;
				device.WorkStationNo = model.WorkStationNo;
				device.Address = model.Address;
				device.LocalAddr = model.LocalAddr;
				device.Location = model.Location;
				device.LastIn = model.LastIn;
				device.LastOut = model.LastOut;
				device.UpdateDateTime = model.UpdateDateTime;
				device.InAreaID = model.InAreaID;
				device.OutAreaID = model.OutAreaID;
				device.Remark = model.Remark;
				device.ID = model.DeviceID;
                device.COperID = model.COperID;
                device.CDateTime = model.CDateTime;
                device.LMOperID = model.LMOperID;
                device.LMDateTime = model.LMDateTime;
		}

        /// <summary>
        /// Overwrites every mapped column on the row from the device, so a field left unset on the
        /// device replaces the stored value on update.
        /// </summary>
        void DeviceToModel(CounterDevice device, Park_CounterRecord model)
        {
			model.CounterNo = device.CounterNo;
			model.WorkStationNo = device.WorkStationNo;
			model.Address = device.Address;
			model.LocalAddr = device.LocalAddr;
			model.Location = device.Location;
			model.LastIn = device.LastIn;
			model.LastOut = device.LastOut;
			model.UpdateDateTime = device.UpdateDateTime;
			model.InAreaID = device.InAreaID;
			model.OutAreaID = device.OutAreaID;
			model.Remark = device.Remark;
			model.DeviceID = device.ID;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
		}      

        #region IRepository<CounterDevice> Members
        public IEnumerable<CounterDevice> Gets()
        {
			
            // An inner join with Pub_DeviceInfo means a counter row without a matching device info
            // entry is not returned. Enumeration is deferred until the caller iterates.
            var devices = from d in this.Table
                          join i in Context.Pub_DeviceInfo
                          on d.DeviceID equals i.DeviceID
                          select d;
            foreach (var model in devices)
            {
                var device = new CounterDevice();
                ModelToDevice(model, device);
                yield return device;
            }	
        }

        public bool Save(CounterDevice record)
        {
            bool bSucceed = true;
            // IsNew decides between insert and update; an update never creates a row, so a non-new
            // record with no stored row fails with false.
            if (record.IsNew)
            {
                Park_CounterRecord model = new Park_CounterRecord();
                DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
            {
                Park_CounterRecord model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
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

        public bool Delete(CounterDevice record)
        {
            bool bSucceed = true;
            // Looks up the row by DeviceID and deletes it on submit only if found; otherwise false
            // comes back and the context is left untouched.
            Park_CounterRecord model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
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

        public CounterDevice Get(int id)
        {
            CounterDevice device = null;
            // FirstOrDefault yields null when no row matches, in which case the method returns
            // null.
            Park_CounterRecord model = Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {

                device = new CounterDevice();
                ModelToDevice(model, device);
            }

            return device;
        }
        #endregion
    }
}
