/*
 * Holds one controller record as a serializable object with a private field and a virtual get/set
 * property for each column, and builds it from a Hashtable, from the current row of an
 * IDataReader, or from every row of a DataTable. The reader and table paths first copy each column
 * name and value into a Hashtable, so all three end in ConvertEntity, which matches keys to fields
 * by exact column name. Each field is converted inside its own try/catch. A missing, null or
 * unconvertible column therefore leaves only that field at its prior value and does not stop the
 * rest. AreaIDSName is not filled by any of these loaders.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

using MELTERIA;
using MELTERIA.Unity;

namespace MELTERIA.Entity
{	
	/// <summary>
	/// 业务名：Acss_Controller的业务实体
	/// </summary>
	[Serializable]
	public class Acss_Controller

	{

		/// <summary>
		/// Leaves every field at its type default: numbers 0, flags false, strings and nullable
		/// times null, and CDateTime at DateTime.MinValue. These are also the values a new entity
		/// keeps for any column ConvertEntity cannot convert.
		/// </summary>
		public Acss_Controller(){}
		/// <summary>
		/// 用HashTable的值初始化实体
		/// </summary>
		/// <param name="dr">提供实体映像的数据表</param>
		public Acss_Controller(Hashtable dr)
		{
			// All mapping rules live in ConvertEntity; the table passed in is only read, and no
			// reference to it is kept.
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// 用IDataReader的值初始化实体
		/// </summary>
		/// <param name="dr">提供实体映像的数据库读取器</param>
		public Acss_Controller(IDataReader dr)
		{           
            // Copies the reader's current row into a Hashtable keyed by column name, so the caller
            // must have positioned the reader on a row (for example with Read) first; the reader
            // is neither advanced nor closed here.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
			{
               // Hashtable.Add throws ArgumentException on a repeated key, so a result set with
               // two columns of the same name (such as a join returning two Remark columns) fails
               // here before any field is set. Keys are case-sensitive, so a column aliased
               // controllerno would not match ControllerNo later.
               ht.Add(dr.GetName(i), dr[i]);
             }
             ConvertEntity(ht);

		}
		
		/// <summary>
		/// 用IList列表实体
		/// </summary>
		/// <param name="dt">提供列表映像的数据表</param>
		public static IList<Acss_Controller> GetList(DataTable dt)
		{
			// Builds one entity per row, in row order; an empty table yields an empty list, not
			// null.
			IList<Acss_Controller> temp = new List<Acss_Controller>();  
			for (int i = 0; i < dt.Rows.Count; i++)
			{
                Hashtable ht = new Hashtable();
                // Each row gets a fresh Hashtable holding every column, DBNull values included, so
                // ConvertEntity sees the same key set for every row.
                foreach (DataColumn dc in dt.Columns)
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);


                // The Hashtable constructor runs ConvertEntity on this row copy.
                temp.Add(new Acss_Controller(ht));
			}
			return temp;
		}
		
		/// <summary>
		/// 用Hashtable的值初始化实体
		/// </summary>
		/// <param name="dr">提供实体映像的数据集中表结构的HashTable</param>
		public void ConvertEntity(Hashtable dr)
		{
			  // For a missing key, the indexer returns null and ToString throws. DBNull becomes an
			  // empty string, which the numeric, boolean and date converters reject. In both cases
			  // that one field keeps what it held before, so calling this on an existing instance
			  // overlays only the columns that convert. For string fields DBNull does not throw:
			  // _controllerno becomes an empty string, not null.
			  try { _controllerno = dr["ControllerNo"].ToString();} catch {}
              try { _workstationno = dr["WorkStationNo"].ToString();} catch {}
              // Integer columns go through text: a boxed 5 becomes "5" and then 5. But "12.5", the
              // empty string from DBNull, or "3000000000" (above Int32.MaxValue) throws a Format
              // or Overflow exception, and DeviceID stays as it was.
              try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString());} catch {}
              try { _commtype = Convert.ToInt32(dr["CommType"].ToString());} catch {}
              try { _channel = dr["Channel"].ToString();} catch {}
              try { _address = Convert.ToInt32(dr["Address"].ToString());} catch {}
              try { _logicaddr = Convert.ToInt32(dr["LogicAddr"].ToString());} catch {}
              try { _location = Convert.ToInt32(dr["Location"].ToString());} catch {}
              try { _areano = dr["AreaNo"].ToString();} catch {}
              try { _ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());} catch {}
              try { _ctrltype = Convert.ToInt32(dr["CtrlType"].ToString());} catch {}
              try { _multicount = Convert.ToInt32(dr["MultiCount"].ToString());} catch {}
              try { _doortype = Convert.ToInt32(dr["DoorType"].ToString());} catch {}
              // Convert.ToBoolean on a string accepts only True or False, ignoring case and
              // surrounding white space. A bit column read as bool gives "True", while a numeric 1
              // would give "1" and leave AntiFollow false on a new entity.
              try { _antifollow = Convert.ToBoolean(dr["AntiFollow"].ToString());} catch {}
              try { _ioflag = Convert.ToInt32(dr["IOFlag"].ToString());} catch {}
              try { _openmode = Convert.ToInt32(dr["OpenMode"].ToString());} catch {}
              try { _opendelay = Convert.ToInt32(dr["OpenDelay"].ToString());} catch {}
              try { _cardinterval = Convert.ToInt32(dr["CardInterval"].ToString());} catch {}
              try { _menacesignal = dr["MenaceSignal"].ToString();} catch {}
              try { _firstcard = Convert.ToBoolean(dr["FirstCard"].ToString());} catch {}
              // Dates round-trip through DateTime.ToString and Convert.ToDateTime, both in the
              // current culture. A DBNull or missing value throws, so FCStTime stays null on a new
              // entity rather than getting a default date.
              try { _fcsttime = Convert.ToDateTime(dr["FCStTime"].ToString());} catch {}
              try { _fcendtime = Convert.ToDateTime(dr["FCEndTime"].ToString());} catch {}
              try { _companyname = dr["CompanyName"].ToString();} catch {}
              try { _logo = dr["Logo"].ToString();} catch {}
              try { _remark = dr["Remark"].ToString();} catch {}
              try { _coperid = Convert.ToInt32(dr["COperID"].ToString());} catch {}
              // CDateTime is not nullable, so when this conversion fails a new entity reports
              // DateTime.MinValue instead of null, unlike FCStTime, FCEndTime, LMDateTime and
              // IODateTime.
              try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());} catch {}
              try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());} catch {}
              try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());} catch {}
              try { _hasmagnet = Convert.ToBoolean(dr["HasMagnet"].ToString());} catch {}
              try { _magnettime = Convert.ToInt32(dr["MagnetTime"].ToString());} catch {}
              try { _cardinterval2 = Convert.ToInt32(dr["CardInterval2"].ToString());} catch {}
              try { _macaddr = dr["MACAddr"].ToString();} catch {}
              try { _cellid = Convert.ToInt32(dr["CellID"].ToString());} catch {}
              try { _floorno = Convert.ToInt32(dr["FloorNo"].ToString());} catch {}
              try { _roomid = Convert.ToInt32(dr["RoomID"].ToString());} catch {}
              try { _mainctrlno = dr["MainCtrlNo"].ToString();} catch {}
              // RealStatus, DoorState, CtrlState and AlarmSign follow the same integer rule. An
              // unconvertible value reads as 0 on a new entity and cannot be told apart from a
              // stored 0.
              try { _realstatus = Convert.ToInt32(dr["RealStatus"].ToString());} catch {}
              try { _doorstate = Convert.ToInt32(dr["DoorState"].ToString());} catch {}
              try { _ctrlstate = Convert.ToInt32(dr["CtrlState"].ToString());} catch {}
              try { _alarmsign = Convert.ToInt32(dr["AlarmSign"].ToString());} catch {}
              try { _doorno = Convert.ToInt32(dr["DoorNo"].ToString());} catch {}
              try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());} catch {}
              try { _cardid = dr["CardID"].ToString();} catch {}
              try { _iodatetime = Convert.ToDateTime(dr["IODateTime"].ToString());} catch {}
              try { _ctrlversion = Convert.ToInt32(dr["CtrlVersion"].ToString());} catch {}
              try { _nodeno = dr["NodeNo"].ToString();} catch {}
              try { _autoid = Convert.ToInt32(dr["AutoID"].ToString());} catch {}
              try { _keyboardtype = Convert.ToInt32(dr["KeyboardType"].ToString());} catch {}
              // AreaIDS is taken as the raw delimited text; it is not split or checked here.
              try { _areaids = dr["AreaIDS"].ToString();} catch {}
              try { _FullName = dr["FullName"].ToString();} catch {}
		}						
		#region 业务字段
		
		/// <summary>
		/// The backing fields below are written only by ConvertEntity and the property setters; no
		/// setter checks, trims or converts its value.
		/// </summary>
		private string _controllerno;
	    ///	<summary>
		///	控制器编号
        ///	WChar 20
		///	</summary>
		public virtual string ControllerNo
		{
			get { return _controllerno; }
			set { _controllerno = value; }
		}
		
		private string _workstationno;
	    ///	<summary>
		///	关联电脑编号
        ///	WChar 20
		///	</summary>
		public virtual string WorkStationNo
		{
			get { return _workstationno; }
			set { _workstationno = value; }
		}
		
		private int _deviceid;
	    ///	<summary>
		///	设备类型
        ///	Int 4 
		///	</summary>
		public virtual int DeviceID
		{
			get { return _deviceid; }
			set { _deviceid = value; }
		}
		
		private int _commtype;
	    ///	<summary>
		///	通信方式
        ///	Int 4 
		///	</summary>
		public virtual int CommType
		{
			get { return _commtype; }
			set { _commtype = value; }
		}
		
		private string _channel;
	    ///	<summary>
		///	通讯地址（串口为串口名 网口为IP地址）
        ///	WChar 20
		///	</summary>
		public virtual string Channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		
		private int _address;
	    ///	<summary>
		///	控制器串口ID或IP尾数，自定义的物理地址
        ///	Int 4 
		///	</summary>
		public virtual int Address
		{
			get { return _address; }
			set { _address = value; }
		}
		
		private int _logicaddr;
	    ///	<summary>
		///	逻辑地址
        ///	Int 4 
		///	</summary>
		public virtual int LogicAddr
		{
			get { return _logicaddr; }
			set { _logicaddr = value; }
		}
		
		private int _location;
	    ///	<summary>
		///	控制器在485链路上的位置（0表示功能未启用，非0值表示在链路上的实际位置）
        ///	Int 4 
		///	</summary>
		public virtual int Location
		{
			get { return _location; }
			set { _location = value; }
		}
		
		private string _areano;
	    ///	<summary>
		///	区域编号
        ///	WChar 20
		///	</summary>
		public virtual string AreaNo
		{
			get { return _areano; }
			set { _areano = value; }
		}
		
		private int _ctrlgroupid;
	    ///	<summary>
		///	控制器组ID 同一道门的出门和进门的编号
        ///	Int 4 
		///	</summary>
		public virtual int CtrlGroupID
		{
			get { return _ctrlgroupid; }
			set { _ctrlgroupid = value; }
		}
		
		private int _ctrltype;
	    ///	<summary>
		///	控制器类型
        ///	Int 4 
		///	</summary>
		public virtual int CtrlType
		{
			get { return _ctrltype; }
			set { _ctrltype = value; }
		}
		
		private int _multicount;
	    ///	<summary>
		///	多门控制器的型号
        ///	Int 4 
		///	</summary>
		public virtual int MultiCount
		{
			get { return _multicount; }
			set { _multicount = value; }
		}
		
		private int _doortype;
	    ///	<summary>
		///	门的方向
        ///	Int 4 
		///	</summary>
		public virtual int DoorType
		{
			get { return _doortype; }
			set { _doortype = value; }
		}
		
		private bool _antifollow;
	    ///	<summary>
		///	防潜回
        ///	Bit 1
		///	</summary>
		public virtual bool AntiFollow
		{
			get { return _antifollow; }
			set { _antifollow = value; }
		}
		
		/// <summary>
		/// ConvertEntity parses this column as decimal text, so the documented 0xFF state must be
		/// stored as the number 255; the text "0xFF" fails to parse and leaves the flag unchanged.
		/// </summary>
		private int _ioflag;
	    ///	<summary>
		///	防潜回出入类型，10为正常 01为潜出 11为潜入 0为未知状态， 0xFF为潜回后复位的状态
        ///	Int 4 
		///	</summary>
		public virtual int IOFlag
		{
			get { return _ioflag; }
			set { _ioflag = value; }
		}
		
		private int _openmode;
	    ///	<summary>
		///	开门方式
        ///	Int 4 
		///	</summary>
		public virtual int OpenMode
		{
			get { return _openmode; }
			set { _openmode = value; }
		}
		
		private int _opendelay;
	    ///	<summary>
		///	开锁延时时间(单位:秒)
        ///	Int 4 
		///	</summary>
		public virtual int OpenDelay
		{
			get { return _opendelay; }
			set { _opendelay = value; }
		}
		
		private int _cardinterval;
	    ///	<summary>
		///	刷卡间隔(单位:秒)
        ///	Int 4 
		///	</summary>
		public virtual int CardInterval
		{
			get { return _cardinterval; }
			set { _cardinterval = value; }
		}
		
		private string _menacesignal;
	    ///	<summary>
		///	胁迫码
        ///	WChar 1
		///	</summary>
		public virtual string MenaceSignal
		{
			get { return _menacesignal; }
			set { _menacesignal = value; }
		}
		
		private bool _firstcard;
	    ///	<summary>
		///	先刷卡
        ///	Bit 1
		///	</summary>
		public virtual bool FirstCard
		{
			get { return _firstcard; }
			set { _firstcard = value; }
		}
		
		/// <summary>
		/// Null here means no convertible start time was loaded; the same holds for _fcendtime.
		/// </summary>
		private DateTime? _fcsttime;
	    ///	<summary>
		///	先刷卡后开始时间
        ///	DateTime 8
		///	</summary>
		public virtual DateTime? FCStTime
		{
			get { return _fcsttime; }
			set { _fcsttime = value; }
		}
		
		private DateTime? _fcendtime;
	    ///	<summary>
		///	先刷卡后结束时间
        ///	DateTime 8
		///	</summary>
		public virtual DateTime? FCEndTime
		{
			get { return _fcendtime; }
			set { _fcendtime = value; }
		}
		
		private string _companyname;
	    ///	<summary>
		///	厂家名称
        ///	WChar 20
		///	</summary>
		public virtual string CompanyName
		{
			get { return _companyname; }
			set { _companyname = value; }
		}
		
		private string _logo;
	    ///	<summary>
		///	厂家商标
        ///	WChar 80
		///	</summary>
		public virtual string Logo
		{
			get { return _logo; }
			set { _logo = value; }
		}
		
		private string _remark;
	    ///	<summary>
		///	备注
        ///	WChar 100
		///	</summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		
		private int _coperid;
	    ///	<summary>
		///	生成人
        ///	Int 4 
		///	</summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}
		
		private DateTime _cdatetime;
	    ///	<summary>
		///	生成时间
        ///	DateTime 8
		///	</summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}
		
		private int _lmoperid;
	    ///	<summary>
		///	最后修改人
        ///	Int 4 
		///	</summary>
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}
		
		private DateTime? _lmdatetime;
	    ///	<summary>
		///	最后修改时间
        ///	DateTime 8
		///	</summary>
		public virtual DateTime? LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
		
		private bool _hasmagnet;
	    ///	<summary>
		///	是否共享常开电磁门同一门的出门和进门的编号
        ///	Bit 1
		///	</summary>
		public virtual bool HasMagnet
		{
			get { return _hasmagnet; }
			set { _hasmagnet = value; }
		}
		
		private int _magnettime;
	    ///	<summary>
		///	共享时间单位为秒
        ///	Int 4 
		///	</summary>
		public virtual int MagnetTime
		{
			get { return _magnettime; }
			set { _magnettime = value; }
		}
		
		private int _cardinterval2;
	    ///	<summary>
		///	刷卡间隔(单位:秒)
        ///	Int 4 
		///	</summary>
		public virtual int CardInterval2
		{
			get { return _cardinterval2; }
			set { _cardinterval2 = value; }
		}
		
		private string _macaddr;
	    ///	<summary>
		///	MAC地址
        ///	WChar 20
		///	</summary>
		public virtual string MACAddr
		{
			get { return _macaddr; }
			set { _macaddr = value; }
		}
		
		private int _cellid;
	    ///	<summary>
		///	分部
        ///	Int 4 
		///	</summary>
		public virtual int CellID
		{
			get { return _cellid; }
			set { _cellid = value; }
		}
		
		private int _floorno;
	    ///	<summary>
		///	楼层ID
        ///	Int 4 
		///	</summary>
		public virtual int FloorNo
		{
			get { return _floorno; }
			set { _floorno = value; }
		}
		
		private int _roomid;
	    ///	<summary>
		///	房间ID
        ///	Int 4 
		///	</summary>
		public virtual int RoomID
		{
			get { return _roomid; }
			set { _roomid = value; }
		}
		
		private string _mainctrlno;
	    ///	<summary>
		///	从控制器对应的主控编号
        ///	WChar 20
		///	</summary>
		public virtual string MainCtrlNo
		{
			get { return _mainctrlno; }
			set { _mainctrlno = value; }
		}
		
		private int _realstatus;
	    ///	<summary>
		///	在线状态
        ///	Int 4 
		///	</summary>
		public virtual int RealStatus
		{
			get { return _realstatus; }
			set { _realstatus = value; }
		}
		
		private int _doorstate;
	    ///	<summary>
		///	门状态
        ///	Int 4 
		///	</summary>
		public virtual int DoorState
		{
			get { return _doorstate; }
			set { _doorstate = value; }
		}
		
		private int _ctrlstate;
	    ///	<summary>
		///	控制器状态
        ///	Int 4 
		///	</summary>
		public virtual int CtrlState
		{
			get { return _ctrlstate; }
			set { _ctrlstate = value; }
		}
		
		private int _alarmsign;
	    ///	<summary>
		///	报警标志
        ///	Int 4 
		///	</summary>
		public virtual int AlarmSign
		{
			get { return _alarmsign; }
			set { _alarmsign = value; }
		}
		
		private int _doorno;
	    ///	<summary>
		///	门号
        ///	Int 4 
		///	</summary>
		public virtual int DoorNo
		{
			get { return _doorno; }
			set { _doorno = value; }
		}
		
		private int _cardmaterial;
	    ///	<summary>
		///	卡材质
        ///	Int 4 
		///	</summary>
		public virtual int CardMaterial
		{
			get { return _cardmaterial; }
			set { _cardmaterial = value; }
		}
		
		private string _cardid;
	    ///	<summary>
		///	卡号
        ///	Char 8
		///	</summary>
		public virtual string CardID
		{
			get { return _cardid; }
			set { _cardid = value; }
		}
		
		private DateTime? _iodatetime;
	    ///	<summary>
		///	刷卡出入时间
        ///	DateTime 8
		///	</summary>
		public virtual DateTime? IODateTime
		{
			get { return _iodatetime; }
			set { _iodatetime = value; }
		}
		
		private int _ctrlversion;
	    ///	<summary>
		///	版本号
        ///	Int 4 
		///	</summary>
		public virtual int CtrlVersion
		{
			get { return _ctrlversion; }
			set { _ctrlversion = value; }
		}
		
		private string _nodeno;
	    ///	<summary>
		///	节点编号
        ///	WChar 5
		///	</summary>
		public virtual string NodeNo
		{
			get { return _nodeno; }
			set { _nodeno = value; }
		}
		
		private int _autoid;
	    ///	<summary>
		///	自动编号
        ///	Int 4 
		///	</summary>
		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
		
		private int _keyboardtype;
	    ///	<summary>
		///	联网键盘上是否启用键盘 0不启用 1启用
        ///	Int 4 
		///	</summary>
		public virtual int KeyboardType
		{
			get { return _keyboardtype; }
			set { _keyboardtype = value; }
		}
		
		/// <summary>
		/// Stored and returned exactly as the loaded text, separators included.
		/// </summary>
		private string _areaids;
	    ///	<summary>
		///	区域ID群“1；2；3；”
        ///	WChar 100
		///	</summary>
		public virtual string AreaIDS
		{
			get { return _areaids; }
			set { _areaids = value; }
		}
		
		private string _FullName;
	    ///	<summary>
		///	卡片附属信息
        ///	WChar 100
		///	</summary>
		public virtual string FullName
		{
			get { return _FullName; }
			set { _FullName = value; }
		}
		#endregion


		/// <summary>
		/// No constructor or ConvertEntity sets this, so it stays an empty string, not null, until
		/// a caller assigns it.
		/// </summary>
		public string AreaIDSName = "";
	}
}
