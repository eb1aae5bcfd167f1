/*
 * Maps one row of a LINQ to SQL table to an object, with one private field per column and one
 * public property passing values through unchanged. A DataContext reads rows into these objects,
 * tracks edits made through the setters, and writes them back on SubmitChanges. DeviceID is the
 * only primary key, and ATMID is the only value the database assigns. The class holds no logic,
 * validation or defaults beyond those of the field types. Any rule about ranges, required values
 * or how columns relate to each other has to be enforced by callers or by the database.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
	/// <summary>
	/// With no Name given, LINQ to SQL takes the table name from the class name, so renaming the
	/// class changes the table it reads and writes. The class has no change notifications, so the
	/// DataContext detects edits by comparing against the original values it keeps for each tracked
	/// object.
	/// </summary>
	[Table()]
	public class Park_SelfServiceWorkStation
	{
		/// <summary>
		/// The four non-nullable short fields (ATMID, DeviceID, SiteID, Addr) start at 0 on a new
		/// object. Reading a NULL from their columns fails during materialization instead of
		/// yielding a default.
		/// </summary>
		private short _ATMID;
		private string _WorkStationNo;
		/// <summary>
		/// Because DeviceID is the key, its value identifies the row in every UPDATE and DELETE
		/// this entity produces.
		/// </summary>
		private short _DeviceID;
		private short _SiteID;
		private string _IP;
		private short _Addr;
		private string _Header;
		private string _Footer;
		/// <summary>
		/// This field and the other Nullable&lt;short&gt; fields map to nullable columns: null is
		/// stored as NULL, and a NULL read back becomes null rather than 0.
		/// </summary>
		private Nullable<short> _Cash_In_100;
		private Nullable<short> _Cash_In_50;
		private Nullable<short> _Cash_In_20;
		private Nullable<short> _Cash_In_10;
		private Nullable<short> _Cash_In_5;
		private Nullable<short> _Cash_In_2;
		private Nullable<short> _Cash_In_1;
		private Nullable<short> _Cash_In_05;
		private Nullable<short> _Coin_In_1;
		private Nullable<short> _Coin_In_05;
		private Nullable<short> _Cash_Out_100;
		private Nullable<short> _Cash_Out_50;
		private Nullable<short> _Cash_Out_20;
		private Nullable<short> _Cash_Out_10;
		private Nullable<short> _Cash_Out_5;
		private Nullable<short> _Cash_Out_2;
		private Nullable<short> _Cash_Out_1;
		private Nullable<short> _Cash_Out_05;
		private Nullable<short> _Coin_Out_1;
		private Nullable<short> _Coin_Out_05;
		private Nullable<short> _Cash_Out_U_50;
		private Nullable<short> _Cash_Out_U_20;
		private Nullable<short> _Cash_Out_U_10;
		private Nullable<short> _Cash_Out_U_5;
		private Nullable<short> _Cash_Out_U_1;
		private Nullable<short> _Coin_Out_U_1;
		private Nullable<short> _Coin_Out_U_05;
		private Nullable<short> _Cash_Out_L_50;
		private Nullable<short> _Cash_Out_L_20;
		private Nullable<short> _Cash_Out_L_10;
		private Nullable<short> _Cash_Out_L_5;
		private Nullable<short> _Cash_Out_L_1;
		private Nullable<short> _Coin_Out_L_1;
		private Nullable<short> _Coin_Out_L_05;
		private Nullable<short> _Cash_In_U;
		/// <summary>
		/// These two fields are Nullable&lt;int&gt;, not short, so they accept values beyond 32767
		/// that the Nullable&lt;short&gt; fields cannot hold.
		/// </summary>
		private Nullable<int> _ReserveMoneyOne;
		private Nullable<int> _ReserveMoneyFiveAngle;
		private Nullable<short> _ReaderType;
		private Nullable<short> _CardTimeOut;
		private string _AudioIP;
		private Nullable<int> _AudioPort;
		private string _PlatePrefix;
		private string _LogDirectory;
		private string _Remark;
		private Nullable<short> _COperID;
		/// <summary>
		/// The C and LM field pairs each combine an operator id with a timestamp. Nothing in this
		/// class fills them, so any caller that inserts or edits rows must set them itself.
		/// </summary>
		private Nullable<System.DateTime> _CDateTime;
		private Nullable<short> _LMOperID;
		private Nullable<System.DateTime> _LMDateTime;
		private Nullable<short> _TollOperID;
		private string _ChargeWorkStationNo;
		private string _WorkName;
		private string _VerNumber;
		/// <summary>
		/// Nullable&lt;bool&gt; has three states, so code that reads IsToll has to decide how null
		/// is treated rather than assume false.
		/// </summary>
		private Nullable<bool> _IsToll;
		private Nullable<short> _MaxAlertValue_1;
		private Nullable<short> _MaxAlertValue_05;
		private Nullable<short> _MinAlertValue_1;
		private Nullable<short> _MinAlertValue_05;

		/// <summary>
		/// Because the column is database-generated, a value set here before an insert is not sent.
		/// After SubmitChanges, LINQ to SQL reads the generated value back and stores it through
		/// this setter. ATMID is not the key, so lookups and updates still go by DeviceID.
		/// </summary>
		[Column(IsDbGenerated=true)]
        public short ATMID
        {
            // Column has no Storage set, so LINQ to SQL reads and writes this member through the
            // property accessors, not the field.
            get
            {
                return this._ATMID;
            }
            set
            {
                 this._ATMID = value;
            }
        }
				
		/// <summary>
		/// Strings have no length or format check here, so any column limit is enforced only by the
		/// database when changes are submitted.
		/// </summary>
		[Column(IsDbGenerated=false)]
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
				/// The only key column, and it is not database-generated. Callers must give each
				/// new row a distinct DeviceID before insert, or the default 0 is used. Within one
				/// DataContext, tracked objects are cached by this value, so a second object with
				/// the same DeviceID is rejected as a duplicate. Changing it on a tracked object
				/// alters the row's identity.
				/// </summary>
				[Column(IsPrimaryKey=true, IsDbGenerated=false)]
        public short DeviceID
        {
            get
            {
                return this._DeviceID;
            }
            // A plain assignment with no checks: any short, including negative values, is accepted
            // and submitted as is.
            set
            {
                 this._DeviceID = value;
            }
        }
				
		/// <summary>
		/// No check links SiteID to any other table. A value with no matching site is stored unless
		/// a database constraint rejects it.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public short SiteID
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
				
		/// <summary>
		/// Kept as free text. No parsing or address validation happens here, so malformed values
		/// reach callers unchanged.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public string IP
        {
            get
            {
                return this._IP;
            }
            set
            {
                 this._IP = value;
            }
        }
				
		/// <summary>
		/// Like the other non-nullable shorts, an object created without setting Addr is inserted
		/// with 0.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public short Addr
        {
            get
            {
                return this._Addr;
            }
            set
            {
                 this._Addr = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public string Header
        {
            get
            {
                return this._Header;
            }
            set
            {
                 this._Header = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public string Footer
        {
            get
            {
                return this._Footer;
            }
            set
            {
                 this._Footer = value;
            }
        }
				
		/// <summary>
		/// This group of In and Out properties all pass values through unchanged. No sum, limit or
		/// relation between them is computed or checked in this class.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_100
        {
            get
            {
                // The getter returns the stored Nullable<short> as is, so callers must test
                // HasValue before using Value, or Value throws on null.
                return this._Cash_In_100;
            }
            set
            {
                 this._Cash_In_100 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_50
        {
            get
            {
                return this._Cash_In_50;
            }
            set
            {
                 this._Cash_In_50 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_20
        {
            get
            {
                return this._Cash_In_20;
            }
            set
            {
                 this._Cash_In_20 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_10
        {
            get
            {
                return this._Cash_In_10;
            }
            set
            {
                 this._Cash_In_10 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_5
        {
            get
            {
                return this._Cash_In_5;
            }
            set
            {
                 this._Cash_In_5 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_2
        {
            get
            {
                return this._Cash_In_2;
            }
            set
            {
                 this._Cash_In_2 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_1
        {
            get
            {
                return this._Cash_In_1;
            }
            set
            {
                 this._Cash_In_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_05
        {
            get
            {
                return this._Cash_In_05;
            }
            set
            {
                 this._Cash_In_05 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_In_1
        {
            get
            {
                return this._Coin_In_1;
            }
            set
            {
                 this._Coin_In_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_In_05
        {
            get
            {
                return this._Coin_In_05;
            }
            set
            {
                 this._Coin_In_05 = value;
            }
        }
				
		/// <summary>
		/// Each Out property maps to its own column, separate from the In property with the same
		/// suffix, and the two are never kept in step by this class.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_100
        {
            get
            {
                return this._Cash_Out_100;
            }
            set
            {
                 this._Cash_Out_100 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_50
        {
            get
            {
                return this._Cash_Out_50;
            }
            set
            {
                 this._Cash_Out_50 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_20
        {
            get
            {
                return this._Cash_Out_20;
            }
            set
            {
                 this._Cash_Out_20 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_10
        {
            get
            {
                return this._Cash_Out_10;
            }
            set
            {
                 this._Cash_Out_10 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_5
        {
            get
            {
                return this._Cash_Out_5;
            }
            set
            {
                 this._Cash_Out_5 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_2
        {
            get
            {
                return this._Cash_Out_2;
            }
            set
            {
                 this._Cash_Out_2 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_1
        {
            get
            {
                return this._Cash_Out_1;
            }
            set
            {
                 this._Cash_Out_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_05
        {
            get
            {
                return this._Cash_Out_05;
            }
            set
            {
                 this._Cash_Out_05 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_Out_1
        {
            get
            {
                return this._Coin_Out_1;
            }
            set
            {
                 this._Coin_Out_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_Out_05
        {
            get
            {
                return this._Coin_Out_05;
            }
            set
            {
                 this._Coin_Out_05 = value;
            }
        }
				
		/// <summary>
		/// The U and L families each repeat a subset of the Out suffixes as separate columns.
		/// Writing one never changes another.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_U_50
        {
            get
            {
                return this._Cash_Out_U_50;
            }
            set
            {
                 this._Cash_Out_U_50 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_U_20
        {
            get
            {
                return this._Cash_Out_U_20;
            }
            set
            {
                 this._Cash_Out_U_20 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_U_10
        {
            get
            {
                return this._Cash_Out_U_10;
            }
            set
            {
                 this._Cash_Out_U_10 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_U_5
        {
            get
            {
                return this._Cash_Out_U_5;
            }
            set
            {
                 this._Cash_Out_U_5 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_U_1
        {
            get
            {
                return this._Cash_Out_U_1;
            }
            set
            {
                 this._Cash_Out_U_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_Out_U_1
        {
            get
            {
                return this._Coin_Out_U_1;
            }
            set
            {
                 this._Coin_Out_U_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_Out_U_05
        {
            get
            {
                return this._Coin_Out_U_05;
            }
            set
            {
                 this._Coin_Out_U_05 = value;
            }
        }
				
		/// <summary>
		/// As with the rest of the class, setting this property on a tracked object only marks the
		/// column for the next SubmitChanges. Nothing reaches the database until then.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_L_50
        {
            get
            {
                return this._Cash_Out_L_50;
            }
            set
            {
                 this._Cash_Out_L_50 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_L_20
        {
            get
            {
                return this._Cash_Out_L_20;
            }
            set
            {
                 this._Cash_Out_L_20 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_L_10
        {
            get
            {
                return this._Cash_Out_L_10;
            }
            set
            {
                 this._Cash_Out_L_10 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_L_5
        {
            get
            {
                return this._Cash_Out_L_5;
            }
            set
            {
                 this._Cash_Out_L_5 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_Out_L_1
        {
            get
            {
                return this._Cash_Out_L_1;
            }
            set
            {
                 this._Cash_Out_L_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_Out_L_1
        {
            get
            {
                return this._Coin_Out_L_1;
            }
            set
            {
                 this._Coin_Out_L_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> Coin_Out_L_05
        {
            get
            {
                return this._Coin_Out_L_05;
            }
            set
            {
                 this._Coin_Out_L_05 = value;
            }
        }
				
		/// <summary>
		/// Unlike the In group above, this property has no numeric suffix, but it is mapped and
		/// stored the same way.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> Cash_In_U
        {
            get
            {
                return this._Cash_In_U;
            }
            set
            {
                 this._Cash_In_U = value;
            }
        }
				
		/// <summary>
		/// Holds up to int.MaxValue, 2147483647, where the short-typed properties stop at 32767.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<int> ReserveMoneyOne
        {
            get
            {
                return this._ReserveMoneyOne;
            }
            set
            {
                 this._ReserveMoneyOne = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<int> ReserveMoneyFiveAngle
        {
            get
            {
                return this._ReserveMoneyFiveAngle;
            }
            set
            {
                 this._ReserveMoneyFiveAngle = value;
            }
        }
				
		/// <summary>
		/// Stored as a plain number, with no mapping to an enum in this class. Callers interpret
		/// the values.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> ReaderType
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
		/// No unit or range is enforced. Zero, negative values and null are all accepted and
		/// stored.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> CardTimeOut
        {
            get
            {
                return this._CardTimeOut;
            }
            set
            {
                 this._CardTimeOut = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public string AudioIP
        {
            get
            {
                return this._AudioIP;
            }
            set
            {
                 this._AudioIP = value;
            }
        }
				
		/// <summary>
		/// Typed as Nullable&lt;int&gt; with no range check, so values outside 0 to 65535 can be
		/// stored. Whatever consumes the value must reject them.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<int> AudioPort
        {
            get
            {
                return this._AudioPort;
            }
            set
            {
                 this._AudioPort = value;
            }
        }
				
		/// <summary>
		/// Null and the empty string are distinct here: null writes NULL, while an empty string
		/// writes an empty value.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public string PlatePrefix
        {
            get
            {
                return this._PlatePrefix;
            }
            set
            {
                 this._PlatePrefix = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public string LogDirectory
        {
            get
            {
                return this._LogDirectory;
            }
            set
            {
                 this._LogDirectory = value;
            }
        }
				
		/// <summary>
		/// Free text carried through untouched. No length check is applied before submit.
		/// </summary>
		[Column(IsDbGenerated=false)]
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
		/// Only a nullable short id is stored. No link to an operator entity is mapped, so no
		/// related object is loaded with it.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> COperID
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
				
		/// <summary>
		/// DateTime is kept without any Kind adjustment. Whatever value the caller assigns is what
		/// gets written.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<System.DateTime> CDateTime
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
				
		/// <summary>
		/// Paired with LMDateTime. Updating one does not update the other, so callers that record
		/// changes must set both.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> LMOperID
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
				
		/// <summary>
		/// With no UpdateCheck set, every column, this one included, defaults to optimistic
		/// concurrency. UPDATE and DELETE compare the original values of all columns, so a row
		/// changed elsewhere since it was read raises a change conflict on submit.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<System.DateTime> LMDateTime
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
				
		/// <summary>
		/// Another bare nullable id with no mapped association.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> TollOperID
        {
            get
            {
                return this._TollOperID;
            }
            set
            {
                 this._TollOperID = value;
            }
        }
				
		/// <summary>
		/// Stored as text alongside WorkStationNo. No link between the two is checked.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public string ChargeWorkStationNo
        {
            get
            {
                return this._ChargeWorkStationNo;
            }
            set
            {
                 this._ChargeWorkStationNo = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public string WorkName
        {
            get
            {
                return this._WorkName;
            }
            set
            {
                 this._WorkName = value;
            }
        }
				
		/// <summary>
		/// Kept as an opaque string, so no version comparison or parsing happens here.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public string VerNumber
        {
            get
            {
                return this._VerNumber;
            }
            set
            {
                 this._VerNumber = value;
            }
        }
				
		/// <summary>
		/// Mapped like the other nullable columns. A NULL read from the database stays null and is
		/// not coerced to false.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<bool> IsToll
        {
            get
            {
                return this._IsToll;
            }
            set
            {
                 this._IsToll = value;
            }
        }
				
		/// <summary>
		/// The Max and Min alert values are independent columns. Nothing here ensures a Min value
		/// stays below its matching Max, or that either is set.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> MaxAlertValue_1
        {
            get
            {
                return this._MaxAlertValue_1;
            }
            set
            {
                 this._MaxAlertValue_1 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> MaxAlertValue_05
        {
            get
            {
                return this._MaxAlertValue_05;
            }
            set
            {
                 this._MaxAlertValue_05 = value;
            }
        }
				
		[Column(IsDbGenerated=false)]
        public Nullable<short> MinAlertValue_1
        {
            get
            {
                return this._MinAlertValue_1;
            }
            set
            {
                 this._MinAlertValue_1 = value;
            }
        }
				
		/// <summary>
		/// The last mapped column. Adding a property needs a Column attribute and a matching table
		/// column, or LINQ to SQL either ignores the property or fails when it queries a missing
		/// column.
		/// </summary>
		[Column(IsDbGenerated=false)]
        public Nullable<short> MinAlertValue_05
        {
            get
            {
                return this._MinAlertValue_05;
            }
            set
            {
                 this._MinAlertValue_05 = value;
            }
        }
				       
	}
}
