/*
 * Defines a LINQ to SQL data context that exposes one typed table per entity class, plus the
 * attribute mappings for the toll-device and card-reader entities. Repositories take a Table<T>
 * from the context, build queries or queue inserts and deletes on it, and then call SubmitChanges
 * on that same context so its change tracker can turn edited objects into SQL. Neither mapped
 * class raises change notifications, so the context finds edits by comparing each tracked object
 * with the original values it kept when the row was loaded. An entity must therefore be loaded or
 * attached through the same context instance that later saves it.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;



namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
	/// <summary>
	/// Adds nothing to DataContext except constructors and typed table accessors; query
	/// translation, identity caching and SubmitChanges all come from the base class.
	/// </summary>
	public class DbContext : DataContext
	{
		/// <summary>
		/// The string can be a connection string or a database file path, as for the base
		/// constructor; with no mapping source given, the base reads the [Table] and [Column]
		/// attributes, so those attributes define the schema.
		/// </summary>
		public DbContext(string connection) :
			base(connection)
		{
		}

		/// <summary>
		/// Runs on a connection the caller has already built, using the same attribute-based
		/// mapping as the string overload.
		/// </summary>
		public DbContext(IDbConnection connection) : 
			base(connection)
		{
		}

		/// <summary>
		/// Lets the caller supply the mapping, such as an XmlMappingSource, in place of the
		/// attributes on the entity classes.
		/// </summary>
		public DbContext(string connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}

	    /// <summary>
	    /// Combines a caller-built connection with a caller-chosen mapping.
	    /// </summary>
	    public DbContext(IDbConnection connection, MappingSource mappingSource) : 
			base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each accessor calls GetTable on every read; the Table&lt;T&gt; it returns is only a
		/// query root, so the database is not touched until a query built on it is enumerated or
		/// SubmitChanges runs.
		/// </summary>
		public System.Data.Linq.Table<Park_WorkStation> Park_WorkStation
		{
			get
			{
				return this.GetTable<Park_WorkStation>();
			}
		}
		public System.Data.Linq.Table<Park_SelfServiceWorkStation> Park_SelfServiceWorkStation
		{
			get
			{
				return this.GetTable<Park_SelfServiceWorkStation>();
			}
		}
		public System.Data.Linq.Table<Pub_DeviceType> Pub_DeviceType
		{
			get
			{
				return this.GetTable<Pub_DeviceType>();
			}
		}

		public System.Data.Linq.Table<Pub_DeviceInfo> Pub_DeviceInfo
        {
            get
            {
                return this.GetTable<Pub_DeviceInfo>();
            }
        }
		public System.Data.Linq.Table<Pub_Node> Pub_Node
		{
			get
			{
				return this.GetTable<Pub_Node>();
			}
		}
		public System.Data.Linq.Table<Park_CounterRecord> Park_CounterRecord
		{
			get
			{
				return this.GetTable<Park_CounterRecord>();
			}
		}
        /// <summary>
        /// Rows of this table materialize as the Park_TollDevice class below, identified by
        /// DeviceID.
        /// </summary>
        public System.Data.Linq.Table<Park_TollDevice> Park_TollDevice
        {
            get
            {
                return this.GetTable<Park_TollDevice>();
            }
        }
		public System.Data.Linq.Table<Park_Controller> Park_Controller
		{
			get
			{
				return this.GetTable<Park_Controller>();
			}
		}
        /// <summary>
        /// Rows materialize as Pub_CardReader below, identified by DeviceID, with AutoID filled in
        /// by the database.
        /// </summary>
        public System.Data.Linq.Table<Pub_CardReader> Pub_CardReader
        {
            get
            {
                return this.GetTable<Pub_CardReader>();
            }
        }

        public System.Data.Linq.Table<Pub_PCSet> Pub_PCSet
        {
            get
            {
                return this.GetTable<Pub_PCSet>();
            }
        }
	    public System.Data.Linq.Table<Park_Kiosk> Park_Kiosk
	    {
            get
            {
                return this.GetTable<Park_Kiosk>();
            }
	    }

        public System.Data.Linq.Table<Sys_InfoSet> Sys_InfoSet
        {
            get
            {
                return this.GetTable<Sys_InfoSet>();
            }
        }
        public System.Data.Linq.Table<Park_VideoSet> Park_VideoSet
        {
            get
            {
                return this.GetTable<Park_VideoSet>();
            }
        }

        public System.Data.Linq.Table<Pub_CardInfo> Pub_CardInfo
        {
            get
            {
                return this.GetTable<Pub_CardInfo>();
            }
        }
        public System.Data.Linq.Table<Park_CardInfo> Park_CardInfo
        {
            get
            {
                return this.GetTable<Park_CardInfo>();
            }
        }
        public System.Data.Linq.Table<Park_CarInfo> Park_CarInfo
        {
            get
            {
                return this.GetTable<Park_CarInfo>();
            }
        }
        public System.Data.Linq.Table<Park_GrantD> Park_GrantD
        {
            get
            {
                return this.GetTable<Park_GrantD>();
            }
        }
        public System.Data.Linq.Table<Park_CarType> Park_CarType
        {
            get
            {
                return this.GetTable<Park_CarType>();
            }
        }      

        public System.Data.Linq.Table<Pub_ProtocolTransfer> Pub_ProtocolTransfer
        {
            get
            {
                return this.GetTable<Pub_ProtocolTransfer>();
            }
        }
        public System.Data.Linq.Table<Pub_ProtocolTransferD> Pub_ProtocolTransferD
        {
            get
            {
                return this.GetTable<Pub_ProtocolTransferD>();
            }
        }

        public System.Data.Linq.Table<Sys_OperLog> Sys_OperLog
        {
            get
            {
                return this.GetTable<Sys_OperLog>();
            }
        }
        public System.Data.Linq.Table<Park_PrintBillM> Park_PrintBillM
        {
            get
            {
                return this.GetTable<Park_PrintBillM>();
            }
        }
        /// <summary>
        /// LEDDeviceRepository reaches this same table by calling GetTable&lt;Park_LEDSet&gt;() on
        /// its context rather than through this property.
        /// </summary>
        public System.Data.Linq.Table<Park_LEDSet> Park_LEDSet
        {
            get
            {
                return this.GetTable<Park_LEDSet>();
            }
        }


	}
	/// <summary>
	/// The attribute gives no Name, so the class maps to a table named Park_TollDevice; each
	/// [Column] property likewise maps to a column of its own name and is read and written through
	/// its getter and setter, because no Storage is set.
	/// </summary>
	[Table]
	public class Park_TollDevice
	{

        /// <summary>
        /// Non-nullable short fields default to 0 on a new instance, so DeviceID and CommType are
        /// inserted as 0 when a caller leaves them unset, while the Nullable fields are inserted as
        /// NULL.
        /// </summary>
        private short _TollDevID;
        private short _DeviceID;
        private string _DeviceName;
        private string _WorkStationNo;
        private short _CommType;
        private string _Channel;
        private System.Nullable<short> _Address;
        private System.Nullable<short> _BusinessID;
        private System.Nullable<short> _SiteID;
        private string _Remark;
        private System.Nullable<short> _COperID;
        private System.Nullable<System.DateTime> _CDateTime;
        private System.Nullable<short> _LMOperID;
        private System.Nullable<System.DateTime> _LMDateTime;

		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to materialize rows.
		/// </summary>
		public Park_TollDevice()
		{
		}
		/// <summary>
		/// Database-generated, so it is left out of INSERT statements and its new value is read
		/// back into this property after SubmitChanges; it is not the key, so it plays no part in
		/// identity or in locating rows for updates and deletes.
		/// </summary>
		[Column(IsDbGenerated = true)]
		public short TollDevID
        {
            get
            {
                return this._TollDevID;
            }
            set
            {
                this._TollDevID = value;
            }
        }
		/// <summary>
		/// The primary key: the identity cache returns one object per DeviceID, and updates and
		/// deletes find the row by it, so changing it on an object the context already tracks
		/// raises an error at submit.
		/// </summary>
		[Column(IsPrimaryKey = true)]
		public short DeviceID
        {
            get
            {
                return this._DeviceID;
            }
            set
            {
                this._DeviceID = value;
            }
        }
		[Column]
		public string DeviceName
        {
            get
            {
                return this._DeviceName;
            }
            set
            {
                this._DeviceName = value;
            }
        }
		[Column]
		public string WorkStationNo
        {
            get
            {
                return this._WorkStationNo;
            }
            set
            {
                this._WorkStationNo = value;
            }
        }
		/// <summary>
		/// Unlike Pub_CardReader.CommType this property is non-nullable, so a row with NULL in this
		/// column cannot be materialized into the class.
		/// </summary>
		[Column]
		public short CommType
        {
            get
            {
                return this._CommType;
            }
            set
            {
                this._CommType = value;
            }
        }
		[Column]
		public string Channel
        {
            get
            {
                return this._Channel;
            }
            set
            {
                this._Channel = value;
            }
        }
		/// <summary>
		/// A nullable short here, whereas Pub_CardReader keeps its Address as a string, so values
		/// do not carry across the two types without conversion.
		/// </summary>
		[Column]
		public System.Nullable<short> Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this._Address = value;
            }
        }
		[Column]
		public System.Nullable<short> BusinessID
        {
            get
            {
                return this._BusinessID;
            }
            set
            {
                this._BusinessID = value;
            }
        }
		[Column]
		public System.Nullable<short> SiteID
        {
            get
            {
                return this._SiteID;
            }
            set
            {
                this._SiteID = value;
            }
        }
		[Column]
		public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                this._Remark = value;
            }
        }
		/// <summary>
		/// The creator and last-modifier columns are plain values; this class fills none of them,
		/// so whoever saves the entity sets them.
		/// </summary>
		[Column]
		public System.Nullable<short> COperID
        {
            get
            {
                return this._COperID;
            }
            set
            {
                this._COperID = value;
            }
        }
		[Column]
		public System.Nullable<DateTime> CDateTime
        {
            get
            {
                return this._CDateTime;
            }
            set
            {
                this._CDateTime = value;
            }
        }
		[Column]
		public System.Nullable<short> LMOperID
        {
            get
            {
                return this._LMOperID;
            }
            set
            {
                this._LMOperID = value;
            }
        }
		[Column]
		public System.Nullable<DateTime> LMDateTime
        {
            get
            {
                return this._LMDateTime;
            }
            set
            {
                this._LMDateTime = value;
            }
        }
	}
	/// <summary>
    /// 读卡器设置表
    /// </summary>
	[Table]
	public class Pub_CardReader
	{

        /// <summary>
        /// Follows the same naming rules as Park_TollDevice, so it maps to a table and columns
        /// named after the class and its properties.
        /// </summary>
        private long _AutoID;
        private string _CardReaderNo;
        private short _DeviceID;
        private string _PCNo;
        private System.Nullable<short> _CommType;
        private string _Channel;
        private string _Address;
        private System.Nullable<short> _ReaderType;
        private System.Nullable<bool> _AutoSend;
        private System.Nullable<bool> _ScanDiscount;
        private System.Nullable<bool> _CenterCharge;
        private string _Remark;
        private System.Nullable<short> _COperID;
        private System.Nullable<System.DateTime> _CDateTime;
        private System.Nullable<short> _LMOperID;
        private System.Nullable<System.DateTime> _LMDateTime;

		public Pub_CardReader()
		{
		}
		/// <summary>
		/// Generated by the database and read back after insert; a long, although the key DeviceID
		/// is a short.
		/// </summary>
		[Column(IsDbGenerated = true)]
		public long AutoID
        {
            get
            {
                return this._AutoID;
            }
            set
            {
                this._AutoID = value;
            }
        }
		[Column]
		public string CardReaderNo
        {
            get
            {
                return this._CardReaderNo;
            }
            set
            {
                this._CardReaderNo = value;
            }
        }
		/// <summary>
		/// Key used for identity and for finding the row on update or delete.
		/// </summary>
		[Column(IsPrimaryKey = true)]
		public short DeviceID
        {
            get
            {
                return this._DeviceID;
            }
            set
            {
                this._DeviceID = value;
            }
        }
		[Column]
		public string PCNo
        {
            get
            {
                return this._PCNo;
            }
            set
            {
                this._PCNo = value;
            }
        }
		[Column]
		public System.Nullable<short> CommType
        {
            get
            {
                return this._CommType;
            }
            set
            {
                this._CommType = value;
            }
        }
		[Column]
		public string Channel
        {
            get
            {
                return this._Channel;
            }
            set
            {
                this._Channel = value;
            }
        }
		[Column]
		public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this._Address = value;
            }
        }
		[Column]
		public System.Nullable<short> ReaderType
        {
            get
            {
                return this._ReaderType;
            }
            set
            {
                this._ReaderType = value;
            }
        }
		/// <summary>
		/// Three-state flags: a NULL in the database stays null here rather than becoming false, so
		/// code that reads them decides how a missing flag is treated.
		/// </summary>
		[Column]
		public System.Nullable<bool> AutoSend
        {
            get
            {
                return this._AutoSend;
            }
            set
            {
                this._AutoSend = value;
            }
        }
		[Column]
		public System.Nullable<bool> ScanDiscount
        {
            get
            {
                return this._ScanDiscount;
            }
            set
            {
                this._ScanDiscount = value;
            }
        }
		[Column]
		public System.Nullable<bool> CenterCharge
        {
            get
            {
                return this._CenterCharge;
            }
            set
            {
                this._CenterCharge = value;
            }
        }
		[Column]
		public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                this._Remark = value;
            }
        }
		[Column]
		public System.Nullable<short> COperID
        {
            get
            {
                return this._COperID;
            }
            set
            {
                this._COperID = value;
            }
        }
		[Column]
		public System.Nullable<DateTime> CDateTime
        {
            get
            {
                return this._CDateTime;
            }
            set
            {
                this._CDateTime = value;
            }
        }
		[Column]
		public System.Nullable<short> LMOperID
        {
            get
            {
                return this._LMOperID;
            }
            set
            {
                this._LMOperID = value;
            }
        }
		[Column]
		public System.Nullable<DateTime> LMDateTime
        {
            get
            {
                return this._LMDateTime;
            }
            set
            {
                this._LMDateTime = value;
            }
        }
	}
}
