/*
 * Turns one database row into a plain property bag, built from a Hashtable, from an IDataReader's
 * current row, or from every row of a DataTable. The reader and table paths first copy column
 * names and values into a Hashtable, and all three paths then go through ConvertEntity, which
 * casts or parses each known key into its private field. A conversion failure is swallowed for
 * that one field, so a partial or oddly typed row still yields an object, with unreadable fields
 * left at their defaults. After loading, the virtual properties only read and write those same
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
namespace PELVOTO.Entity
{
	[Serializable]
    public class Park_InData
	{
		#region Constructors

	    /// <summary>
	    /// Leaves every field at its type default (0, false, null, DateTime.MinValue) until
	    /// properties are set by hand.
	    /// </summary>
	    public Park_InData() { }

        /// <summary>
        /// Keys are matched by exact, case-sensitive string equality, because a Hashtable created
        /// without a comparer compares keys that way; a key such as "cardno" is not found, and keys
        /// ConvertEntity does not name are ignored.
        /// </summary>
        public Park_InData(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads whatever row the reader is on now and never calls Read, so the caller must have
        /// advanced the reader first. Two result columns with the same name make Hashtable.Add
        /// throw, and that exception is not caught here, so construction fails.
        /// </summary>
        public Park_InData(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        /// <summary>
        /// Builds one entity per row in row order; an empty table gives an empty list. Each row
        /// gets a fresh Hashtable, so no value from one row can carry over into the next.
        /// </summary>
        public static IList<Park_InData> GetList(DataTable dt)
        {
            IList<Park_InData> t = new List<Park_InData>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                t.Add(new Park_InData(ht));
            }
            return t;
        }

        #endregion
        /// <summary>
        /// Each field sits in its own try, so one bad value leaves only that field as it was while
        /// the rest still load. A missing key reads as null: unboxing null or calling ToString on
        /// it throws and is swallowed, while a plain string cast turns null into a null field.
        /// Fields are written directly, not through the virtual setters, so an override of a setter
        /// never sees loaded values.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A direct unbox succeeds only for a boxed Int64; a boxed Int32 of 5 throws
            // InvalidCastException and CardInID keeps its prior value. ParkTime and PresentTime
            // follow the same rule.
            try { _cardinid = (long)dr["CardInID"]; }
            catch { }
            // A string cast of a database null throws InvalidCastException, so a null column
            // leaves CardNo null rather than failing the load.
            try { _cardno = (string)dr["CardNo"]; }
            catch { }
            // Going through text lets any integer-typed column parse, but text such as "2.00" from
            // a decimal column throws FormatException, and CardMaterial stays 0.
            try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }
            catch { }
            try { _licenseplate = (string)dr["LicensePlate"]; }
            catch { }
            // The value is turned into text and parsed back in the current culture; that default
            // text form drops fractional seconds, so 08:30:15.750 comes back as 08:30:15.
            try { _indatetime = Convert.ToDateTime(dr["InDateTime"].ToString()); }
            catch { }
            try { _areaid = Convert.ToInt32(dr["AreaID"].ToString()); }
            catch { }
            try { _parktime = (long)dr["ParkTime"]; }
            catch { }
            try { _presenttime = (long)dr["PresentTime"]; }
            catch { }
            try { _tariffid = Convert.ToInt32(dr["TariffID"].ToString()); }
            catch { }
            // Money values also round-trip through text in the current culture, so Charge,
            // CounterAct and Amount depend on the same culture for writing and parsing.
            try { _charge = Convert.ToDecimal(dr["Charge"].ToString()); }
            catch { }
            try { _counteract = Convert.ToDecimal(dr["CounterAct"].ToString()); }
            catch { }
            try { _amount = Convert.ToDecimal(dr["Amount"].ToString()); }
            catch { }
            try { _remark = (string)dr["Remark"]; }
            catch { }
            try { _curchargeseqno = Convert.ToInt32(dr["CurChargeSeqNo"].ToString()); }
            catch { }
            // Convert.ToBoolean on text accepts only "True" or "False", in any letter case. A
            // boxed bool's text parses, but "1" or a database null throws, leaving Confirmed false
            // on a new instance.
            try { _confirmed = Convert.ToBoolean(dr["Confirmed"].ToString()); }
            catch { }
            try { _cartype = Convert.ToInt32(dr["CarType"].ToString()); }
            catch { }
            try { _checked = Convert.ToBoolean(dr["Checked"].ToString()); }
            catch { }
            try { _hasedit = Convert.ToBoolean(dr["HasEdit"].ToString()); }
            catch { }
            try { _hwplate = (string)dr["HwPlate"]; }
            catch { }
            try { _carplace = (string)dr["CarPlace"]; }
            catch { }
            try { _hassend = Convert.ToBoolean(dr["HasSend"].ToString()); }
            catch { }
            try { _customercode = (string)dr["CustomerCode"]; }
            catch { }
        }

        #region Private Members

		/// <summary>
		/// Backing store for the properties below; ConvertEntity is the only code here that fills
		/// these fields from data.
		/// </summary>
		private long _cardinid;
		private string _cardno;
		private int _cardmaterial;
		private string _licenseplate;
		private DateTime _indatetime;
		private int _areaid;
		private long _parktime;
		private long _presenttime;
		private int _tariffid;
		private decimal _charge;
		private decimal _counteract;
		private decimal _amount;
		private string _remark;
		private int _curchargeseqno;
		private bool _confirmed;
		private int _cartype;
		private bool _checked;
		private bool _hasedit;
		private string _hwplate;
		private string _carplace;
		private bool _hassend;
		private string _customercode;
		#endregion

		#region Public Instance Properties

		/// <summary>
		/// CardInID.
		/// </summary>
		public virtual long CardInID
		{
			get { return _cardinid; }
			set { _cardinid = value; }
		}

		/// <summary>
		/// CardNo.
		/// </summary>
		public virtual string CardNo
		{
			get { return _cardno; }
			set { _cardno = value; }
		}
		
		/// <summary>
		/// CardMaterial.
		/// </summary>
		public virtual int CardMaterial
		{
			get { return _cardmaterial; }
			set { _cardmaterial = value; }
		}
		
		/// <summary>
		/// LicensePlate.
		/// </summary>
		public virtual string LicensePlate
		{
			get { return _licenseplate; }
			set { _licenseplate = value; }
		}
		
		/// <summary>
		/// InDateTime.
		/// </summary>
		public virtual DateTime InDateTime
		{
			get { return _indatetime; }
			set { _indatetime = value; }
		}
		
		/// <summary>
		/// AreaID.
		/// </summary>
		public virtual int AreaID
		{
			get { return _areaid; }
			set { _areaid = value; }
		}
		
		/// <summary>
		/// ParkTime.
		/// </summary>
		public virtual long ParkTime
		{
			get { return _parktime; }
			set { _parktime = value; }
		}
		
		/// <summary>
		/// PresentTime.
		/// </summary>
		public virtual long PresentTime
		{
			get { return _presenttime; }
			set { _presenttime = value; }
		}
		
		/// <summary>
		/// TariffID.
		/// </summary>
		public virtual int TariffID
		{
			get { return _tariffid; }
			set { _tariffid = value; }
		}
		
		/// <summary>
		/// Charge.
		/// </summary>
		public virtual decimal Charge
		{
			get { return _charge; }
			set { _charge = value; }
		}
		
		/// <summary>
		/// CounterAct.
		/// </summary>
		public virtual decimal CounterAct
		{
			get { return _counteract; }
			set { _counteract = value; }
		}
		
		/// <summary>
		/// Amount.
		/// </summary>
		public virtual decimal Amount
		{
			get { return _amount; }
			set { _amount = value; }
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
		/// CurChargeSeqNo.
		/// </summary>
		public virtual int CurChargeSeqNo
		{
			get { return _curchargeseqno; }
			set { _curchargeseqno = value; }
		}
		
		/// <summary>
		/// Confirmed.
		/// </summary>
		public virtual bool Confirmed
		{
			get { return _confirmed; }
			set { _confirmed = value; }
		}
		
		/// <summary>
		/// CarType.
		/// </summary>
		public virtual int CarType
		{
			get { return _cartype; }
			set { _cartype = value; }
		}
		
		/// <summary>
		/// Checked.
		/// </summary>
		public virtual bool Checked
		{
			get { return _checked; }
			set { _checked = value; }
		}
		
		/// <summary>
		/// HasEdit.
		/// </summary>
		public virtual bool HasEdit
		{
			get { return _hasedit; }
			set { _hasedit = value; }
		}
		
		/// <summary>
		/// HwPlate.
		/// </summary>
		public virtual string HwPlate
		{
			get { return _hwplate; }
			set { _hwplate = value; }
		}
		
		/// <summary>
		/// CarPlace.
		/// </summary>
		public virtual string CarPlace
		{
			get { return _carplace; }
			set { _carplace = value; }
		}
		
		/// <summary>
		/// HasSend.
		/// </summary>
		public virtual bool HasSend
		{
			get { return _hassend; }
			set { _hassend = value; }
		}
		
		/// <summary>
		/// CustomerCode.
		/// </summary>
		public virtual string CustomerCode
		{
			get { return _customercode; }
			set { _customercode = value; }
		}
		#endregion

		
	}

}
