#pragma warning disable 1591

namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Pub_DeviceType
	{
		
		private byte _LangID;
		
		private short _DeviceTypeID;
		
		private string _DeviceTypeName;
		
		private string _Description;
		
		private string _Remark;
		
		private string _PIDs;
		
		private string _ReflectorType;
		public Pub_DeviceType()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Gat2_WorkStation
	{
		
		private string _WorkStationNo;
		
		private string _FullName;
		
		private short _DeviceID;
		
		private string _PCNo;
		
		private string _COMIP;
		
		private System.Nullable<short> _COMPortNo;
		
		private string _Remark;
		
		private System.Nullable<short> _COperID;
		
		private System.Nullable<System.DateTime> _CDateTime;
		
		private System.Nullable<short> _LMOperID;
		
		private System.Nullable<System.DateTime> _LMDateTime;
		public Gat2_WorkStation()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string FullName
		{
			get
			{
				return this._FullName;
			}
			set
			{
				this._FullName = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string COMIP
		{
			get
			{
				return this._COMIP;
			}
			set
			{
				this._COMIP = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> COMPortNo
		{
			get
			{
				return this._COMPortNo;
			}
			set
			{
				this._COMPortNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> CDateTime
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> LMDateTime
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
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Pub_PCSet
	{
		
		private long _AutoID;
		
		private string _PCNo;
		
		private string _HostName;
		
		private string _IPAddress;
		
		private System.Nullable<short> _PortNo;
		
		private System.Nullable<short> _Location;
		
		private System.Nullable<bool> _HasGPS;
		
		private System.Nullable<short> _GPSCOM;
		
		private string _Remark;
		
		private System.Nullable<short> _COperID;
		
		private System.Nullable<System.DateTime> _CDateTime;
		
		private System.Nullable<short> _LMOperID;
		
		private System.Nullable<System.DateTime> _LMDateTime;
		
		private System.Nullable<long> _UserID;
		public Pub_PCSet()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string HostName
		{
			get
			{
				return this._HostName;
			}
			set
			{
				this._HostName = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				this._IPAddress = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> PortNo
		{
			get
			{
				return this._PortNo;
			}
			set
			{
				this._PortNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> Location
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<bool> HasGPS
		{
			get
			{
				return this._HasGPS;
			}
			set
			{
				this._HasGPS = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> GPSCOM
		{
			get
			{
				return this._GPSCOM;
			}
			set
			{
				this._GPSCOM = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> CDateTime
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> LMDateTime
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<long> UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				this._UserID = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Pub_ProtocolTransferD
	{
		
		private long _AutoID;
		
		private string _TransferNo;
		
		private short _PortNo;
		
		private short _DeviceID;
		public Pub_ProtocolTransferD()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string TransferNo
		{
			get
			{
				return this._TransferNo;
			}
			set
			{
				this._TransferNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public short PortNo
		{
			get
			{
				return this._PortNo;
			}
			set
			{
				this._PortNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Sys_InfoSet
	{
		
		private long _AutoID;
		
		private string _SysType;
		
		private string _ItemName;
		
		private string _ItemValue;
		public Sys_InfoSet()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string SysType
		{
			get
			{
				return this._SysType;
			}
			set
			{
				this._SysType = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string ItemName
		{
			get
			{
				return this._ItemName;
			}
			set
			{
				this._ItemName = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string ItemValue
		{
			get
			{
				return this._ItemValue;
			}
			set
			{
				this._ItemValue = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Pub_CardInfo
	{
		
		private long _AutoID;
		
		private string _CardNo;
		
		private string _CardID;
		
		private string _NumNo;
		
		private string _UserNo;
		
		private System.Nullable<short> _CardMaterial;
		
		private System.Nullable<short> _CardType;
		
		private System.Nullable<short> _CardStatus;
		
		private System.Nullable<decimal> _CntBalance;
		
		private System.Nullable<System.DateTime> _IssueDateTime;
		
		private System.Nullable<System.DateTime> _StartDateTime;
		
		private System.Nullable<System.DateTime> _ExpiryDateTime;
		
		private System.Nullable<System.DateTime> _ChangeDateTime;
		
		private System.Nullable<bool> _WebDel;
		
		private System.Nullable<bool> _WebUpdate;
		
		private System.Nullable<short> _IssueOperID;
		
		private string _Remark;
		
		private string _RelateCardID;
		
		private string _RelateCardNo;
		
		private string _ElevatorCardNo;
		public Pub_CardInfo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string CardNo
		{
			get
			{
				return this._CardNo;
			}
			set
			{
				this._CardNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string CardID
		{
			get
			{
				return this._CardID;
			}
			set
			{
				this._CardID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string NumNo
		{
			get
			{
				return this._NumNo;
			}
			set
			{
				this._NumNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string UserNo
		{
			get
			{
				return this._UserNo;
			}
			set
			{
				this._UserNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> CardMaterial
		{
			get
			{
				return this._CardMaterial;
			}
			set
			{
				this._CardMaterial = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> CardType
		{
			get
			{
				return this._CardType;
			}
			set
			{
				this._CardType = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> CardStatus
		{
			get
			{
				return this._CardStatus;
			}
			set
			{
				this._CardStatus = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<decimal> CntBalance
		{
			get
			{
				return this._CntBalance;
			}
			set
			{
				this._CntBalance = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> IssueDateTime
		{
			get
			{
				return this._IssueDateTime;
			}
			set
			{
				this._IssueDateTime = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> StartDateTime
		{
			get
			{
				return this._StartDateTime;
			}
			set
			{
				this._StartDateTime = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> ExpiryDateTime
		{
			get
			{
				return this._ExpiryDateTime;
			}
			set
			{
				this._ExpiryDateTime = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> ChangeDateTime
		{
			get
			{
				return this._ChangeDateTime;
			}
			set
			{
				this._ChangeDateTime = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<bool> WebDel
		{
			get
			{
				return this._WebDel;
			}
			set
			{
				this._WebDel = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<bool> WebUpdate
		{
			get
			{
				return this._WebUpdate;
			}
			set
			{
				this._WebUpdate = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> IssueOperID
		{
			get
			{
				return this._IssueOperID;
			}
			set
			{
				this._IssueOperID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string RelateCardID
		{
			get
			{
				return this._RelateCardID;
			}
			set
			{
				this._RelateCardID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string RelateCardNo
		{
			get
			{
				return this._RelateCardNo;
			}
			set
			{
				this._RelateCardNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string ElevatorCardNo
		{
			get
			{
				return this._ElevatorCardNo;
			}
			set
			{
				this._ElevatorCardNo = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Pub_ProtocolTransfer
	{
		
		private string _TransferNo;
		
		private short _DeviceID;
		
		private string _IPAddress;
		
		private string _Remark;
		
		private System.Nullable<short> _COperID;
		
		private System.Nullable<System.DateTime> _CDateTime;
		
		private System.Nullable<short> _LMOperID;
		
		private System.Nullable<System.DateTime> _LMDateTime;
		
		private string _COMIP;
		
		private System.Nullable<short> _COMPort;
		
		private System.Nullable<short> _COMNo;
		public Pub_ProtocolTransfer()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true)]
		public string TransferNo
		{
			get
			{
				return this._TransferNo;
			}
			set
			{
				this._TransferNo = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				this._IPAddress = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> CDateTime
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<System.DateTime> LMDateTime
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string COMIP
		{
			get
			{
				return this._COMIP;
			}
			set
			{
				this._COMIP = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> COMPort
		{
			get
			{
				return this._COMPort;
			}
			set
			{
				this._COMPort = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<short> COMNo
		{
			get
			{
				return this._COMNo;
			}
			set
			{
				this._COMNo = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Sys_OperLog
	{
		
		private int _AutoID;
		
		private short _OperID;
		
		private System.DateTime _OperDateTime;
		
		private string _WorkStationNo;
		
		private string _LogID1;
		
		private System.Nullable<int> _LogID2;
		
		private System.Nullable<int> _LogID3;
		
		private string _Description;
		
		private System.Nullable<byte> _OperResult;
		
		private System.Nullable<int> _ErrorID;
		
		private string _ErrorDesc;
		
		public Sys_OperLog()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true)]
		public int AutoID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public short OperID
		{
			get
			{
				return this._OperID;
			}
			set
			{
				this._OperID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.DateTime OperDateTime
		{
			get
			{
				return this._OperDateTime;
			}
			set
			{
				this._OperDateTime = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string LogID1
		{
			get
			{
				return this._LogID1;
			}
			set
			{
				this._LogID1 = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<int> LogID2
		{
			get
			{
				return this._LogID2;
			}
			set
			{
				this._LogID2 = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<int> LogID3
		{
			get
			{
				return this._LogID3;
			}
			set
			{
				this._LogID3 = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<byte> OperResult
		{
			get
			{
				return this._OperResult;
			}
			set
			{
				this._OperResult = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public System.Nullable<int> ErrorID
		{
			get
			{
				return this._ErrorID;
			}
			set
			{
				this._ErrorID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute()]
		public string ErrorDesc
		{
			get
			{
				return this._ErrorDesc;
			}
			set
			{
				this._ErrorDesc = value;
			}
		}
	}
}
#pragma warning restore 1591
