/*
 * Holds the settings of one door and fills them from data rows. All three entry points end in
 * ConvertEntity: a Hashtable, an IDataReader, or every row of a DataTable through GetList.
 * ConvertEntity reads columns by name and converts each one to its field type. The reader and
 * table paths turn DBNull into null first, so ConvertEntity only has to test for null. The four
 * public Str fields are never set by this code and stay empty strings unless a caller fills them.
 */
namespace ALROREN.AM.Entity
{
    using System;
    using System.Collections;
    using System.Data;

    [Serializable]
    public class Acss_DoorSet
    {
        /// <summary>
        /// These text fields are not read by ConvertEntity. They start as empty strings rather than
        /// null, so they can be displayed or concatenated without a null check.
        /// </summary>
        public string LocationStr = "";
        public string DoorTypeStr = "";
        public string RoomIDStr = "";
        public string NodoNoStr = "";

        private int _autoid;
        public virtual int AutoID
        {
            get
            {
  
            return this._autoid;
            }
            set
            {
               this._autoid = value;
            }
        }

        /// <summary>
        /// After ConvertEntity this is string.Empty, not null, when the column is null or missing.
        /// It is null only on an instance built with the parameterless constructor and never
        /// converted.
        /// </summary>
        private string _controllerno;
        public virtual string ControllerNo
        {
            get
            {
  
            return this._controllerno;
            }
            set
            {
               this._controllerno = value;
            }
        }

        private int _doorno;
        public virtual int DoorNo
        {
            get
            {
  
            return this._doorno;
            }
            set
            {
               this._doorno = value;
            }
        }

        private string _doorname;
        public virtual string DoorName
        {
            get
            {
  
            return this._doorname;
            }
            set
            {
               this._doorname = value;
            }
        }

        private int _location;
        public virtual Int32 Location
        {
            get
            {
  
            return this._location;
            }
            set
            {
               this._location = value;
            }
        }

        private string _areano;
        public virtual string AreaNo
        {
            get
            {
  
            return this._areano;
            }
            set
            {
               this._areano = value;
            }
        }
        private string _camerano;
        public virtual string CameraNo
        {
            get
            {
  
            return this._camerano;
            }
            set
            {
               this._camerano = value;
            }
        }
        private int _ctrlgroupid;
        public virtual int CtrlGroupID
        {
            get
            {
  
            return this._ctrlgroupid;
            }
            set
            {
               this._ctrlgroupid = value;
            }
        }

        private int _multicount;
        public virtual int MultiCount
        {
            get
            {
  
            return this._multicount;
            }
            set
            {
               this._multicount = value;
            }
        }

        private int _doortype;
        public virtual int DoorType
        {
            get
            {
  
            return this._doortype;
            }
            set
            {
               this._doortype = value;
            }
        }

        private bool _antifollow;
        public virtual bool AntiFollow
        {
            get
            {
                return this._antifollow;
            }
            set
            {
                this._antifollow = value;
            }
        }

        private int _ioflag;
        public virtual int IOFlag
        {
            get
            {
  
            return this._ioflag;
            }
            set
            {
               this._ioflag = value;
            }
        }

        private int _openmode;
        public virtual int OpenMode
        {
            get
            {
  
            return this._openmode;
            }
            set
            {
               this._openmode = value;
            }
        }
        private int _openmethod;
        /// <summary>
        /// Unlike the other properties this one is not virtual, so a subclass cannot override it.
        /// </summary>
        public int OpenMethod
        {
            get { return this._openmethod; }
            set { this._openmethod = value; }
        }

        private int _opendelay;
        public virtual int OpenDelay
        {
            get
            {
  
            return this._opendelay;
            }
            set
            {
               this._opendelay = value;
            }
        }

        private int _cardinterval;
        public virtual int CardInterval
        {
            get
            {
  
            return this._cardinterval;
            }
            set
            {
               this._cardinterval = value;
            }
        }

        private bool _firstcard;
        public virtual bool FirstCard
        {
            get
            {
                return this._firstcard;
            }
            set
            {
                this._firstcard = value;
            }
        }

        /// <summary>
        /// Stays null when the FCStTime column is null or missing, so check HasValue before using
        /// it. FCEndTime, CDateTime and LMDateTime behave the same way.
        /// </summary>
        private DateTime? _fcsttime;
        public virtual DateTime? FCStTime
        {
            get
            {
                return this._fcsttime;
            }
            set
            {
                this._fcsttime = value;
            }
        }

