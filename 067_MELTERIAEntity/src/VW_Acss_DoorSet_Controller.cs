/*
 * Turns one row of a door-and-controller view into an object whose values are read or replaced
 * through virtual properties. Every source is first reduced to a column-name Hashtable: the reader
 * constructor copies the current row, GetList copies each DataTable row, and the Hashtable
 * constructor takes one directly. All three then call ConvertEntity. ConvertEntity converts each
 * known column on its own through its text form, so an absent or unparsable column leaves only
 * that field as it was. ConvertEntity does not set the two public string fields.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    ///门禁控制点设置_控制器(查看视图)
    /// </summary>
    [Serializable]
    public class VW_Acss_DoorSet_Controller
	{

        /// <summary>
        /// Each private field is matched in ConvertEntity to a column key of the same name, and its
        /// type decides the parse. Int fields use Convert.ToInt32, bool fields Convert.ToBoolean,
        /// DateTime fields Convert.ToDateTime, and String fields take ToString directly.
        /// </summary>
        private int _autoid;
        private String _controllerno;
        private int _doorno;
        private String _doorname;
        private int _ctrlgroupid;
        private int _multicount;
        private int _doortype;
        /// <summary>
        /// 门磁/出门按钮
        /// </summary>
        public String DoorTypeStr = "";
        private bool _antifollow;
        private int _ioflag;
        private int _openmode;
        private int _opendelay;
        private int _cardinterval;
        private bool _firstcard;
        private DateTime _fcsttime;
        private DateTime _fcendtime;
        private bool _hasmagnet;
        private int _magnettime;
        private bool _attd;
        private int _deviceid;
        private String _workstationno;
        private int _commtype;
        private String _channel;
        private int _address;
        private int _logicaddr;
        private String _areano;
        /// <summary>
        /// The Expr names are used exactly as the column keys. Each is matched only by that exact
        /// key, so renaming either side leaves the field at its default without any error.
        /// </summary>
        private int _expr1;
        private int _ctrltype;
        private int _expr2;
        private int _expr3;
        private bool _expr4;
        private int _expr5;
        private int _expr6;
        private int _expr7;
        private int _expr8;
        private String _menacesignal;
        private bool _expr9;
        private DateTime _expr10;
        private DateTime _expr11;
        private String _companyname;
        private String _logo;
        private String _remark;
        private bool _expr12;
        private int _expr13;
        private int _cardinterval2;
        private String _macaddr;
        /// <summary>
        /// 区域Id
        /// </summary>
        public String RoomIDStr = "";
        private int _roomid;
        private String _mainctrlno;
        private int _realstatus;
        private int _doorstate;
        private int _ctrlstate;
        private int _alarmsign;
        private int _expr14;
        private int _cardmaterial;
        private String _cardid;
        private DateTime _iodatetime;
        private int _ctrlversion;
        private String _nodeno;
        private int _keyboardtype;
        private int _timesectstategroupid;
        private String _groupname;
        private String _timesectstateremark;

		/// <summary>
		/// Leaves every field at its default. Values can then come from the property setters or a
		/// later ConvertEntity call.
		/// </summary>
		public VW_Acss_DoorSet_Controller()
        {
        }

        /// <summary>
        /// In a Hashtable built without a comparer, keys match only with exact case, so a key
        /// "doorno" does not fill DoorNo.
        /// </summary>
        public VW_Acss_DoorSet_Controller(Hashtable dr)
        {
			ConvertEntity(dr);
        }

		/// <summary>
		/// Copies the row the reader is currently on, so the caller must already have advanced it
		/// with Read. Duplicate column names in the result make Hashtable.Add throw here, outside
		/// ConvertEntity's guards.
		/// </summary>
		public VW_Acss_DoorSet_Controller(IDataReader dr)
		{
			Hashtable _ht = new Hashtable();
			for (int i= 0;i<dr.FieldCount;i++)
            {
				// Values are stored as the reader returns them, DBNull included, and converted
				// later.
				_ht.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(_ht);
		}

		/// <summary>
		/// Returns an empty list for a table with no rows. Each row gets its own Hashtable and
		/// object, so a missing or bad value affects only that row's object.
		/// </summary>
		public static IList<VW_Acss_DoorSet_Controller> GetList(DataTable dt) 
		{
			IList<VW_Acss_DoorSet_Controller> list = new List<VW_Acss_DoorSet_Controller>();
			for (int k = 0; k <  dt.Rows.Count ; k++ )
			{
			    Hashtable _ht = new Hashtable();
				foreach (DataColumn _dc in dt.Columns)
                {
				    // Looks each value up by column name rather than by index. The key set is the
				    // same for every row, so all objects see the same columns.
				    _ht.Add(_dc.ColumnName,dt.Rows[k][_dc.ColumnName]);
				}
				list.Add(new VW_Acss_DoorSet_Controller(_ht));
			}
			return list;
		}

        /// <summary>
        /// Public and callable on an existing object. A field is overwritten only when its key is
        /// present and its value converts; otherwise it keeps whatever it held before, with no
        /// reset to a default. No exception escapes, because every statement sits in its own try
        /// block, so a wrong column list produces an object of defaults rather than an error.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing key returns null from the Hashtable, and ToString then throws, which
                // the catch absorbs. A DBNull yields text that Convert.ToInt32 rejects, so the
                // field stays unchanged. For example, 42 becomes "42" and then 42, but a decimal
                // 5.00 becomes "5.00" and fails to parse.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // String columns are copied as text, so a DBNull value does not throw: the field
                // is set from the DBNull's text form rather than left null.
                _controllerno = dr["ControllerNo"].ToString();
            }
            catch { }
            try
            {
                _doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch { }
            try
            {
                _doorname = dr["DoorName"].ToString();
            }
            catch { }
            try
            {
                _ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());
            }
            catch { }
            try
            {
                _multicount = Convert.ToInt32(dr["MultiCount"].ToString());
            }
            catch { }
            try
            {
                _doortype = Convert.ToInt32(dr["DoorType"].ToString());
            }
            catch { }
            try
            {
                // Convert.ToBoolean on text accepts only True or False, in any case. A bit column
                // round-trips through its text, but an integer 1 or 0 fails and leaves the flag
                // unchanged.
                _antifollow = Convert.ToBoolean(dr["AntiFollow"].ToString());
            }
            catch { }
            try
            {
                _ioflag = Convert.ToInt32(dr["IOFlag"].ToString());
            }
            catch { }
            try
            {
                _openmode = Convert.ToInt32(dr["OpenMode"].ToString());
            }
            catch { }
            try
            {
                _opendelay = Convert.ToInt32(dr["OpenDelay"].ToString());
            }
            catch { }
            try
            {
                _cardinterval = Convert.ToInt32(dr["CardInterval"].ToString());
            }
            catch { }
            try
            {
                _firstcard = Convert.ToBoolean(dr["FirstCard"].ToString());
            }
            catch { }
            try
            {
                // DateTime columns are turned into text with the current culture and parsed back
                // with it. The round trip holds only while the culture stays the same, and the
                // default text form drops fractional seconds.
                _fcsttime = Convert.ToDateTime(dr["FCStTime"].ToString());
            }
            catch { }
            try
            {
                // FCStTime and FCEndTime are parsed independently, so one can be set while the
                // other stays at DateTime.MinValue; nothing checks their order.
                _fcendtime = Convert.ToDateTime(dr["FCEndTime"].ToString());
            }
            catch { }
            try
            {
                _hasmagnet = Convert.ToBoolean(dr["HasMagnet"].ToString());
            }
            catch { }
            try
            {
                _magnettime = Convert.ToInt32(dr["MagnetTime"].ToString());
            }
            catch { }
            try
            {
                _attd = Convert.ToBoolean(dr["Attd"].ToString());
            }
            catch { }
            try
            {
                _deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch { }
            try
            {
                _workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }
            try
            {
                _commtype = Convert.ToInt32(dr["CommType"].ToString());
            }
            catch { }
            try
            {
                _channel = dr["Channel"].ToString();
            }
            catch { }
            try
            {
                // Text values parse into int fields only if they are plain integers in the current
                // culture: "12" gives 12, while "12.0" or "0x0C" fails and leaves the field
                // unchanged.
                _address = Convert.ToInt32(dr["Address"].ToString());
            }
            catch { }
            try
            {
                _logicaddr = Convert.ToInt32(dr["LogicAddr"].ToString());
            }
            catch { }
            try
            {
                // Identifier columns kept as text, such as AreaNo, WorkStationNo and ControllerNo,
                // keep leading zeros: "007" stays "007", whereas the same text in an int column
                // becomes 7.
                _areano = dr["AreaNo"].ToString();
            }
            catch { }
            try
            {
                _expr1 = Convert.ToInt32(dr["Expr1"].ToString());
            }
            catch { }
            try
            {
                _ctrltype = Convert.ToInt32(dr["CtrlType"].ToString());
            }
            catch { }
            try
            {
                _expr2 = Convert.ToInt32(dr["Expr2"].ToString());
            }
            catch { }
            try
            {
                _expr3 = Convert.ToInt32(dr["Expr3"].ToString());
            }
            catch { }
            try
            {
                // Expr4, Expr9 and Expr12 use the Boolean parse, Expr10 and Expr11 the DateTime
                // parse, and the remaining Expr fields the Int32 parse. Each column must hold a
                // value of that kind for its field to be set.
                _expr4 = Convert.ToBoolean(dr["Expr4"].ToString());
            }
            catch { }
            try
            {
                _expr5 = Convert.ToInt32(dr["Expr5"].ToString());
            }
            catch { }
            try
            {
                _expr6 = Convert.ToInt32(dr["Expr6"].ToString());
            }
            catch { }
            try
            {
                _expr7 = Convert.ToInt32(dr["Expr7"].ToString());
            }
            catch { }
            try
            {
                _expr8 = Convert.ToInt32(dr["Expr8"].ToString());
            }
            catch { }
            try
            {
                // Kept as text with no numeric parsing, so any value the column holds is accepted.
                _menacesignal = dr["MenaceSignal"].ToString();
            }
            catch { }
            try
            {
                _expr9 = Convert.ToBoolean(dr["Expr9"].ToString());
            }
            catch { }
            try
            {
                _expr10 = Convert.ToDateTime(dr["Expr10"].ToString());
            }
            catch { }
            try
            {
                _expr11 = Convert.ToDateTime(dr["Expr11"].ToString());
            }
            catch { }
            try
            {
                _companyname = dr["CompanyName"].ToString();
            }
            catch { }
            try
            {
                _logo = dr["Logo"].ToString();
            }
            catch { }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                _expr12 = Convert.ToBoolean(dr["Expr12"].ToString());
            }
            catch { }
            try
            {
                _expr13 = Convert.ToInt32(dr["Expr13"].ToString());
            }
            catch { }
            try
            {
                _cardinterval2 = Convert.ToInt32(dr["CardInterval2"].ToString());
            }
            catch { }
            try
            {
                _macaddr = dr["MACAddr"].ToString();
            }
            catch { }
            try
            {
                _roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch { }
            try
            {
                _mainctrlno = dr["MainCtrlNo"].ToString();
            }
            catch { }
            try
            {
                _realstatus = Convert.ToInt32(dr["RealStatus"].ToString());
            }
            catch { }
            try
            {
                _doorstate = Convert.ToInt32(dr["DoorState"].ToString());
            }
            catch { }
            try
            {
                _ctrlstate = Convert.ToInt32(dr["CtrlState"].ToString());
            }
            catch { }
            try
            {
                _alarmsign = Convert.ToInt32(dr["AlarmSign"].ToString());
            }
            catch { }
            try
            {
                _expr14 = Convert.ToInt32(dr["Expr14"].ToString());
            }
            catch { }
            try
            {
                _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());
            }
            catch { }
            try
            {
                _cardid = dr["CardID"].ToString();
            }
            catch { }
            try
            {
                // Parsed like the other DateTime columns. On a fresh object, an absent or DBNull
                // IODateTime leaves DateTime.MinValue.
                _iodatetime = Convert.ToDateTime(dr["IODateTime"].ToString());
            }
            catch { }
            try
            {
                _ctrlversion = Convert.ToInt32(dr["CtrlVersion"].ToString());
            }
            catch { }
            try
            {
                _nodeno = dr["NodeNo"].ToString();
            }
            catch { }
            try
            {
                _keyboardtype = Convert.ToInt32(dr["KeyboardType"].ToString());
            }
            catch { }
            try
            {
                _timesectstategroupid = Convert.ToInt32(dr["TimeSectStateGroupID"].ToString());
            }
            catch { }
            try
            {
                _groupname = dr["GroupName"].ToString();
            }
            catch { }
            try
            {
                // This is the last key read. Columns in the row that none of these keys name are
                // ignored without error.
                _timesectstateremark = dr["TimeSectStateRemark"].ToString();
            }
            catch { }
        }

        /// <summary>
        /// The properties are virtual plain accessors with no validation, so a derived type can
        /// override them. Setting one does not touch any other field.
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
			set { _autoid = value; } 
		}

        public virtual String ControllerNo
        {
            get { return _controllerno; }
			set { _controllerno = value; } 
		}

        public virtual int DoorNo
        {
            get { return _doorno; }
			set { _doorno = value; } 
		}

        public virtual String DoorName
        {
            get { return _doorname; }
			set { _doorname = value; } 
		}

        public virtual int CtrlGroupID
        {
            get { return _ctrlgroupid; }
			set { _ctrlgroupid = value; } 
		}

        public virtual int MultiCount
        {
            get { return _multicount; }
			set { _multicount = value; } 
		}

        public virtual int DoorType
        {
            get { return _doortype; }
			set { _doortype = value; } 
		}

        public virtual bool AntiFollow
        {
            get { return _antifollow; }
			set { _antifollow = value; } 
		}

        public virtual int IOFlag
        {
            get { return _ioflag; }
			set { _ioflag = value; } 
		}

        public virtual int OpenMode
        {
            get { return _openmode; }
			set { _openmode = value; } 
		}

        public virtual int OpenDelay
        {
            get { return _opendelay; }
			set { _opendelay = value; } 
		}

        public virtual int CardInterval
        {
            get { return _cardinterval; }
			set { _cardinterval = value; } 
		}

        public virtual bool FirstCard
        {
            get { return _firstcard; }
			set { _firstcard = value; } 
		}

        public virtual DateTime FCStTime
        {
            get { return _fcsttime; }
			set { _fcsttime = value; } 
		}

        public virtual DateTime FCEndTime
        {
            get { return _fcendtime; }
			set { _fcendtime = value; } 
		}

        public virtual bool HasMagnet
        {
            get { return _hasmagnet; }
			set { _hasmagnet = value; } 
		}

        public virtual int MagnetTime
        {
            get { return _magnettime; }
			set { _magnettime = value; } 
		}

        public virtual bool Attd
        {
            get { return _attd; }
			set { _attd = value; } 
		}

        public virtual int DeviceID
        {
            get { return _deviceid; }
			set { _deviceid = value; } 
		}

        public virtual String WorkStationNo
        {
            get { return _workstationno; }
			set { _workstationno = value; } 
		}

        public virtual int CommType
        {
            get { return _commtype; }
			set { _commtype = value; } 
		}

        public virtual String Channel
        {
            get { return _channel; }
			set { _channel = value; } 
		}

        public virtual int Address
        {
            get { return _address; }
			set { _address = value; } 
		}

        public virtual int LogicAddr
        {
            get { return _logicaddr; }
			set { _logicaddr = value; } 
		}

        public virtual String AreaNo
        {
            get { return _areano; }
			set { _areano = value; } 
		}

        /// <summary>
        /// The Expr properties expose the fields exactly as parsed, under the column names they
        /// came from.
        /// </summary>
        public virtual int Expr1
        {
            get { return _expr1; }
			set { _expr1 = value; } 
		}

        public virtual int CtrlType
        {
            get { return _ctrltype; }
			set { _ctrltype = value; } 
		}

        public virtual int Expr2
        {
            get { return _expr2; }
			set { _expr2 = value; } 
		}

        public virtual int Expr3
        {
            get { return _expr3; }
			set { _expr3 = value; } 
		}

        public virtual bool Expr4
        {
            get { return _expr4; }
			set { _expr4 = value; } 
		}

        public virtual int Expr5
        {
            get { return _expr5; }
			set { _expr5 = value; } 
		}

        public virtual int Expr6
        {
            get { return _expr6; }
			set { _expr6 = value; } 
		}

        public virtual int Expr7
        {
            get { return _expr7; }
			set { _expr7 = value; } 
		}

        public virtual int Expr8
        {
            get { return _expr8; }
			set { _expr8 = value; } 
		}

        public virtual String MenaceSignal
        {
            get { return _menacesignal; }
			set { _menacesignal = value; } 
		}

        public virtual bool Expr9
        {
            get { return _expr9; }
			set { _expr9 = value; } 
		}

        /// <summary>
        /// Reads DateTime.MinValue on a new object unless the Expr10 column parsed as a date.
        /// </summary>
        public virtual DateTime Expr10
        {
            get { return _expr10; }
			set { _expr10 = value; } 
		}

        public virtual DateTime Expr11
        {
            get { return _expr11; }
			set { _expr11 = value; } 
		}

        public virtual String CompanyName
        {
            get { return _companyname; }
			set { _companyname = value; } 
		}

        public virtual String Logo
        {
            get { return _logo; }
			set { _logo = value; } 
		}

        public virtual String Remark
        {
            get { return _remark; }
			set { _remark = value; } 
		}

        public virtual bool Expr12
        {
            get { return _expr12; }
			set { _expr12 = value; } 
		}

        public virtual int Expr13
        {
            get { return _expr13; }
			set { _expr13 = value; } 
		}

        public virtual int CardInterval2
        {
            get { return _cardinterval2; }
			set { _cardinterval2 = value; } 
		}

        public virtual String MACAddr
        {
            get { return _macaddr; }
			set { _macaddr = value; } 
		}

        /// <summary>
        /// RoomID and the public RoomIDStr field are independent; setting one leaves the other as
        /// it was.
        /// </summary>
        public virtual int RoomID
        {
            get { return _roomid; }
			set { _roomid = value; } 
		}

        public virtual String MainCtrlNo
        {
            get { return _mainctrlno; }
			set { _mainctrlno = value; } 
		}

        public virtual int RealStatus
        {
            get { return _realstatus; }
			set { _realstatus = value; } 
		}

        public virtual int DoorState
        {
            get { return _doorstate; }
			set { _doorstate = value; } 
		}

        public virtual int CtrlState
        {
            get { return _ctrlstate; }
			set { _ctrlstate = value; } 
		}

        public virtual int AlarmSign
        {
            get { return _alarmsign; }
			set { _alarmsign = value; } 
		}

        public virtual int Expr14
        {
            get { return _expr14; }
			set { _expr14 = value; } 
		}

        public virtual int CardMaterial
        {
            get { return _cardmaterial; }
			set { _cardmaterial = value; } 
		}

        public virtual String CardID
        {
            get { return _cardid; }
			set { _cardid = value; } 
		}

        public virtual DateTime IODateTime
        {
            get { return _iodatetime; }
			set { _iodatetime = value; } 
		}

        public virtual int CtrlVersion
        {
            get { return _ctrlversion; }
			set { _ctrlversion = value; } 
		}

        public virtual String NodeNo
        {
            get { return _nodeno; }
			set { _nodeno = value; } 
		}

        public virtual int KeyboardType
        {
            get { return _keyboardtype; }
			set { _keyboardtype = value; } 
		}

        /// <summary>
        /// Holds the id parsed from TimeSectStateGroupID. GroupName and TimeSectStateRemark are
        /// separate text columns and are not looked up from it.
        /// </summary>
        public virtual int TimeSectStateGroupID
        {
            get { return _timesectstategroupid; }
			set { _timesectstategroupid = value; } 
		}

        public virtual String GroupName
        {
            get { return _groupname; }
			set { _groupname = value; } 
		}

        public virtual String TimeSectStateRemark
        {
            get { return _timesectstateremark; }
			set { _timesectstateremark = value; } 
		}
 
	}

}
