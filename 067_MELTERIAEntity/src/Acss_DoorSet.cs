/*
 * Builds a mutable record of one door's settings from a Hashtable keyed by column name. The
 * IDataReader constructor and GetList first copy the current reader row, or each DataTable row,
 * into such a Hashtable, so every populated instance goes through ConvertEntity. There, DBNull
 * becomes 0, false or an empty string, while the nullable date fields are simply left unassigned.
 * The four public display strings and BindCtrlType are not read from the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    #region A_Acss_DoorSet

    [Serializable]
    public class Acss_DoorSet
    {
        public Acss_DoorSet()
        { }

        /// <summary>
        /// The table must hold an entry for each key ConvertEntity reads. A missing key yields
        /// null, which is not DBNull.Value, so it reaches the Convert calls: numeric fields get 0
        /// and bool fields get false, but a missing string key throws NullReferenceException on
        /// ToString().
        /// </summary>
        public Acss_DoorSet(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the row the reader is on, so Read() must already have returned true.
        /// Hashtable.Add throws ArgumentException on a repeated column name, for example a join
        /// returning two AutoID columns. Keys are case-sensitive, so names must match the casing
        /// used in ConvertEntity.
        /// </summary>
        public Acss_DoorSet(IDataReader dr)
        {
            Hashtable dc = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dc.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dc);
        }

        /// <summary>
        /// Returns one entity per row, in row order. An empty table gives an empty list, not null.
        /// </summary>
        public static IList<Acss_DoorSet>
        GetList(DataTable dt)
        {
            IList<Acss_DoorSet> list = new List<Acss_DoorSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Values are read by column name, so each Hashtable key matches the table's
                    // column name exactly.
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Acss_DoorSet(dr));
            }
            return list;
        }

        #region Private Members

        private int _autoid;
        private string _controllerno;
        private int _doorno;
        private string _doorname;
        private int _location;
        private string _areano;
        private int _ctrlgroupid;
        private int _multicount;
        private int _doortype;
        private bool _antifollow;
        private int _ioflag;
        private int _openmode;
        private int _opendelay;
        private int _cardinterval;
        private bool _firstcard;
        /// <summary>
        /// The four nullable DateTime fields stay null when their column holds DBNull, unlike the
        /// int and bool fields, which fall back to 0 or false.
        /// </summary>
        private DateTime? _fcsttime;
        private DateTime? _fcendtime;
        private string _remark;
        private int _coperid;
        private DateTime? _cdatetime;
        private int _lmoperid;
        private DateTime? _lmdatetime;
        private bool _hasmagnet;
        private int _magnettime;
        private int _cellid;
        private int _floorno;
        private int _roomid;
        private bool _attd;
        private string _BDID;
        private int _timesectstategroupid;


        #endregion

        #region //带冗余字段

        /// <summary>
        /// Display-only fields. ConvertEntity does not fill them, and they start as empty strings,
        /// so they are never null unless a caller assigns null.
        /// </summary>
        public string LocationStr="";

        public string DoorTypeStr="";

        public string RoomIDStr="";

        public string NodoNoStr="";
        #endregion

        #region Public Properties
       
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        public virtual string DoorName
        {
            get { return _doorname; }
            set { _doorname = value; }
        }

        public virtual int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public virtual string AreaNo
        {
            get { return _areano; }
            set { _areano = value; }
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

        public virtual DateTime? FCStTime
        {
            get { return _fcsttime; }
            set { _fcsttime = value; }
        }

        public virtual DateTime? FCEndTime
        {
            get { return _fcendtime; }
            set { _fcendtime = value; }
        }

        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        public virtual DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public virtual DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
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

        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }

        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }

        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        public virtual bool Attd
        {
            get { return _attd; }
            set { _attd = value; }
        }

        public virtual string BDID
        {
            get { return _BDID; }
            set { _BDID = value; }
        }

        public virtual int TimeSectStateGroupID
        {
            get { return _timesectstategroupid; }
            set { _timesectstategroupid = value; }
        }

        /// <summary>
        /// ConvertEntity does not read this property, so it stays null after conversion unless it
        /// is set separately.
        /// </summary>
        private Nullable<int> _bindctrltype;
        public virtual Nullable<int> BindCtrlType
        {
            get { return _bindctrltype; }
            set { _bindctrltype = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 转为实体
        /// </summary>
        /// <param name="dr"></param>
        public void
        ConvertEntity(Hashtable dr)
        {
            // Comparing with DBNull.Value is a reference check against the single DBNull instance.
            // A DBNull AutoID becomes 0, which cannot be told apart from a stored 0 afterwards.
            this._autoid = dr["AutoID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["AutoID"]);
            // String columns that hold DBNull become string.Empty rather than null, so callers can
            // tell neither DBNull nor a stored empty string from the other.
            this._controllerno = dr["ControllerNo"] == DBNull.Value ? string.Empty : dr["ControllerNo"].ToString();
            this._doorno = dr["DoorNo"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["DoorNo"]);
            this._doorname = dr["DoorName"] == DBNull.Value ? string.Empty : dr["DoorName"].ToString();
            this._location = dr["Location"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["Location"]);
            this._areano = dr["AreaNo"] == DBNull.Value ? string.Empty : dr["AreaNo"].ToString();
            this._ctrlgroupid = dr["CtrlGroupID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["CtrlGroupID"]);
            this._multicount = dr["MultiCount"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["MultiCount"]);
            this._doortype = dr["DoorType"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["DoorType"]);
            // Convert.ToBoolean turns a bool column value into itself and any nonzero number into
            // true. A string value must read "True" or "False", so a string "1" throws
            // FormatException.
            this._antifollow = dr["AntiFollow"] == DBNull.Value ? default(bool) : Convert.ToBoolean(dr["AntiFollow"]);
            this._ioflag = dr["IOFlag"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["IOFlag"]);
            this._openmode = dr["OpenMode"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["OpenMode"]);
            this._opendelay = dr["OpenDelay"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["OpenDelay"]);
            this._cardinterval = dr["CardInterval"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["CardInterval"]);
            this._firstcard = dr["FirstCard"] == DBNull.Value ? default(bool) : Convert.ToBoolean(dr["FirstCard"]);
            // Unlike the other fields, the date fields are assigned only when a value is present.
            // If ConvertEntity runs again on an existing instance with DBNull here, the earlier
            // date is kept and not reset to null.
            if (dr["FCStTime"] != DBNull.Value) this._fcsttime = Convert.ToDateTime(dr["FCStTime"]);
            if (dr["FCEndTime"] != DBNull.Value) this._fcendtime = Convert.ToDateTime(dr["FCEndTime"]);
            this._remark = dr["Remark"] == DBNull.Value ? string.Empty : dr["Remark"].ToString();
            this._coperid = dr["COperID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["COperID"]);
            // CDateTime and LMDateTime follow the same rule as the first-card times: they are left
            // untouched, not cleared, on DBNull.
            if (dr["CDateTime"] != DBNull.Value) this._cdatetime = Convert.ToDateTime(dr["CDateTime"]);
            this._lmoperid = dr["LMOperID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["LMOperID"]);
            if (dr["LMDateTime"] != DBNull.Value) this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"]);
            this._hasmagnet = dr["HasMagnet"] == DBNull.Value ? default(bool) : Convert.ToBoolean(dr["HasMagnet"]);
            this._magnettime = dr["MagnetTime"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["MagnetTime"]);
            this._cellid = dr["CellID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["CellID"]);
            this._floorno = dr["FloorNo"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["FloorNo"]);
            this._roomid = dr["RoomID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["RoomID"]);
            this._attd = dr["Attd"] == DBNull.Value ? default(bool) : Convert.ToBoolean(dr["Attd"]);
            // TimeSectStateGroupID is read before BDID. Both are plain per-field conversions, so
            // their order has no effect on the result.
            this._timesectstategroupid = dr["TimeSectStateGroupID"] == DBNull.Value ? default(int) : Convert.ToInt32(dr["TimeSectStateGroupID"]);
            this._BDID = dr["BDID"] == DBNull.Value ? string.Empty : dr["BDID"].ToString();
        }

        #endregion
    }
    #endregion
}
