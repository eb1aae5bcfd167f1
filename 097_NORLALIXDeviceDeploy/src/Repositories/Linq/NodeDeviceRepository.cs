/*
 * Repository that maps Pub_Node rows of a LINQ to SQL table to NodeDevice objects and back. Reads
 * and writes find rows by DeviceID, and the two private methods copy the same nine fields in each
 * direction. Save and Delete submit the context immediately, so every successful call is its own
 * database write. Gets lists only rows whose ModuleID is 0, while Get, Save and Delete match rows
 * regardless of ModuleID.
 */
using System.Collections.Generic;
using System.Linq;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    class NodeDeviceRepository : RepositoryBase, IRepository<NodeDevice>
    {
        /// <summary>
        /// Obtained from Context on each access, so inserts, deletes and SubmitChanges all act on
        /// the same context that tracks the loaded rows.
        /// </summary>
        protected System.Data.Linq.Table<Pub_Node> Table
        {
            get { return Context.GetTable<Pub_Node>(); }
        }

        #region 内部函数

        /// <summary>
        /// ModuleID is read into the device here and written back by DeviceToModel.
        /// </summary>
        private void ModelToDevice(Pub_Node model, NodeDevice device)
        {
            device.No = model.NodeNo;
            device.Address = model.Address;
            device.ID = model.DeviceID;
            device.ModuleID = model.ModuleID;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
            device.Remark = model.Remark;
        }
        /// <summary>
        /// The device's ID overwrites DeviceID. Save first looks the row up by that same ID, so an
        /// update never moves a record to another row.
        /// </summary>
        private void DeviceToModel(NodeDevice device, Pub_Node model)
        {
            model.NodeNo = device.No;
            model.Address = device.Address;
            model.DeviceID = device.ID;
            model.ModuleID = device.ModuleID;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
            model.Remark = device.Remark;
        }
        #endregion

        #region IRepository Members

        public IEnumerable<NodeDevice> Gets()
        {
            // ToList reads the whole filtered table when enumeration starts. The rows are then
            // mapped to new NodeDevice objects one at a time as the caller iterates.
            var nodes = (from t in Table where t.ModuleID == 0 select t).ToList();
            foreach (var i in nodes)
            {
                var model = new NodeDevice();
                this.ModelToDevice(i, model);
                yield return model;
            }
        }

        /// <summary>
        /// IsNew chooses between insert and update. An insert returns true unless SubmitChanges
        /// throws. An update changes the first row with the record's DeviceID and returns false
        /// when no such row exists.
        /// </summary>
        public bool Save(NodeDevice record)
        {
            bool ret = true;
            if (record.IsNew)
            {
                var model = new Pub_Node();
                this.DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                Context.SubmitChanges();
            }
            else
            {
                var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    this.DeviceToModel(record, model);
                    Context.SubmitChanges();
                }
                else
                    ret = false;
            }
            return ret;
        }

        public bool Delete(NodeDevice record)
        {
            bool ret = true;
            // Only the first row with this DeviceID is removed, and false means no row matched.
            var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                Table.DeleteOnSubmit(model);
                Context.SubmitChanges();
            }
            else
                ret = false;
            return ret;
        }

        public NodeDevice Get(int id)
        {
            NodeDevice ret = null;
            // Returns null for an unknown id. Unlike Gets, this lookup ignores ModuleID.
            var model = Table.FirstOrDefault(i=>i.DeviceID == id);
            if (model != null)
            {
                ret = new NodeDevice();
                this.ModelToDevice(model, ret);
            }
            return ret;
        }
        #endregion
    }
}
