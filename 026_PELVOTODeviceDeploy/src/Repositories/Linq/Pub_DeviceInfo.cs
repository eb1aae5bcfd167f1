/*
 * Maps the Pub_DeviceInfo table to an object for LINQ to SQL, with each property bound to the
 * column of the same name and DeviceID serving as the database-generated key.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
	[Table]
	public class Pub_DeviceInfo
	{
		private short _DeviceID;

		private string _DeviceName;

		private short _DeviceTypeID;

		private short? _PDeviceID;

		private int? _RealDeviceID;

		private string _AliasName;

		/// <summary>
		/// On insert the DeviceID held here is not sent; after SubmitChanges the key the database
		/// generated is read back into it, so a new object created with DeviceID 0 holds the
		/// assigned number afterwards.
		/// </summary>
		[Column(IsDbGenerated=true, AutoSync=AutoSync.OnInsert, CanBeNull=false, IsPrimaryKey=true)]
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
		public short DeviceTypeID
		{
			get
			{
				return this._DeviceTypeID;
			}
			set
			{
				this._DeviceTypeID = value;
			}
		}

		[Column]
		public short? PDeviceID
		{
			get
			{
				return this._PDeviceID;
			}
			set
			{
				this._PDeviceID = value;
			}
		}

		[Column]
		public int? RealDeviceID
		{
			get
			{
				return this._RealDeviceID;
			}
			set
			{
				this._RealDeviceID = value;
			}
		}

		[Column]
		public string AliasName
		{
			get
			{
				return this._AliasName;
			}
			set
			{
				this._AliasName = value;
			}
		}

		public Pub_DeviceInfo()
		{
		}
	}
}
