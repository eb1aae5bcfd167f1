/*
 * Maps the Pub_Node table to an object for LINQ to SQL, with each property bound to the column of
 * the same name and DeviceID as the non-generated key. No association attribute links it to
 * Pub_DeviceInfo, so any join between the two on DeviceID has to be written in the query.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
	[Table]
	public class Pub_Node
	{
		private string _NodeNo;

		private short _DeviceID;

		private int? _Address;

		private short? _ModuleID;

		private string _Remark;

		private short? _COperID;

		private DateTime? _CDateTime;

		private short? _LMOperID;

		private DateTime? _LMDateTime;

		[Column]
		public string NodeNo
		{
			get
			{
				return this._NodeNo;
			}
			set
			{
				this._NodeNo = value;
			}
		}

		/// <summary>
		/// The key must be set before insert, since the database does not supply it here; rows with
		/// the same DeviceID map to one tracked object.
		/// </summary>
		[Column(IsPrimaryKey=true)]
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
		public int? Address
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
		public short? ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				this._ModuleID = value;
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
		public short? COperID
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
		public DateTime? CDateTime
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
		public short? LMOperID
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
		public DateTime? LMDateTime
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

		public Pub_Node()
		{
		}
	}
}
