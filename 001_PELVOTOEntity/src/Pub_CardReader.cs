/*
 * Turns one database row describing a card reader into a property bag, built from a Hashtable,
 * from an IDataReader's current row, or from each row of a DataTable. The reader and table paths
 * first copy column name and value pairs into a Hashtable, then every path runs ConvertEntity,
 * which fills each private field in its own try so that a single bad value does not stop the rest.
 * Text fields are taken through ToString rather than a cast, and the two flags are read by
 * comparing text. Afterwards the virtual properties only read and write those fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
namespace PELVOTO.Entity
{
	[Serializable]
    public class Pub_CardReader 
	{
		#region Constructors

		public Pub_CardReader() { }

        /// <summary>
        /// Lookups match column names exactly, case included, since the Hashtable uses default
        /// string equality; columns ConvertEntity does not name are ignored.
        /// </summary>
        public Pub_CardReader(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// The reader must already be on a row, because Read is not called here. A duplicate column
        /// name makes Hashtable.Add throw, and that exception escapes the constructor.
        /// </summary>
        public Pub_CardReader(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        /// <summary>
        /// One entity per row, in table order; an empty table returns an empty list, and each row
        /// uses its own Hashtable.
        /// </summary>
        public static IList<Pub_CardReader> GetList(DataTable dt)
        {
            IList<Pub_CardReader> t = new List<Pub_CardReader>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                t.Add(new Pub_CardReader(ht));
            }
            return t;
        }

        #endregion
        /// <summary>
        /// String fields use ToString, so a database null is stored as its text form rather than as
        /// null, while a missing key makes ToString throw and leaves the field null. Fields are set
        /// directly, bypassing the virtual setters.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // The unbox needs a boxed Int64; an Int32 value throws and AutoID stays 0.
            try { _autoid = (long)dr["AutoID"]; }
            catch { }
            try { _cardreaderno = dr["CardReaderNo"].ToString(); }
            catch { }
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            try { _pcno = dr["PCNo"].ToString(); }
            catch { }
            // The parse is to Int16 even though the field is an int, so a value of 40000 throws
            // OverflowException and CommType stays 0; only values from -32768 to 32767 load.
            try { _commtype = Convert.ToInt16(dr["CommType"].ToString()); }
            catch { }
            try { _channel = dr["Channel"].ToString(); }
            catch { }
            try { _address = dr["Address"].ToString(); }
            catch { }
            try { _readertype = Convert.ToInt32(dr["ReaderType"].ToString()); }
            catch { }
            // Text other than "true" in any case, such as "1" or "yes", gives false instead of
            // throwing; only a missing key throws, which leaves the flag unchanged. CenterCharge
            // follows the same rule.
            try { _autosend = dr["AutoSend"].ToString().ToLower()=="true"?true:false; }
            catch { }
            try { _centercharge = dr["CenterCharge"].ToString().ToLower() == "true" ? true : false; }
            catch { }
            try { _remark = dr["Remark"].ToString(); }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // A direct unbox of a DateTime: a database null throws InvalidCastException, so
            // CDateTime, and LMDateTime below, stay DateTime.MinValue on a new instance.
            try { _cdatetime = (DateTime)dr["CDateTime"]; }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = (DateTime)dr["LMDateTime"]; }
            catch { }
        }

        #region Private Members
		
		/// <summary>
		/// Backing fields written by ConvertEntity and exposed unchanged by the properties.
		/// </summary>
		private long _autoid;
		private string _cardreaderno;
		private int _deviceid;
		private string _pcno;
		private int _commtype;
		private string _channel;
		private string _address;
		private int _readertype;
		private bool _autosend;
		private bool _centercharge;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		#endregion

		#region Public Instance Properties

		/// <summary>
		/// AutoID.
		/// </summary>
		public virtual long AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}

		/// <summary>
		/// CardReaderNo.
		/// </summary>
		public virtual string CardReaderNo
		{
			get { return _cardreaderno; }
			set { _cardreaderno = value; }
		}
		
		/// <summary>
		/// DeviceID.
		/// </summary>
		public virtual int DeviceID
		{
			get { return _deviceid; }
			set { _deviceid = value; }
		}
		
		/// <summary>
		/// PCNo.
		/// </summary>
		public virtual string PCNo
		{
			get { return _pcno; }
			set { _pcno = value; }
		}
		
		/// <summary>
		/// CommType.
		/// </summary>
		public virtual int CommType
		{
			get { return _commtype; }
			set { _commtype = value; }
		}
		
		/// <summary>
		/// Channel.
		/// </summary>
		public virtual string Channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		
		/// <summary>
		/// Address.
		/// </summary>
		public virtual string Address
		{
			get { return _address; }
			set { _address = value; }
		}
		
		/// <summary>
		/// ReaderType.<br />
		/// ReaderType=1 出口读卡器<br>
		/// ReaderType=2 入口读卡器<br>
		/// ReaderType=3 人工工作站<br>
		/// ReaderType=21 出口寻车终端<br>
		/// ReaderType=22 入口寻车终端<br>
		/// ReaderType=31 出口一体机<br>
		/// ReaderType=32 入口一体机<br>
		/// ReaderType=33 人工一体机 <br />
		/// ReaderType=34 寻车一体机
		/// </summary>
		public virtual int ReaderType
		{
			// Parsed from text with no range check, so any integer, listed above or not, is stored
			// as-is.
			get { return _readertype; }
			set { _readertype = value; }
		}
		
		/// <summary>
		/// AutoSend.
		/// </summary>
		public virtual bool AutoSend
		{
			get { return _autosend; }
			set { _autosend = value; }
		}
		
		/// <summary>
		/// CenterCharge.
		/// </summary>
		public virtual bool CenterCharge
		{
			get { return _centercharge; }
			set { _centercharge = value; }
		}
		
		/// <summary>
		/// Remark.
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		
		/// <summary>
		/// COperID.
		/// </summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}
		
		/// <summary>
		/// CDateTime.
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}
		
		/// <summary>
		/// LMOperID.
		/// </summary>
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}
		
		/// <summary>
		/// LMDateTime.
		/// </summary>
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
		#endregion

		
	}

}