        private DateTime? _fcendtime;
        public virtual DateTime? FCEndTime
        {
            get
            {
                return this._fcendtime;
            }
            set
            {
                this._fcendtime = value;
            }
        }

        private string _remark;
        public virtual string Remark
        {
            get
            {
  
            return this._remark;
            }
            set
            {
               this._remark = value;
            }
        }

        private int _coperid;
        public virtual int COperID
        {
            get
            {
  
            return this._coperid;
            }
            set
            {
               this._coperid = value;
            }
        }

        private DateTime? _cdatetime;
        public virtual DateTime? CDateTime
        {
            get
            {
                return this._cdatetime;
            }
            set
            {
                this._cdatetime = value;
            }
        }

        private int _lmoperid;
        public virtual int LMOperID
        {
            get
            {
  
            return this._lmoperid;
            }
            set
            {
               this._lmoperid = value;
            }
        }

        private DateTime? _lmdatetime;
        public virtual DateTime? LMDateTime
        {
            get
            {
                return this._lmdatetime;
            }
            set
            {
                this._lmdatetime = value;
            }
        }

        private bool _hasmagnet;
        public virtual bool HasMagnet
        {
            get
            {
                return this._hasmagnet;
            }
            set
            {
                this._hasmagnet = value;
            }
        }

        private int _magnettime;
        public virtual int MagnetTime
        {
            get
            {
  
            return this._magnettime;
            }
            set
            {
               this._magnettime = value;
            }
        }

        private int _cellid;
        public virtual int CellID
        {
            get
            {
  
            return this._cellid;
            }
            set
            {
               this._cellid = value;
            }
        }

        private int _floorno;
        public virtual int FloorNo
        {
            get
            {
  
            return this._floorno;
            }
            set
            {
               this._floorno = value;
            }
        }

        private int _roomid;
        public virtual int RoomID
        {
            get
            {
  
            return this._roomid;
            }
            set
            {
               this._roomid = value;
            }
        }

        private int _sameroomid;
        public virtual int SameRoomID
        {
            get { return this._sameroomid; }
            set { this._sameroomid = value; }
        }
        private bool _attd;
        public virtual bool Attd
        {
            get
            {

                return this._attd;
            }
            set
            {
                this._attd = value;
            }
        }
        private string _BDID;
        public virtual string BDID
        {
            get
            {
                return this._BDID;
            }
            set
            {
                this._BDID = value;
            }
        }
        private string _OtherID;
        public virtual string OtherID
        {
            get
            {
                return this._OtherID;
            }
            set
            {
                this._OtherID = value;
            }
        }
        private int _timesectstategroupid;

        public virtual int TimeSectStateGroupID
        {
            get
            {
                return this._timesectstategroupid;
            }
            set
            {
                this._timesectstategroupid = value;
            }
        }

        /// <summary>
        /// Unlike ControllerNo, this stays null rather than empty when the column is null or
        /// missing, because ConvertEntity assigns it only when a value exists.
        /// </summary>
        private string _tempcontrollerno;
        public virtual string TempControllerNo
        {
            get => _tempcontrollerno;
            set => _tempcontrollerno = value;
        }

        private string _videoControllerNo;

        public virtual string VideoControllerNo
        {
            get => _videoControllerNo;
            set => _videoControllerNo = value;
        }
        private bool _enabletemperaturecheck;
        public virtual bool EnableTemperatureCheck
        {
            get => _enabletemperaturecheck;
            set => _enabletemperaturecheck = value;
        }

        private decimal _longitude;
        public virtual decimal Longitude
        {
            get => _longitude;
            set => _longitude = value;
        }

        private decimal _latitude;
        public virtual decimal Latitude
        {
            get => _latitude;
            set => _latitude = value;
        }
      
        private bool _enableibms;

        public virtual bool EnableIBMS
        {
            get => _enableibms;
            set => _enableibms = value;
        }

        private bool _enablecardholderasvisito;

        public virtual bool EnableCardholderAsVisito
        {
            get => _enablecardholderasvisito;
            set => _enablecardholderasvisito = value;
        }

        private string _Model;

        public virtual string Model
        {
            get => _Model;
            set => _Model = value;
        }
        private string _Picture;

        public virtual string Picture
        {
            get => _Picture;
            set => _Picture = value;
        }
        private string _PicturePath;

        public virtual string PicturePath
        {
            get => _PicturePath;
            set => _PicturePath = value;
        }

