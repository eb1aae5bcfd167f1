/*
 * Maps device rows in Pub_DeviceInfo to real or virtual tree nodes and back, and lists, fetches,
 * saves and deletes them. Gets builds the list: it keeps only device types known to NodeType and
 * drops entry/exit controllers that no card reader links to a workstation. It then converts each
 * row with ModelToDevice and reparents the linked controllers under their workstation. Get filters
 * that same list, so it sees the same filtering and reparenting. Save and Delete go through
 * DeviceToModel and Table, and each submits at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using NORLALIX.Util;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    /// <summary>
    /// 设备结点仓库
    /// </summary>
    public class NodeRepository : RepositoryBase, IRepository<NodeBase>
    {
        /// <summary>
        /// 设备表对象
        /// </summary>
        protected Table<Pub_DeviceInfo> Table
        {
            get
            {
                return this.Context.Pub_DeviceInfo;
            }
        }

        /// <summary>
        /// 实体转设备
        /// </summary>
        /// <param name="model"></param>
        /// <param name="device"></param>
        private void ModelToDevice(Pub_DeviceInfo model, NodeBase device)
        {
            // Any node that is not a RealNode is treated as a VirtualNode, and a null parent or
            // real device ID becomes 0.
            if (device is RealNode)
            {
                RealNode ps = device as RealNode;
                ps.ID = model.DeviceID;
                ps.PID = model.PDeviceID == null ? 0 : (int)model.PDeviceID;
                ps.Name = model.DeviceName;
                ps.TypeID = model.DeviceTypeID;
                ps.AliasName = model.AliasName;
            }
            else
            {
                VirtualNode ps = device as VirtualNode;
                ps.ID = model.DeviceID;
                ps.PID = model.PDeviceID == null ? 0 : (int)model.PDeviceID;
                ps.Name = model.DeviceName;
                ps.TypeID = model.DeviceTypeID;
                ps.RealID = model.RealDeviceID == null ? 0 : (int)model.RealDeviceID;
                ps.AliasName = model.AliasName;
            }
        }

        /// <summary>
        /// 设备转实体
        /// </summary>
        /// <param name="device"></param>
        /// <param name="model"></param>
        private void DeviceToModel(NodeBase device, Pub_DeviceInfo model)
        {
            // IDs are narrowed to short. RealDeviceID is written only for virtual nodes, so saving
            // a RealNode leaves an existing row's RealDeviceID as it was, and a new row keeps the
            // default. A PID of 0 is stored as 0, not as null.
            if (device is VirtualNode)
            {
                VirtualNode ps = device as VirtualNode;
                model.DeviceID = (short)ps.ID;
                model.PDeviceID = (short)ps.PID;
                model.DeviceName = ps.Name;
                model.DeviceTypeID = (short)ps.TypeID;
                model.RealDeviceID = ps.RealID;
                model.AliasName = ps.AliasName;
            }
            else
            {
                RealNode ps = device as RealNode;
                model.DeviceID = (short)ps.ID;
                model.PDeviceID = (short)ps.PID;
                model.DeviceName = ps.Name;
                model.DeviceTypeID = (short)ps.TypeID;
                model.AliasName = ps.AliasName;
            }
        }

        /// <summary>
        /// 查询设备结点集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<NodeBase> Gets()
        {
            var typeids = NodeType.Gets().Select(i => i.ID);
            var workstations = Context.Gat2_WorkStation;
            var pcsets = Context.Pub_PCSet;
            var cardreaders = Context.Pub_CardReader.ToList();

            // Links each PCNo to its workstation's device ID. The result is materialized on the
            // next line, where card readers are matched to it by PCNo to give pairs of card reader
            // device ID and workstation device ID.
            var temp = pcsets.Join(workstations, o => o.PCNo, i => i.PCNo, (o, i) => new { PcNo = i.PCNo, DeviceID = i.DeviceID });
            
            var cardWork = cardreaders.Join(temp.ToList(), o => o.PCNo, i => i.PcNo, (o, i) => new { CardDeviceID = o.DeviceID, WorkStationID = i.DeviceID }).ToList();

            // Only controllers that appear in the card reader map are kept here; the loop below
            // reparents the controllers that are kept.
            var query = from i in Context.Pub_DeviceInfo
                        where typeids.Contains(i.DeviceTypeID)
                        where i.DeviceTypeID != (int)BuiltInNodes.进出口控制器 || (i.DeviceTypeID == (int)BuiltInNodes.进出口控制器 && cardWork.Select(j => j.CardDeviceID).Contains(i.DeviceID))
                        orderby i.PDeviceID, i.DeviceID
                        select i;

            // Running the query here sends cardWork's card device IDs to the database as a list of
            // values for the Contains test. Rows come back ordered by parent, then by ID.
            var datas = query.ToList();
            var data = new List<NodeBase>();

            foreach (var model in datas)
            {
                NodeBase device = null;
                // A null or zero RealDeviceID marks a real node, and any other value makes a
                // virtual node that points at that device.
                if (model.RealDeviceID == null || model.RealDeviceID == 0)
                    device = new RealNode();
                else
                    device = new VirtualNode();

                ModelToDevice(model, device);
                data.Add(device);
            }

            // Controllers listed here passed the filter above, so each one has at least one pair
            // in cardWork. When a controller appears in several pairs, the last matching pair
            // decides its PID: for example, pairs (5,12) and (5,14) leave controller 5 under 14.
            var cardDatas = (from i in data where i.TypeID == (int)BuiltInNodes.进出口控制器 orderby i.ID select i).ToList();

            if (cardDatas != null)
            {

                foreach (var card in cardDatas)
                {
                    foreach (var cardW in cardWork)
                    {
                        if (card.ID == cardW.CardDeviceID)
                            card.PID = cardW.WorkStationID;
                    }
                }
                
                            
            }
            return data;
        }

        /// <summary>
        /// 查询设备结点
        /// </summary>
        /// <param name="id">结点编码</param>
        /// <returns></returns>
        public NodeBase Get(int id)
        {
            // Builds the full list on every call, so a controller with no card reader link, or a
            // type outside NodeType, is not found and gives null.
            return Gets().FirstOrDefault(i => i.ID == id);
        }

        /// <summary>
        /// 保存设备结点
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Save(NodeBase record)
        {
            bool success = true;

            // A positive ID updates the existing row and returns false if there is none. A zero or
            // negative ID inserts a new row and copies its DeviceID back into the record after
            // submit.
            if (record.ID > 0)
            {
                // 修改记录
                var model = this.Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    this.DeviceToModel(record, model);
                    this.Context.SubmitChanges();
                }
                else
                    success = false;
            }
            else
            {
                // 创建新记录
                var model = new Pub_DeviceInfo();
                this.DeviceToModel(record, model);
                this.Table.InsertOnSubmit(model);
                this.Context.SubmitChanges();
                record.ID = model.DeviceID;
            }

            return success;
        }

        /// <summary>
        /// 删除设备结点
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Delete(NodeBase record)
        {
            bool success = true;

            // Returns false without submitting when no row has the node's ID.
            var model = this.Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                this.Table.DeleteOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
                success = false;

            return success;
        }
    }
}
