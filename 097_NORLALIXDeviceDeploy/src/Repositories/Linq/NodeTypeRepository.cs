/*
 * Maps rows of the Pub_DeviceType table to NodeType objects and back, reading through the Table
 * property and writing through Context.SubmitChanges. The first instance constructed loads the
 * full list into a static field, and every later instance shares it. Gets returns that list, while
 * Get, Save and Delete query the table directly, so their changes are not reflected in what Gets
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Services;
using System.Data.Linq;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    class NodeTypeRepository : RepositoryBase, IRepository<NodeType>
    {
        private static readonly object _lock = new object();
        private static IEnumerable<NodeType> _deviceTypes;
    
        public NodeTypeRepository()
        {
            Init();
        }

        private void Init()
        {
            // Double-checked locking: the outer check skips the lock once the list is loaded, and
            // the inner check stops a thread that waited on the lock from running the query again.
            if (_deviceTypes == null)
            {
                lock (_lock)
                {
                    if (_deviceTypes == null)
                    {
                        // ToList runs the query at this point, so the cached value is a fixed list
                        // rather than a query that would hit the database on every enumeration.
                        _deviceTypes = (from i in Table
                                        select new NodeType()
                                        {
                                            ID = i.DeviceTypeID,
                                            Name = i.DeviceTypeName,
                                            TypeName = i.ReflectorType,
                                            PTypes = i.PIDs
                                        }).ToList();
                    }
                }
            }
        }

        protected Table<Pub_DeviceType> Table
        {
            get { return Context.GetTable<Pub_DeviceType>(); }
        }

        private void ModelToDevice(Pub_DeviceType model, NodeType device)
        {
            device.ID = model.DeviceTypeID;
            device.Name = model.DeviceTypeName;
            device.PTypes = model.PIDs;
            device.TypeName = model.ReflectorType;
        }

        private void DeviceToModel(NodeType device, Pub_DeviceType model)
        {
            // The ID is narrowed to short here, so only IDs in the short range round-trip between
            // NodeType and the row.
            model.DeviceTypeID = (short)device.ID;
            model.DeviceTypeName = device.Name;
            model.PIDs = device.PTypes;
            model.ReflectorType = device.TypeName;
        }

        #region IRepository<NodeType> 成员

        public IEnumerable<NodeType> Gets()
        {
            return _deviceTypes;
        }

        public bool Save(NodeType record)
        {
            var result = true;

            // An ID of 0 marks a new record to insert. Any other ID updates the matching row, and
            // the method returns false when no row has that ID.
            if (record.ID == 0)
            {
                var temp = new Pub_DeviceType();
                DeviceToModel(record, temp);
                Table.InsertOnSubmit(temp);
                Context.SubmitChanges();
            }
            else
            {
                var temp = Table.FirstOrDefault(i => i.DeviceTypeID == record.ID);

                if (temp != null)
                {
                    DeviceToModel(record, temp);
                    Context.SubmitChanges();
                }
                else
                    result = false;
            }

            return result;
        }

        public bool Delete(NodeType record)
        {
            var result = true;

            var temp = Table.FirstOrDefault(i => i.DeviceTypeID == record.ID);

            if (temp != null)
            {
                Table.DeleteOnSubmit(temp);
                Context.SubmitChanges();
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// Returns null when no row has the ID. Otherwise it returns a newly built object, not an
        /// entry from the cached list.
        /// </summary>
        public NodeType Get(int id)
        {
            NodeType result = null;

            var temp = Table.FirstOrDefault(i => i.DeviceTypeID == id);

            if (temp != null)
            {
                result = new NodeType();
                ModelToDevice(temp, result);
            }

            return result;
        }

        #endregion
    }
}