        /// <summary>
        /// Set only when the Kx485Address1 key exists in the source. A key that is present but
        /// holds null ends up as 0.
        /// </summary>
        private int _kx485address1;
        public virtual int Kx485Address1
        {
            get => _kx485address1;
            set => _kx485address1 = value;
        }
        private int _kx485address2;
        public virtual int Kx485Address2
        {
            get => _kx485address2;
            set => _kx485address2 = value;
        }
        private int _ctrlSerial;
        public virtual int CtrlSerial
        {
            get => _ctrlSerial;
            set => _ctrlSerial = value;
        }
        /// <summary>
        /// Leaves every property at its type default: null strings, 0, false and null dates. Only
        /// the four Str fields start as empty strings.
        /// </summary>
        public Acss_DoorSet()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public Acss_DoorSet(Hashtable dr)
        {
            // Values must already be null rather than DBNull. ConvertEntity tests only for null,
            // and Convert.ToInt32 or Convert.ToBoolean on DBNull throws InvalidCastException.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">DataReader</param>
        public Acss_DoorSet(System.Data.IDataReader dr)
        {
            // Copies each column of the reader's current row into a Hashtable keyed by column
            // name, mapping DBNull to null. The reader must already be positioned on a row.
            // Duplicate column names make Hashtable.Add throw ArgumentException.
            Hashtable dr1 = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i),dr[i]==DBNull.Value?null:dr[i]);
            }
            ConvertEntity(dr1);
        }

        /// <summary>
        /// 用DataTable转换为自定义对象集合
        /// </summary>
        /// <returns>返回泛型集合</returns>
        public static System.Collections.Generic.IList<Acss_DoorSet> GetList(DataTable dt)
        {
            // Builds one object per row, in row order. An empty table gives an empty list, not
            // null.
            System.Collections.Generic.IList<Acss_DoorSet> lstT = new System.Collections.Generic.List<Acss_DoorSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Uses the same DBNull-to-null mapping as the reader constructor, so both
                    // paths hand ConvertEntity the same shape of data.
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
                }
                // Each row goes through the Hashtable constructor. A conversion failure in any row
                // therefore throws out of GetList, and no partial list is returned.
                lstT.Add(new Acss_DoorSet(dr));
            }
            return lstT;
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // The Hashtable indexer returns null for a missing key, so an absent column and a null
            // column both fall back to 0, string.Empty or false instead of throwing. Non-null
            // values go through Convert, so the string "12" and the number 12 both give 12. A
            // value that cannot convert throws and stops the rest of the mapping.
            _autoid = dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]);
            _controllerno = dr["ControllerNo"] == null ? string.Empty : dr["ControllerNo"].ToString();
            _doorno = dr["DoorNo"] == null ? 0 : Convert.ToInt32(dr["DoorNo"]);
            _doorname = dr["DoorName"] == null ? string.Empty : dr["DoorName"].ToString();
            _location = dr["Location"] == null ? 0 : Convert.ToInt32(dr["Location"]);
            _areano = dr["AreaNo"] == null ? string.Empty : dr["AreaNo"].ToString();


            _camerano = dr["CameraNo"] == null ? string.Empty : dr["CameraNo"].ToString();
            _ctrlgroupid = dr["CtrlGroupID"] == null ? 0 : Convert.ToInt32(dr["CtrlGroupID"]);
            _multicount = dr["MultiCount"] == null ? 0 : Convert.ToInt32(dr["MultiCount"]);
            _doortype = dr["DoorType"] == null ? 0 : Convert.ToInt32(dr["DoorType"]);
            // Boolean columns are false when null. Otherwise Convert.ToBoolean applies: a numeric
            // 1 gives true, 0 gives false, and the strings "True" and "False" parse as well.
            _antifollow = dr["AntiFollow"]!=null && Convert.ToBoolean(dr["AntiFollow"]);
            _ioflag = dr["IOFlag"] == null ? 0 : Convert.ToInt32(dr["IOFlag"]);

            _openmode = dr["OpenMode"] == null ? 0 : Convert.ToInt32(dr["OpenMode"]);
            _openmethod = dr["OpenMethod"] == null ? 0 : Convert.ToInt32(dr["OpenMethod"]);
            _opendelay = dr["OpenDelay"] == null ? 0 : Convert.ToInt32(dr["OpenDelay"]);
            _cardinterval = dr["CardInterval"] == null ? 0 : Convert.ToInt32(dr["CardInterval"]);
            _firstcard = dr["FirstCard"] != null && Convert.ToBoolean(dr["FirstCard"]);
            // Nullable dates are assigned only when a value exists. For a null column the previous
            // value stays, which is null on a fresh object. If ConvertEntity is called again on an
            // existing instance, the earlier date is kept.
            if (dr["FCStTime"] != null) { _fcsttime = Convert.ToDateTime(dr["FCStTime"]); }
            if (dr["FCEndTime"] != null) { _fcendtime = Convert.ToDateTime(dr["FCEndTime"]); }
            _remark = dr["Remark"] == null ? string.Empty : dr["Remark"].ToString();
            _coperid = dr["COperID"] == null ? 0 : Convert.ToInt32(dr["COperID"]);
            if (dr["CDateTime"] != null) { _cdatetime = Convert.ToDateTime(dr["CDateTime"]); }
            _lmoperid = dr["LMOperID"] == null ? 0 : Convert.ToInt32(dr["LMOperID"]);
            if (dr["LMDateTime"] != null) { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"]); }
            _hasmagnet = dr["HasMagnet"] != null && Convert.ToBoolean(dr["HasMagnet"]);
            _magnettime = dr["MagnetTime"] == null ? 0 : Convert.ToInt32(dr["MagnetTime"]);
            _cellid = dr["CellID"] == null ? 0 : Convert.ToInt32(dr["CellID"]);
            _floorno = dr["FloorNo"] == null ? 0 : Convert.ToInt32(dr["FloorNo"]);
            _roomid = dr["RoomID"] == null ? 0 : Convert.ToInt32(dr["RoomID"]);
            _sameroomid = dr["SameRoomID"] == null ? 0 : Convert.ToInt32(dr["SameRoomID"]);

            _attd = dr["Attd"] != null && Convert.ToBoolean(dr["Attd"]);
            _timesectstategroupid = dr["TimeSectStateGroupID"] == null ? 0 : Convert.ToInt32(dr["TimeSectStateGroupID"]);
            _BDID = dr["BDID"] == null ? string.Empty : dr["BDID"].ToString();
            _OtherID = dr["OtherID"] == null ? string.Empty : dr["OtherID"].ToString();
            // From here on, columns are assigned through the virtual properties and only when
            // non-null. A null or missing column keeps the current value instead of getting the
            // empty-string and zero defaults used above. On a new object that means null strings,
            // 0 decimals and false flags. A subclass that overrides these setters sees these
            // assignments.
            if (dr["TempControllerNo"] != null)
                TempControllerNo = Convert.ToString(dr["TempControllerNo"]);
            if (dr["VideoControllerNo"] != null)
                this.VideoControllerNo = Convert.ToString(dr["VideoControllerNo"]);
            if (dr["EnableTemperatureCheck"] != null)
                EnableTemperatureCheck = Convert.ToBoolean(dr["EnableTemperatureCheck"]);

            if (dr["Longitude"] != null)
                this.Longitude = Convert.ToDecimal(dr["Longitude"]);
            if (dr["Latitude"] != null)
                this.Latitude = Convert.ToDecimal(dr["Latitude"]);
            if (dr["EnableIBMS"] != null)
                this.EnableIBMS = Convert.ToBoolean(dr["EnableIBMS"]);
            if (dr["EnableCardholderAsVisito"] != null)
                this.EnableCardholderAsVisito = Convert.ToBoolean(dr["EnableCardholderAsVisito"]);
            if (dr["Model"] != null)
                this.Model = Convert.ToString(dr["Model"]);
            if (dr["Picture"] != null)
                this.Picture = Convert.ToString(dr["Picture"]);
            if (dr["PicturePath"] != null)
                this.PicturePath = Convert.ToString(dr["PicturePath"]);
            // This check uses ContainsKey and DBNull rather than a null test. Through the reader
            // and table paths a value is never DBNull, so a present but null value reaches
            // Convert.ToInt32, which returns 0 for null. A missing key leaves the property
            // unchanged.
            if (dr.ContainsKey("Kx485Address1") && DBNull.Value != dr["Kx485Address1"])
            {//这个可能为空
                this.Kx485Address1 = Convert.ToInt32(dr["Kx485Address1"]);
            }
            if (dr.ContainsKey("Kx485Address2") && DBNull.Value != dr["Kx485Address2"])
            {//这个可能为空
                this.Kx485Address2 = Convert.ToInt32(dr["Kx485Address2"]);
            }
        }
    }

}
