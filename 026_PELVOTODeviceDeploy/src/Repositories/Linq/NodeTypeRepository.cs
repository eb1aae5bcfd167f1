/*
 * Repository for device node types, mapping Pub_DeviceType rows to and from NodeType objects. The
 * first instance loads every row into a static list that all instances share afterwards. Gets
 * returns that cached list, while Get, Save and Delete query the database each time. Save and
 * Delete commit immediately but never update the cached list, so Gets keeps returning the types as
 * first loaded.
 */
using System.Linq;
using System.Collections.Generic;
using PELVOTO.DeviceDeploy.Services;
using System.Data.Linq;
using PELVOTO.DeviceDeploy.Models;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    internal class NodeTypeRepository : RepositoryBase, IRepository<NodeType>
    {
        /// <summary>
        /// Guards the one-time load of the shared type list.
        /// </summary>
        private static readonly object _lock = new object();

        private static IEnumerable<NodeType> _deviceTypes;

        public NodeTypeRepository()
        {
            Init();
        }

        private void Init()
        {
            // Double-checked: the second test inside the lock ensures that only one of two
            // concurrent constructors runs the query.
            if (_deviceTypes == null)
            {
                lock (_lock)
                {
                    if (_deviceTypes == null)
                    {
                        // ToList materialises the rows, so the cached list does not re-run the
                        // query on later enumeration.
                        var q = this.Table.Select(i => new NodeType()
                        {
                            ID = i.DeviceTypeID,
                            Name = i.DeviceTypeName,
                            TypeName = i.ReflectorType,
                            PTypes = i.PIDs
                        }).ToList();

                        _deviceTypes = q;
                    }
                }
            }
        }

        protected System.Data.Linq.Table<Pub_DeviceType> Table
        {
            // The table is fetched through Context on each access.
            get { return this.Context.GetTable<Pub_DeviceType>(); }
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
            // The ID is narrowed to short to fit the table column.
            model.DeviceTypeID = (short)device.ID;
            model.DeviceTypeName = device.Name;
            model.PIDs = device.PTypes;
            model.ReflectorType = device.TypeName;
        }



        #region IRepository<NodeType> Members

        public IEnumerable<NodeType> Gets()
        {
           return _deviceTypes;
        }

        public bool Save(NodeType record)
        {
            bool result = true;

                Pub_DeviceType model=null;
                // An ID of 0 marks a new record to insert. Any other ID updates the row with that
                // ID, and the method returns false when no such row exists.
                if (record.ID == 0)
                {
                    model = new Pub_DeviceType();

                    DeviceToModel(record, model);

                    Table.InsertOnSubmit(model);
                    Context.SubmitChanges();
                }
                else
                {
                   
                   model = this.Table.FirstOrDefault(i => i.DeviceTypeID == record.ID);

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

        /// <summary>
        /// Returns false when no row has the record's ID, otherwise it deletes the row and commits.
        /// </summary>
        public bool Delete(NodeType record)
        {
            bool result = true;
            {
                var q = this.Table.FirstOrDefault(i => i.DeviceTypeID == record.ID);
                if (q != null)
                {
                    Table.DeleteOnSubmit(q);
                    Context.SubmitChanges();
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public NodeType Get(int id)
        {
            NodeType type = null;

             var model = this.Table.FirstOrDefault(i => i.DeviceTypeID == id);

                if (model != null)
                {
                    type = new NodeType();
                    ModelToDevice(model,type);
                }

            return type;
        }

        #endregion
    }
}
