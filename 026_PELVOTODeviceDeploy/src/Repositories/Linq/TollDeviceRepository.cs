/*
 * Maps toll device records to and from rows of the Park_TollDevice table, using the LINQ to SQL
 * context from RepositoryBase. The public methods read and write through the Table property, and
 * two private methods copy fields between the row and the record. DeviceID is the key used by Get,
 * Delete and the update path of Save. Unlike the printer repository, nothing is copied back after
 * an insert, and a delete removes only the single row.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class TollDeviceRepository : RepositoryBase, IRepository<TollDevice>
    {

        /// <summary>
        /// Fetched from Context on every access, so each query uses the context RepositoryBase
        /// currently provides.
        /// </summary>
        protected Table<Park_TollDevice> Table
        {
            get
            {
                return Context.GetTable<Park_TollDevice>();
            }
        }

        void ModelToDevice(Park_TollDevice model, TollDevice device)
        {
            device.DeviceName = model.DeviceName;
            device.WorkStationNo = model.WorkStationNo;
            device.Address = model.Address;
            device.CommType = model.CommType;
            device.Channel = model.Channel;
            device.BusinessID = model.BusinessID;
            device.SiteID = model.SiteID;
            device.Remark = model.Remark;
            device.ID = model.DeviceID;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
        }

        /// <summary>
        /// Writes DeviceID from the record's ID, so the row's key comes from the caller on both
        /// insert and update.
        /// </summary>
        void DeviceToModel(TollDevice device, Park_TollDevice model)
        {
            model.DeviceName = device.DeviceName;
            model.WorkStationNo = device.WorkStationNo;
            model.Address = device.Address;
            model.CommType = device.CommType;
            model.Channel = device.Channel;
            model.BusinessID = device.BusinessID;
            model.SiteID = device.SiteID;
            model.Remark = device.Remark;
            model.DeviceID = device.ID;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
        }

        /// <summary>
        /// Lazy: the table is queried only as the caller iterates, and each row is mapped into a
        /// new TollDevice.
        /// </summary>
        public IEnumerable<TollDevice> Gets()
        {
            foreach (Park_TollDevice model in Table)
            {
                TollDevice device = new TollDevice();
                ModelToDevice(model, device);
                yield return device;
            }
        }
        
        /// <summary>
        /// An insert always returns true. An update returns false when no row has DeviceID equal to
        /// record.ID, and nothing is submitted in that case.
        /// </summary>
        public bool Save(TollDevice record)
        {
            bool rel = true;

            if (record.IsNew)
            {
                Park_TollDevice entity = new Park_TollDevice();
                DeviceToModel(record, entity);
                Table.InsertOnSubmit(entity);
                Context.SubmitChanges();
            }
            else
            {
                // On a match, all mapped fields are overwritten, including the creation operator
                // and time, with whatever the record holds.
                Park_TollDevice entity = Table.FirstOrDefault(i => i.DeviceID == record.ID);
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

        /// <summary>
        /// Removes only the matching Park_TollDevice row and returns false when none has the
        /// record's ID.
        /// </summary>
        public bool Delete(TollDevice record)
        {
            bool rel = true;

            Park_TollDevice entity = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (entity != null)
            {
                Table.DeleteOnSubmit(entity);
                Context.SubmitChanges();
            }
            else
                rel = false;

            return rel;
        }

        /// <summary>
        /// Returns null when no row matches the given id; otherwise returns a new TollDevice filled
        /// from that row.
        /// </summary>
        public TollDevice Get(int id)
        {
            TollDevice rel = null;

            Park_TollDevice model = Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {
                rel = new TollDevice();
                ModelToDevice(model, rel);
            }

            return rel;
        }
    }
}
