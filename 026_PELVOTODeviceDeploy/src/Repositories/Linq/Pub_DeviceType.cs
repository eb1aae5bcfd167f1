/*
 * Maps the Pub_DeviceType table to an object for LINQ to SQL, with each property bound to the
 * column of the same name; the class only stores values and holds no logic.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
	[Table]
	public class Pub_DeviceType
	{
		private byte _LangID;

		private short _DeviceTypeID;

		private string _DeviceTypeName;

		private string _Description;

		private string _Remark;

		private string _PIDs;

		private string _ReflectorType;

		[Column]
		public byte LangID
		{
			get
			{
				return this._LangID;
			}
			set
			{
				this._LangID = value;
			}
		}

		/// <summary>
		/// Only DeviceTypeID forms the key, so the DataContext identifies and updates rows by it
		/// alone and treats LangID as an ordinary column.
		/// </summary>
		[Column(IsPrimaryKey=true)]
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
		public string DeviceTypeName
		{
			get
			{
				return this._DeviceTypeName;
			}
			set
			{
				this._DeviceTypeName = value;
			}
		}

		[Column]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this._Description = value;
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
		/// PIDs is held as one string; nothing here splits or parses it.
		/// </summary>
		[Column]
		public string PIDs
		{
			get
			{
				return this._PIDs;
			}
			set
			{
				this._PIDs = value;
			}
		}

		[Column]
		public string ReflectorType
		{
			get
			{
				return this._ReflectorType;
			}
			set
			{
				this._ReflectorType = value;
			}
		}

		public Pub_DeviceType()
		{
		}
	}
}
