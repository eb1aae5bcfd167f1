/*
 * Maps Pub_DeviceInfo rows to RealNode or VirtualNode objects and writes them back. Gets keeps
 * only rows whose type ID is listed by NodeType.Gets. Of those, type-2200 rows stay only when
 * their DeviceID appears as a card reader in a reader-to-workstation mapping built from Pub_PCSet,
 * Park_WorkStation and Pub_CardReader. Those nodes then take the workstation's DeviceID as their
 * PID. Get runs all of Gets and picks one node. Save inserts when ID is not positive and updates
 * otherwise; Delete removes by DeviceID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    public class NodeRepository : RepositoryBase, IRepository<NodeBase>
    {
        protected System.Data.Linq.Table<Pub_DeviceInfo> Table
        {
            get { return Context.Pub_DeviceInfo; }
        }

        /// <summary>
        /// 实体转模型
        /// </summary>
        /// <param name="model"></param>
        /// <param name="device"></param>
        private void ModelToDevice(Pub_DeviceInfo model, NodeBase device)
        {
            // A null PDeviceID becomes PID 0, and for virtual nodes a null RealDeviceID becomes
            // RealID 0.
            if (device is RealNode)
            {
                var real = device as RealNode;
                real.ID = model.DeviceID;
                real.PID = (int)(model.PDeviceID ?? 0);
                real.Name = model.DeviceName;
                real.TypeID = model.DeviceTypeID;
                real.AliasName = model.AliasName;
            }
            else
            {
                var virtualNode = device as VirtualNode;
                virtualNode.ID = model.DeviceID;
                virtualNode.PID = (int)(model.PDeviceID ?? 0);
                virtualNode.Name = model.DeviceName;
                virtualNode.TypeID = model.DeviceTypeID;
                virtualNode.RealID = model.RealDeviceID ?? 0;
                virtualNode.AliasName = model.AliasName;
            }
        }

        private void DeviceToModel(NodeBase device, Pub_DeviceInfo model)
        {
            // Only the VirtualNode branch writes RealDeviceID, so saving a RealNode leaves that
            // column as the row already holds it.
            if (device is VirtualNode)
            {
                var virtualNode = device as VirtualNode;
                // ID, PID and TypeID are narrowed to short, so values outside the short range wrap
                // in an unchecked context.
                model.DeviceID = (short)virtualNode.ID;
                model.PDeviceID = (short)virtualNode.PID;
                model.DeviceName = virtualNode.Name;
                model.DeviceTypeID = (short)virtualNode.TypeID;
                model.RealDeviceID = virtualNode.RealID;
                model.AliasName = virtualNode.AliasName;
            }
            else
            {
                var real = device as RealNode;
                model.DeviceID = (short)real.ID;
                model.PDeviceID = (short)real.PID;
                model.DeviceName = real.Name;
                model.DeviceTypeID = (short)real.TypeID;
                model.AliasName = real.AliasName;
            }
        }

        /// <summary>
        /// 全部实体列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<NodeBase> Gets()
        {
            // IDs of the node types from NodeType.Gets; only device rows of these types are kept
            // below.
            var typeids = NodeType.Gets().Select(i => i.ID);
            var parks = Context.Park_WorkStation;
            var pcs = Context.Pub_PCSet;
            // Card readers are loaded into memory, so the join that builds devices runs locally
            // against the materialised workstation pairs.
            var cardreaders = Context.Pub_CardReader.ToList();
            //工作站ID和PC的对应关系
            var pcdevices = pcs.Join(parks, o => o.PCNo, i => i.PCNo, (o, i) => new { PcNo = i.PCNo, DeviceID = i.DeviceID }).ToList();
            //工作站ID
            var devices = cardreaders.Join(pcdevices,
                o => o.PCNo,
                i => i.PcNo,
                (o, i) => new { CardDeviceID = o.DeviceID, WorkStationID = i.DeviceID }
                ).ToList();
            // Rows of type 2200 pass the second filter only when their DeviceID is the
            // CardDeviceID of some pair in devices; every other type passes it. Results are
            // ordered by parent ID, then device ID.
            var models = Context.Pub_DeviceInfo.Where(i => typeids.Contains(i.DeviceTypeID))
                .Where(i => i.DeviceTypeID != 2200 || (i.DeviceTypeID == 2200 && devices.Select(j => j.CardDeviceID).Contains(i.DeviceID)))
                .OrderBy(i => i.PDeviceID).ThenBy(i => i.DeviceID).ToList();
            var result = new List<NodeBase>();
            foreach (var model in models)
            {
                NodeBase device = null;
                // A null or zero RealDeviceID marks a real node. Any other value makes a
                // VirtualNode whose RealID holds that value.
                if ((model.RealDeviceID ?? 0) == 0) device = new RealNode();
                else device = new VirtualNode();
                ModelToDevice(model, device);
                result.Add(device);
            }

            // Only type-2200 nodes are re-parented. Each one's PID from the table is replaced by
            // the workstation found through its card reader's PC.
            var nodes = result.Where(i => i.TypeID == 2200).OrderBy(i => i.ID).ToList();
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    // If a reader's PC maps to several workstations, devices holds one pair for
                    // each, and the last match in list order sets PID.
                    foreach (var device in devices)
                    {
                        if (node.ID == device.CardDeviceID)
                            node.PID = device.WorkStationID;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public NodeBase Get(int id)
        {
            // Builds the full list, joins included, and returns the first node with that ID, or
            // null if none.
            return Gets().FirstOrDefault(i => i.ID == id);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Save(NodeBase record)
        {
            var result = true;
            Pub_DeviceInfo model;
            // A positive ID means update an existing row; zero or negative means insert a new one.
            if (record.ID > 0)
            {
                model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    DeviceToModel(record, model);
                    Context.SubmitChanges();
                }
                else result = false;
            }
            else
            {
                // DeviceToModel writes (short)record.ID here too, so the new row starts with that
                // zero or negative DeviceID.
                model = new Pub_DeviceInfo();
                DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                Context.SubmitChanges();
                // After SubmitChanges, the DeviceID the submitted row holds is copied back to the
                // caller's record.
                record.ID = model.DeviceID;
            }
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Delete(NodeBase record)
        {
            var result = true;
            // Returns false when no row has the record's DeviceID; otherwise the row is removed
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
    }
}
