/*
 * Holds one workstation's settings row, filled either from the current row of an IDataReader or
 * from a DataRow. The reader constructor passes each column through To<T>. The DataRow constructor
 * unboxes each column with a direct cast, so there every value must already have exactly the
 * target CLR type and must not be DBNull. Unlike the other entities, most columns are read without
 * a try block, so a missing column makes either constructor throw. Only FullName, Unmanned and, on
 * the reader path, UploadStatus are read with their failures swallowed.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Entity类。
    /// </summary>
    [Serializable]
    public class Park_WorkStation
    {
        public Park_WorkStation()
        { }
        /// <summary>
        /// The caller must have moved the reader onto a row; the indexer on IDataRecord throws
        /// IndexOutOfRangeException for a column name the reader does not have, and nothing around
        /// these reads catches it.
        /// </summary>
        public Park_WorkStation(IDataReader dr)
        {
            // The column list here must match the query's columns by name, since every unguarded
            // read runs in sequence and the first failure abandons construction.
            this._workstationno = dr["WorkStationNo"].To<string>();
            this._deviceid = dr["DeviceID"].To<int>();
            this._workstationtype = dr["WorkStationType"].To<int>();
            this._hostname = dr["HostName"].To<string>();
            this._ipaddress = dr["IPAddress"].To<string>();
            this._portno = dr["PortNo"].To<int>();
            this._kioskno = dr["KioskNo"].To<string>();
            this._wsworkmode = dr["WSWorkMode"].To<int>();
            this._recognisesever = dr["RecogniseSever"].To<bool>();
            this._videocardtype = dr["VideoCardType"].To<int>();
            this._payterm = dr["PayTerm"].To<int>();
            this._autorecognise = dr["AutoRecognise"].To<int>();
            this._recognisemode = dr["RecogniseMode"].To<int>();
            this._majorrserver = dr["MajorRServer"].To<string>();
            this._minorrserver = dr["MinorRServer"].To<string>();
            this._recognisecount = dr["RecogniseCount"].To<int>();
            this._mcexitcompare = dr["MCExitCompare"].To<int>();
            this._photodirectory = dr["PhotoDirectory"].To<string>();
            this._videodirectory = dr["VideoDirectory"].To<string>();
            this._videoreserveday = dr["VideoReserveDay"].To<int>();
            this._loginname = dr["LoginName"].To<string>();
            this._loginpassword = dr["LoginPassword"].To<string>();
            this._mappeddirectory = dr["MappedDirectory"].To<string>();
            this.FileServer = dr["FileServer"].To<string>();
            this._remark = dr["Remark"].To<string>();
            this._coperid = dr["COperID"].To<int>();
            this._cdatetime = dr["CDateTime"].To<DateTime>();
            this._lmoperid = dr["LMOperID"].To<int>();
            this._lmdatetime = dr["LMDateTime"].To<DateTime>();
            this._mcentrancecompare = dr["MCEntranceCompare"].To<bool>();
            this._startui = dr["StartUI"].To<int>();
            this._hasgps = dr["HasGPS"].To<bool>();
            this._gpscom = dr["GPSCOM"].To<int>();
            this._centraladdr = dr["CentralAddr"].To<int>();
            this._pcno = dr["PCNo"].To<string>();
            this._photonetsave = dr["PhotoNetSave"].To<bool>();
            this._photopcip = dr["PhotoPCIP"].To<string>();
            this._AloneLeaveTime = dr["AloneLeaveTime"].To<bool>();
            this._FreeLeaveMinute = dr["FreeLeaveMinute"].To<int>();
            this._FastpassWorkstation = dr["FastpassWorkstation"].To<bool>();
            this._Monitor = dr["Monitor"].To<bool>();
            this._HasBankPos = dr["HasBankPos"].To<bool>();
            this._BankPosCOM = dr["BankPosCOM"].To<int>();
            this._UseLCD = dr["UseLCD"].To<bool>();
            this._LCDIp = dr["LCDIp"].To<string>();
            this._FreeLeaveTimes = dr["FreeLeaveTimes"].To<int>();
            try
            {
                // DBNull.ToString() gives "", so a null FullName column loads as ""; a missing
                // column is caught and leaves the field null.
                this._FullName = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                // Convert.ToBoolean(string) accepts only "True" or "False", ignoring case and
                // surrounding spaces. A bit column read as a bool gives "True" and converts, but
                // an integer 1 gives "1" and throws, leaving Unmanned false.
                this._Unmanned = Convert.ToBoolean( dr["Unmanned"].ToString());
            }
            catch { }
            try
            {
                // Convert.ToInt32 on a DBNull throws InvalidCastException, which is caught, so a
                // null or missing column leaves UploadStatus at 0.
                this.UploadStatus = Convert.ToInt32(dr["UploadStatus"]);
            }
            catch { }
            // Read without a guard: a missing column throws, while DBNull becomes "".
            this.LogDirectory = dr["LogDirectory"].ToString();
            
        }
        /// <summary>
        /// Each cast here is an unboxing or reference cast, not a conversion. An int property needs
        /// an Int32 column, so a smallint or bigint column throws InvalidCastException. Any DBNull
        /// in a cast column also throws. A missing column name makes the DataRow indexer throw
        /// ArgumentException. UploadStatus is not read on this path and stays 0.
        /// </summary>
        public Park_WorkStation(DataRow dr)
        {
            this._workstationno = (string)dr["WorkStationNo"];
            this._deviceid = (int)dr["DeviceID"];
            this._workstationtype = (int)dr["WorkStationType"];
            this._hostname = (string)dr["HostName"];
            this._ipaddress = (string)dr["IPAddress"];
            this._portno = (int)dr["PortNo"];
            this._kioskno = (string)dr["KioskNo"];
            this._wsworkmode = (int)dr["WSWorkMode"];
            this._recognisesever = (bool)dr["RecogniseSever"];
            this._videocardtype = (int)dr["VideoCardType"];
            this._payterm = (int)dr["PayTerm"];
            this._autorecognise = (int)dr["AutoRecognise"];
            this._recognisemode = (int)dr["RecogniseMode"];
            this._majorrserver = (string)dr["MajorRServer"];
            this._minorrserver = (string)dr["MinorRServer"];
            this._recognisecount = (int)dr["RecogniseCount"];
            this._mcexitcompare = (int)dr["MCExitCompare"];
            this._photodirectory = (string)dr["PhotoDirectory"];
            this._videodirectory = (string)dr["VideoDirectory"];
            this._videoreserveday = (int)dr["VideoReserveDay"];
            this._loginname = (string)dr["LoginName"];
            this._loginpassword = (string)dr["LoginPassword"];
            this._mappeddirectory = (string)dr["MappedDirectory"];
            // FileServer is read with ToString rather than a cast, so a DBNull here becomes ""
            // instead of throwing.
            this.FileServer = dr["FileServer"].ToString();
            this._remark = (string)dr["Remark"];
            this._coperid = (int)dr["COperID"];
            this._cdatetime = (DateTime)dr["CDateTime"];
            this._lmoperid = (int)dr["LMOperID"];
            this._lmdatetime = (DateTime)dr["LMDateTime"];
            this._mcentrancecompare = (bool)dr["MCEntranceCompare"];
            this._startui = (int)dr["StartUI"];
            this._hasgps = (bool)dr["HasGPS"];
            this._gpscom = (int)dr["GPSCOM"];
            this._centraladdr = (int)dr["CentralAddr"];
            this._pcno = (string)dr["PCNo"];
            this._photonetsave = (bool)dr["PhotoNetSave"];
            this._photopcip = (string)dr["PhotoPCIP"];
            this._AloneLeaveTime = (bool)dr["AloneLeaveTime"];
            this._FreeLeaveMinute = (int)dr["FreeLeaveMinute"];
            this._FastpassWorkstation = (bool)dr["FastpassWorkstation"];
            this._Monitor = (bool)dr["Monitor"];
            this._HasBankPos = (bool)dr["HasBankPos"];
            this._BankPosCOM = (int)dr["BankPosCOM"];
            this._UseLCD = (bool)dr["UseLCD"];
            this._LCDIp = (string)dr["LCDIp"];
            this._FreeLeaveTimes = (int)dr["FreeLeaveTimes"];
            try
            {
                this._FullName = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                // Same rule as on the reader path: only the text "True" or "False" converts, and
                // any failure leaves Unmanned false.
                this._Unmanned = Convert.ToBoolean(dr["Unmanned"].ToString());
            }
            catch { }
            // A DBNull log directory becomes "", while a missing column throws ArgumentException.
            this.LogDirectory = dr["LogDirectory"].ToString();

        }
        #region Model
        /// <summary>
        /// Backing fields for the properties below; the constructors write these fields directly
        /// and bypass the virtual setters.
        /// </summary>
        private string _workstationno;
        private int _deviceid;
        private int _workstationtype;
        private string _hostname;
        private string _ipaddress;
        private int _portno;
        private string _kioskno;
        private int _wsworkmode;
        private bool _recognisesever;
        private int _videocardtype;
        private int _payterm;
        private int _autorecognise;
        private int _recognisemode;
        private string _majorrserver;
        private string _minorrserver;
        private int _recognisecount;
        private int _mcexitcompare;
        private string _photodirectory;
        private string _videodirectory;
        private int _videoreserveday;
        private int _BankPosCOM;
        private string _loginname;
        private string _loginpassword;
        private string _mappeddirectory;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private bool _mcentrancecompare;
		private int _startui;
		private bool _hasgps;
		private int _gpscom;
		private int _centraladdr;
		private string _pcno;
		private bool _photonetsave;
        private string _photopcip;
        private string _FullName;
        private bool _Unmanned;
        private bool _AloneLeaveTime;
        private bool _FastpassWorkstation;
        private bool _Monitor;
        /// <summary>
        /// These three fields are public as well as exposed through HasBankPos, UseLCD and LCDIp,
        /// so writing either the field or the property changes the same stored value.
        /// </summary>
        public bool _HasBankPos;
        public bool _UseLCD;
        public string _LCDIp;
        private int _FreeLeaveMinute;
        private int _FreeLeaveTimes;

        /// <summary>
        /// An auto-property with no field in the list above; both constructors set it through the
        /// setter, so an override in a derived type would run during construction.
        /// </summary>
        public virtual string LogDirectory
        {
            get;
            set;
        }

        public virtual string WorkStationNo
		{
			set{ _workstationno=value;}
			get{return _workstationno;}
		}
        public virtual int DeviceID
		{
			set{ _deviceid=value;}
			get{return _deviceid;}
		}
        public virtual int WorkStationType
		{
			set{ _workstationtype=value;}
			get{return _workstationtype;}
		}
        public virtual string HostName
		{
			set{ _hostname=value;}
			get{return _hostname;}
		}
        public virtual string IPAddress
		{
			set{ _ipaddress=value;}
			get{return _ipaddress;}
		}
        public virtual int PortNo
		{
			set{ _portno=value;}
			get{return _portno;}
		}
        public virtual string KioskNo
		{
			set{ _kioskno=value;}
			get{return _kioskno;}
		}
        public virtual int WSWorkMode
		{
			set{ _wsworkmode=value;}
			get{return _wsworkmode;}
		}
        public virtual bool RecogniseSever
		{
			set{ _recognisesever=value;}
			get{return _recognisesever;}
		}
        public virtual int VideoCardType
		{
			set{ _videocardtype=value;}
			get{return _videocardtype;}
		}
        public virtual int PayTerm
		{
			set{ _payterm=value;}
			get{return _payterm;}
		}
        public virtual int AutoRecognise
		{
			set{ _autorecognise=value;}
			get{return _autorecognise;}
		}
        public virtual int RecogniseMode
		{
			set{ _recognisemode=value;}
			get{return _recognisemode;}
		}
        public virtual string MajorRServer
		{
			set{ _majorrserver=value;}
			get{return _majorrserver;}
		}
        public virtual string MinorRServer
		{
			set{ _minorrserver=value;}
			get{return _minorrserver;}
		}
        public virtual int RecogniseCount
		{
			set{ _recognisecount=value;}
			get{return _recognisecount;}
		}
        public virtual int MCExitCompare
		{
			set{ _mcexitcompare=value;}
			get{return _mcexitcompare;}
		}
        public virtual string PhotoDirectory
		{
			set{ _photodirectory=value;}
			get{return _photodirectory;}
		}
        public virtual string VideoDirectory
		{
			set{ _videodirectory=value;}
			get{return _videodirectory;}
		}
        public virtual int VideoReserveDay
		{
			set{ _videoreserveday=value;}
			get{return _videoreserveday;}
		}
        /// <summary>
        /// BankPosCOM is loaded as an int in both constructors and returned unchanged.
        /// </summary>
        public virtual int BankPosCOM
        {
            set { _BankPosCOM = value; }
            get { return _BankPosCOM; }
        }
        public virtual string LoginName
		{
			set{ _loginname=value;}
			get{return _loginname;}
		}
        public virtual string LoginPassword
		{
			set{ _loginpassword=value;}
			get{return _loginpassword;}
		}
        public virtual string MappedDirectory
		{
			set{ _mappeddirectory=value;}
			get{return _mappeddirectory;}
		}
        public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
        public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
        public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
        public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
        public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
        public virtual bool MCEntranceCompare
		{
			set{ _mcentrancecompare=value;}
			get{return _mcentrancecompare;}
		}
        public virtual int StartUI
		{
			set{ _startui=value;}
			get{return _startui;}
		}
        public virtual bool HasGPS
		{
			set{ _hasgps=value;}
			get{return _hasgps;}
		}
        public virtual int GPSCOM
		{
			set{ _gpscom=value;}
			get{return _gpscom;}
		}
        public virtual int CentralAddr
		{
			set{ _centraladdr=value;}
			get{return _centraladdr;}
		}
        public virtual string PCNo
		{
			set{ _pcno=value;}
			get{return _pcno;}
		}
        public virtual bool PhotoNetSave
		{
			set{ _photonetsave=value;}
			get{return _photonetsave;}
		}
        public virtual string PhotoPCIP
		{
			set{ _photopcip=value;}
			get{return _photopcip;}
		}
        public virtual string FullName
        {
            set { _FullName = value; }
            get { return _FullName; }
        }
        public virtual bool Unmanned
        {
            set { _Unmanned = value; }
            get { return _Unmanned; }
        }

        /// <summary>
        /// AloneLeaveTime, FreeLeaveMinute and FreeLeaveTimes are three separate columns, and
        /// nothing here relates or range-checks them.
        /// </summary>
        public virtual bool AloneLeaveTime
        {
            set { _AloneLeaveTime = value; }
            get { return _AloneLeaveTime; }
        }
        public virtual bool FastpassWorkstation
        {
            set { _FastpassWorkstation = value; }
            get { return _FastpassWorkstation; }
        }
        public virtual bool Monitor
        {
            set { _Monitor = value; }
            get { return _Monitor; }
        }
        public virtual bool HasBankPos
        {
            set { _HasBankPos = value; }
            get { return _HasBankPos; }
        }
        public virtual bool UseLCD
        {
            set { _UseLCD = value; }
            get { return _UseLCD; }
        }
        public virtual string LCDIp
        {
            set { _LCDIp = value; }
            get { return _LCDIp; }
        }
        public virtual int FreeLeaveMinute
        {
            set { _FreeLeaveMinute = value; }
            get { return _FreeLeaveMinute; }
        }

        public virtual int FreeLeaveTimes
        {
            get { return _FreeLeaveTimes; }
            set { _FreeLeaveTimes = value; }
        }

        /// <summary>
        /// Set only by the reader constructor, and there only when the column converts to an int;
        /// objects built from a DataRow always start with 0.
        /// </summary>
        public int UploadStatus { get; set; }
        /// <summary>
        /// Filled from the FileServer column by both constructors through the setter, using a
        /// To&lt;string&gt; call on the reader path and ToString on the DataRow path.
        /// </summary>
        public string FileServer { get; set; }
		#endregion Model

    }
}
