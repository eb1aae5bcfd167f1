/*
 * Builds an LED display record from column values keyed by name, joining node, switch, map and
 * arrow settings. The IDataReader constructor and GetList both copy a row into a Hashtable keyed
 * by column name and pass it to ConvertEntity. ConvertEntity can also be called directly with any
 * Hashtable. It reads each known key in its own try block, so a missing key, a DBNull in a numeric
 * column or an unparsable value leaves only that field unchanged and the rest still load. Keys it
 * does not list are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// VM_LedInfo entity.
    /// </summary>
    [Serializable]
    public class VM_LedInfo
    {
        public VM_LedInfo()
        { }
        /// <summary>
        /// Takes a Hashtable built by the caller. Lookups match keys exactly, so with a default
        /// Hashtable a key of nodename does not match NodeName.
        /// </summary>
        public VM_LedInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the reader's current row, which the caller must already have advanced to.
        /// </summary>
        public VM_LedInfo(IDataReader dr)
        {
            Hashtable temp = new Hashtable();
            // The reader's column order does not matter, because ConvertEntity looks values up by
            // name.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a repeated key. A result set with two
                // columns of the same name therefore fails here, outside ConvertEntity's guards.
                temp.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(temp);
        }
        /// <summary>
        /// Creates one object per DataRow in row order. A table with no rows gives an empty list,
        /// never null.
        /// </summary>
        public static IList<VM_LedInfo> GetList(DataTable dt)
        {
            IList<VM_LedInfo> list = new List<VM_LedInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each row gets a fresh Hashtable, so values from one row never carry into the
                    // next object.
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VM_LedInfo(ht));

            }
            return list;
        }
        /// <summary>
        /// Public and additive: calling it on an existing object overwrites only the fields whose
        /// keys are present and convertible, and keeps earlier values for the rest.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // An absent key makes the Hashtable indexer return null, and ToString on null
                // throws NullReferenceException, which the empty catch swallows. A DBNull value
                // instead becomes an empty string.
                _nodename = dr["NodeName"].ToString();
            }
            catch { }
            try
            {
                _switchno = dr["SwitchNo"].ToString();
            }
            catch { }
            try
            {
                _switchname = dr["SwitchName"].ToString();
            }
            catch { }
            try
            {
                _switchip = dr["SwitchIP"].ToString();
            }
            catch { }
            try
            {
                // Numbers go through text before parsing: an int 7 gives "7" and then 7. A DBNull
                // gives an empty string and a text value "7.5" stays "7.5", and Convert.ToInt32
                // throws on both, so OrderNum keeps its previous value (0 on a new object).
                _ordernum = Convert.ToInt32(dr["OrderNum"].ToString());
            }
            catch { }
            try
            {
                _code = dr["Code"].ToString();
            }
            catch { }
            try
            {
                _fullname = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                _parkcode = dr["ParkCode"].ToString();
            }
            catch { }
            try
            {
                // CID is parsed as a 64-bit integer, so values beyond the int range load here. In
                // the int fields such values overflow and are skipped.
                _cid = Convert.ToInt64(dr["CID"].ToString());
            }
            catch { }
            try
            {
                _mapname = dr["MapName"].ToString();
            }
            catch { }
            try
            {
                _pid = Convert.ToInt64(dr["PID"].ToString());
            }
            catch { }
            try
            {
                _mapno = dr["MapNo"].ToString();
            }
            catch { }
            try
            {
                _nodeip = dr["NodeIP"].ToString();
            }
            catch { }
            try
            {
                // An overflow in an int field is caught as well, for example a text value of
                // 3000000000, which leaves AutoID unchanged.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _ledno = dr["LedNo"].ToString();
            }
            catch { }
            try
            {
                _nodeno = dr["NodeNo"].ToString();
            }
            catch { }
            try
            {
                _nodeplace = Convert.ToInt32(dr["NodePlace"].ToString());
            }
            catch { }
            try
            {
                _ledname = dr["LedName"].ToString();
            }
            catch { }
            try
            {
                // Arrow direction, colour and action are stored as raw integers with no range
                // check, so any value that parses is accepted.
                _arrowaspect = Convert.ToInt32(dr["ArrowAspect"].ToString());
            }
            catch { }
            try
            {
                _arrowcolor = Convert.ToInt32(dr["ArrowColor"].ToString());
            }
            catch { }
            try
            {
                _arrowaction = Convert.ToInt32(dr["ArrowAction"].ToString());
            }
            catch { }
            try
            {
                _ledx = Convert.ToInt32(dr["LedX"].ToString());
            }
            catch { }
            try
            {
                _ledy = Convert.ToInt32(dr["LedY"].ToString());
            }
            catch { }
            try
            {
                _angle = Convert.ToInt32(dr["Angle"].ToString());
            }
            catch { }
            try
            {
                _ledtype = Convert.ToInt32(dr["LedType"].ToString());
            }
            catch { }
            try
            {
                _ledcom = Convert.ToInt32(dr["LedCom"].ToString());
            }
            catch { }
            try
            {
                // ShowInfo is kept as plain text, and a DBNull here gives an empty string rather
                // than null.
                _showinfo = dr["ShowInfo"].ToString();
            }
            catch { }
            try
            {
                _ledcomaddr = Convert.ToInt32(dr["LedComAddr"].ToString());
            }
            catch { }
            try
            {
                _ledreserve = Convert.ToInt32(dr["LedReserve"].ToString());
            }
            catch { }
        }
        #region Model
        /// <summary>
        /// Backing fields start at null or 0. Any column ConvertEntity could not read leaves its
        /// field at that default on a new object.
        /// </summary>
        private string _nodename;
        private string _switchno;
        private string _switchname;
        private string _switchip;
        private int _ordernum;
        private string _code;
        private string _fullname;
        private string _parkcode;
        private long _cid;
        private string _mapname;
        private long _pid;
        private string _mapno;
        private string _nodeip;
        private int _autoid;
        private string _ledno;
        private string _nodeno;
        private int _nodeplace;
        private string _ledname;
        private int _arrowaspect;
        private int _arrowcolor;
        private int _arrowaction;
        private int _ledx;
        private int _ledy;
        private int _angle;
        private int _ledtype;
        private int _ledcom;
        private string _showinfo;
        private int _ledcomaddr;
        private int _ledreserve;
        /// <summary>
        /// NodeName
        /// </summary>		
        public virtual string NodeName
        {
            // These are plain get/set properties with no validation, and setting one does not
            // touch any other field.
            get { return _nodename; }
            set { _nodename = value; }
        }
        /// <summary>
        /// SwitchNo
        /// </summary>		
        public virtual string SwitchNo
        {
            get { return _switchno; }
            set { _switchno = value; }
        }
        /// <summary>
        /// SwitchName
        /// </summary>		
        public virtual string SwitchName
        {
            get { return _switchname; }
            set { _switchname = value; }
        }
        /// <summary>
        /// SwitchIP
        /// </summary>		
        public virtual string SwitchIP
        {
            get { return _switchip; }
            set { _switchip = value; }
        }
        /// <summary>
        /// OrderNum
        /// </summary>		
        public virtual int OrderNum
        {
            // Held as int here, while VW_PLS_ParkLotLed keeps OrderNum as long.
            get { return _ordernum; }
            set { _ordernum = value; }
        }
        /// <summary>
        /// Code
        /// </summary>		
        public virtual string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// FullName
        /// </summary>		
        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        /// <summary>
        /// ParkCode
        /// </summary>		
        public virtual string ParkCode
        {
            get { return _parkcode; }
            set { _parkcode = value; }
        }
        /// <summary>
        /// CID
        /// </summary>		
        public virtual long CID
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// MapName
        /// </summary>		
        public virtual string MapName
        {
            get { return _mapname; }
            set { _mapname = value; }
        }
        /// <summary>
        /// PID
        /// </summary>		
        public virtual long PID
        {
            get { return _pid; }
            set { _pid = value; }
        }
        /// <summary>
        /// MapNo
        /// </summary>		
        public virtual string MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }
        /// <summary>
        /// NodeIP
        /// </summary>		
        public virtual string NodeIP
        {
            get { return _nodeip; }
            set { _nodeip = value; }
        }
        /// <summary>
        /// AutoID
        /// </summary>		
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        /// <summary>
        /// LedNo
        /// </summary>		
        public virtual string LedNo
        {
            get { return _ledno; }
            set { _ledno = value; }
        }
        /// <summary>
        /// NodeNo
        /// </summary>		
        public virtual string NodeNo
        {
            get { return _nodeno; }
            set { _nodeno = value; }
        }
        /// <summary>
        /// NodePlace
        /// </summary>		
        public virtual int NodePlace
        {
            get { return _nodeplace; }
            set { _nodeplace = value; }
        }
        /// <summary>
        /// LedName
        /// </summary>		
        public virtual string LedName
        {
            get { return _ledname; }
            set { _ledname = value; }
        }
        /// <summary>
        /// ArrowAspect
        /// </summary>		
        public virtual int ArrowAspect
        {
            get { return _arrowaspect; }
            set { _arrowaspect = value; }
        }
        /// <summary>
        /// ArrowColor
        /// </summary>		
        public virtual int ArrowColor
        {
            get { return _arrowcolor; }
            set { _arrowcolor = value; }
        }
        /// <summary>
        /// ArrowAction
        /// </summary>		
        public virtual int ArrowAction
        {
            get { return _arrowaction; }
            set { _arrowaction = value; }
        }
        /// <summary>
        /// LedX
        /// </summary>		
        public virtual int LedX
        {
            get { return _ledx; }
            set { _ledx = value; }
        }
        /// <summary>
        /// LedY
        /// </summary>		
        public virtual int LedY
        {
            get { return _ledy; }
            set { _ledy = value; }
        }
        /// <summary>
        /// Angle
        /// </summary>		
        public virtual int Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        /// <summary>
        /// LedType
        /// </summary>		
        public virtual int LedType
        {
            get { return _ledtype; }
            set { _ledtype = value; }
        }
        /// <summary>
        /// LedCom
        /// </summary>		
        public virtual int LedCom
        {
            get { return _ledcom; }
            set { _ledcom = value; }
        }
        /// <summary>
        /// ShowInfo
        /// </summary>		
        public virtual string ShowInfo
        {
            get { return _showinfo; }
            set { _showinfo = value; }
        }
        /// <summary>
        /// LedComAddr
        /// </summary>		
        public virtual int LedComAddr
        {
            // Filled by Convert.ToInt32, so a non-numeric stored value leaves 0 here on a new
            // object.
            get { return _ledcomaddr; }
            set { _ledcomaddr = value; }
        }
        /// <summary>
        /// LedReserve
        /// </summary>		
        public virtual int LedReserve
        {
            // As with every int property, 0 can mean a stored 0 or a column that was missing, null
            // or unparsable.
            get { return _ledreserve; }
            set { _ledreserve = value; }
        }
        #endregion Model
    }
}
