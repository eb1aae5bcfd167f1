/*
 * Maps one row of the Park_CounterRecord table to an object for LINQ to SQL. The Table attribute
 * has no name, so it binds the class to a table of the same name, and each Column attribute with
 * no name binds its property to a column of the same name. A DataContext creates instances through
 * the parameterless constructor and fills them through the property setters. On SubmitChanges it
 * reads the getters back and uses DeviceID as the row's identity. The class holds no logic: every
 * property only stores and returns its backing field.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
	[Table]
	public class Park_CounterRecord
	{
		/// <summary>
		/// Backing fields hold the values as read from or written to the database. Nullable types
		/// mark columns whose NULL must survive a round trip, while a NULL in a column backed by a
		/// plain value type, such as _LastIn, cannot be stored and stops the row from loading.
		/// </summary>
		private string _CounterNo;

		private short _DeviceID;

		private short? _CommType;

		private string _Channel;

		private int? _Address;

		private short? _Location;

		private string _InAreaNo;

		private string _OutAreaNo;

		private int _LastIn;

		private int? _LastOut;

		private int _MonthlyIn;

		private int _MonthlyOut;

		private DateTime? _UpdateDateTime;

		private bool? _ManualReset;

		private string _Remark;

		private short? _COperID;

		private DateTime? _CDateTime;

		private short? _LMOperID;

		private DateTime? _LMDateTime;

		private short? _CounterType;

		private string _ControllerNo;

		private short? _InAreaID;

		private short? _OutAreaID;

		private string _WorkStationNo;

		private short? _LocalAddr;

		[Column]
		public string CounterNo
		{
			get
			{
				return this._CounterNo;
			}
			set
			{
				this._CounterNo = value;
			}
		}

		/// <summary>
		/// DeviceID is the only key and is not database-generated, so it must be set before insert;
		/// the DataContext resolves two loaded rows with the same DeviceID to one tracked object.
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
		public short? CommType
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
		public short? Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				this._Location = value;
			}
		}

		[Column]
		public string InAreaNo
		{
			get
			{
				return this._InAreaNo;
			}
			set
			{
				this._InAreaNo = value;
			}
		}

		[Column]
		public string OutAreaNo
		{
			get
			{
				return this._OutAreaNo;
			}
			set
			{
				this._OutAreaNo = value;
			}
		}

		/// <summary>
		/// LastIn, MonthlyIn and MonthlyOut are non-nullable, so a new record inserts 0 for them
		/// unless they are set, whereas an unset LastOut inserts NULL.
		/// </summary>
		[Column]
		public int LastIn
		{
			get
			{
				return this._LastIn;
			}
			set
			{
				this._LastIn = value;
			}
		}

		[Column]
		public int? LastOut
		{
			get
			{
				return this._LastOut;
			}
			set
			{
				this._LastOut = value;
			}
		}

		[Column]
		public int MonthlyIn
		{
			get
			{
				return this._MonthlyIn;
			}
			set
			{
				this._MonthlyIn = value;
			}
		}

		[Column]
		public int MonthlyOut
		{
			get
			{
				return this._MonthlyOut;
			}
			set
			{
				this._MonthlyOut = value;
			}
		}

		[Column]
		public DateTime? UpdateDateTime
		{
			get
			{
				return this._UpdateDateTime;
			}
			set
			{
				this._UpdateDateTime = value;
			}
		}

		[Column]
		public bool? ManualReset
		{
			get
			{
				return this._ManualReset;
			}
			set
			{
				this._ManualReset = value;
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
		/// These four columns are plain nullable values; nothing here fills them, so the caller
		/// assigns them before submitting.
		/// </summary>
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

		[Column]
		public short? CounterType
		{
			get
			{
				return this._CounterType;
			}
			set
			{
				this._CounterType = value;
			}
		}

		[Column]
		public string ControllerNo
		{
			get
			{
				return this._ControllerNo;
			}
			set
			{
				this._ControllerNo = value;
			}
		}

		[Column]
		public short? InAreaID
		{
			get
			{
				return this._InAreaID;
			}
			set
			{
				this._InAreaID = value;
			}
		}

		[Column]
		public short? OutAreaID
		{
			get
			{
				return this._OutAreaID;
			}
			set
			{
				this._OutAreaID = value;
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

		[Column]
		public short? LocalAddr
		{
			get
			{
				return this._LocalAddr;
			}
			set
			{
				this._LocalAddr = value;
			}
		}

		public Park_CounterRecord()
		{
		}
	}
}
