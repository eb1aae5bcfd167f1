/*
 * LINQ to SQL data context that exposes one typed table for each mapped entity. The constructors
 * pass a connection string or an open connection, optionally with a mapping source, straight to
 * DataContext. Each property calls GetTable for its entity type. Queries built on a table run
 * against the database only when they are enumerated, and inserts, updates and deletes take effect
 * only on SubmitChanges.
 */
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    public class DbContext : System.Data.Linq.DataContext
    {
        #region Ctor

        /// <summary>
        /// DataContext accepts either a connection string or a database file path here.
        /// </summary>
        public DbContext(string connection)
            : base(connection)
        {
        }

        public DbContext(IDbConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Without a MappingSource, DataContext reads the mapping from attributes on the entity
        /// classes; these overloads let another mapping source be supplied.
        /// </summary>
        public DbContext(string connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public DbContext(IDbConnection connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        #endregion

        /// <summary>
        /// The workstation repository calls Context.GetTable for this entity directly instead of
        /// going through this property.
        /// </summary>
        public System.Data.Linq.Table<Gat2_WorkStation> Gat2_WorkStation
        {
            get { return GetTable<Gat2_WorkStation>(); }
        }

        public System.Data.Linq.Table<Gat2_Controller> Gat2_Controller
        {
            get { return GetTable<Gat2_Controller>(); }
        }

        public System.Data.Linq.Table<Pub_DeviceType> Pub_DeviceType
        {
            get { return GetTable<Pub_DeviceType>(); }
        }

        public System.Data.Linq.Table<Pub_DeviceInfo> Pub_DeviceInfo
        {
            get { return GetTable<Pub_DeviceInfo>(); }
        }

        public System.Data.Linq.Table<Pub_Node> Pub_Node
        {
            get { return GetTable<Pub_Node>(); }
        }

        public System.Data.Linq.Table<Pub_CardReader> Pub_CardReader
        {
            get { return GetTable<Pub_CardReader>(); }
        }

        public System.Data.Linq.Table<Pub_PCSet> Pub_PCSet
        {
            get { return GetTable<Pub_PCSet>(); }
        }

        public System.Data.Linq.Table<Sys_InfoSet> Sys_InfoSet
        {
            get { return GetTable<Sys_InfoSet>(); }
        }

        public System.Data.Linq.Table<Pub_CardInfo> Pub_CardInfo
        {
            get { return GetTable<Pub_CardInfo>(); }
        }

        public System.Data.Linq.Table<Pub_ProtocolTransfer> Pub_ProtocolTransfer
        {
            get { return GetTable<Pub_ProtocolTransfer>(); }
        }

        public System.Data.Linq.Table<Pub_ProtocolTransferD> Pub_ProtocolTransferD
        {
            get { return GetTable<Pub_ProtocolTransferD>(); }
        }

        public System.Data.Linq.Table<Sys_OperLog> Sys_OperLog
        {
            get { return GetTable<Sys_OperLog>(); }
        }
    }
}
