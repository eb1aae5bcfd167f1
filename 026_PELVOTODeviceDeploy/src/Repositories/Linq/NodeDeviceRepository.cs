/*
 * Maps Pub_Node rows in the LINQ to SQL context to NodeDevice objects and back, and lists, reads,
 * saves and deletes them. ModelToDevice and DeviceToModel copy the same nine fields in opposite
 * directions, so a field added to one belongs in the other too. Existing rows are found by
 * DeviceID. Each Save or Delete calls SubmitChanges right away, so each call is its own submit.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class NodeDeviceRepository : RepositoryBase, IRepository<NodeDevice>
    {
        /// <summary>
        /// Fetched from Context on each access; every query and write in this class goes through
        /// it.
        /// </summary>
        protected System.Data.Linq.Table<Pub_Node> Table
        {
            get { return Context.GetTable<Pub_Node>(); }
        }
        /// <summary>
        /// 实体转模型
        /// </summary>
        /// <param name="model"></param>
        /// <param name="device"></param>
        void ModelToDevice(Pub_Node model, NodeDevice device)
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
        /// 模型转实体
        /// </summary>
        /// <param name="device"></param>
        /// <param name="model"></param>
        void DeviceToModel(NodeDevice device, Pub_Node model)
        {
            model.NodeNo = device.No;
            model.Address = device.Address;
            model.DeviceID = device.ID;
            // ModuleID is written here and read back by ModelToDevice.
            model.ModuleID = device.ModuleID;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
            model.Remark = device.Remark;
        }

        /// <summary>
        /// 所有实体列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<NodeDevice> Gets()
        {          
            //非模块实体
            var models = Table.Where(i => i.ModuleID == 0).ToList();
            // ToList runs the filtered query in full on the first MoveNext, so all matching rows
            // are read before the first device is yielded. Nothing runs until the caller starts
            // enumerating.
            foreach (var model in models)
            {
                var device = new NodeDevice();
                ModelToDevice(model, device);
                yield return device;
            }           
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Save(NodeDevice record)
        {
            var result = true;
            Pub_Node model;
            // IsNew chooses insert or update. A new record is inserted without looking up an
            // existing row first.
            if (record.IsNew)
            {
                model = new Pub_Node();
                DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                Context.SubmitChanges();
            }
            else
            {
                // An update finds its row by DeviceID. If no row matches, nothing is written and
                // Save returns false.
                model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    DeviceToModel(record, model);
                    Context.SubmitChanges();
                }
                else result = false;
            }

            return result;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Delete(NodeDevice record)
        {
            var result = true;
            // Returns false when no row has the record's DeviceID. Otherwise the row is removed
            // and submitted at once.
            var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                Table.DeleteOnSubmit(model);
                Context.SubmitChanges();
            }
            else result = false;
            return result;
        }

        public NodeDevice Get(int id)
        {
            NodeDevice device = null;
            // The int id is narrowed to short before comparing, so in the default unchecked
            // context 32768 becomes -32768. Returns null when no row matches.
            var model = Table.FirstOrDefault(i => i.DeviceID == (short)id);
            if (model != null)
            {
                device = new NodeDevice();
                ModelToDevice(model, device);
            }
            return device;
        }
    }
}
