/*
 * Carries one parking in/out record read from a database row: entry and exit details, charging
 * amounts and discounts. Reader rows and DataTable rows are first copied into a Hashtable keyed by
 * column name. ConvertEntity then assigns each field inside its own try/catch, so an absent or
 * unconvertible column leaves only that field at its default. Text columns go through ToString, so
 * a DBNull value becomes an empty string rather than staying null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
	[Serializable]
	public class VW_Park_InOutDataList
	{
		#region		 Constructor

		public VW_Park_InOutDataList()
		{
		}

		public VW_Park_InOutDataList(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// Copies the reader's current row as the caller positioned it; duplicate column names in
		/// the result make Hashtable.Add throw ArgumentException.
		/// </summary>
		public VW_Park_InOutDataList(IDataReader dr)
		{
			// The Hashtable is local and dropped after ConvertEntity, so the entity keeps only
			// converted values and no reference to the reader.
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(ht);
		}

		/// <summary>
		/// Produces entities in DataTable row order; zero rows give an empty list. Each row gets
		/// its own Hashtable, so no value carries over between rows.
		/// </summary>
		public static IList<VW_Park_InOutDataList> GetList(DataTable dt)
		{
			IList<VW_Park_InOutDataList> list = new List<VW_Park_InOutDataList>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn column in dt.Columns)
				{
					ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
				}
				list.Add(new VW_Park_InOutDataList(ht));
			}
			return list;
		}

		/// <summary>
		/// Keys must match column names exactly, since Hashtable lookups are case-sensitive. Every
		/// field is set on its own, so one bad value, for example an Amount of "abc", drops only
		/// that field while the rest still load. Calling this on an already filled object
		/// overwrites only the fields whose columns convert.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// ToString maps DBNull to an empty string, so a null column yields "" here; only a
				// missing key, which throws NullReferenceException, leaves the field null.
				this._cardno = dr["CardNo"].ToString();
			}
			catch { }
			try
			{
				this._cardid = dr["CardID"].ToString();
			}
			catch { }
			try
			{
				this._numno = dr["NumNo"].ToString();
			}
			catch { }
			try
			{
				// Integers parse through their text: a CardType of 2 becomes "2" and back to 2,
				// while DBNull gives "", which fails and keeps 0.
				this._cardtype = Convert.ToInt32(dr["CardType"].ToString());
			}
			catch { }
			try
			{
				this._cardtypename = dr["CardTypeName"].ToString();
			}
			catch { }
			try
			{
				this._cartype = Convert.ToInt32(dr["CarType"].ToString());
			}
			catch { }
			try
			{
				this._cartypename = dr["CarTypeName"].ToString();
			}
			catch { }
			try
			{
				// CardInOutID, ParkTime, PresentTime and ChargeTime parse as Int64, so values
				// above Int32.MaxValue, such as 3000000000, still load.
				this._cardinoutid = Convert.ToInt64(dr["CardInOutID"].ToString());
			}
			catch { }
			try
			{
				// Dates round-trip through the current culture's default text form, which drops
				// fractional seconds; a missing or DBNull InDateTime stays DateTime.MinValue.
				this._indatetime = Convert.ToDateTime(dr["InDateTime"].ToString());
			}
			catch { }
			try
			{
				this._incontroladdr = Convert.ToInt32(dr["InControlAddr"].ToString());
			}
			catch { }
			try
			{
				// Boolean text must read True or False; a bit column arrives as a bool and
				// converts, but an integer 0 or 1 fails and the field stays false.
				this._photoisdel = Convert.ToBoolean(dr["PhotoIsDel"].ToString());
			}
			catch { }
			try
			{
				this._photo_in = dr["Photo_In"].ToString();
			}
			catch { }
			try
			{
				this._incanvas_in = dr["InCanvas_In"].ToString();
			}
			catch { }
			try
			{
				this._inlicenseplate = dr["InLicensePlate"].ToString();
			}
			catch { }
			try
			{
				this._inremark = dr["InRemark"].ToString();
			}
			catch { }
			try
			{
				this._outdatetime = Convert.ToDateTime(dr["OutDateTime"].ToString());
			}
			catch { }
			try
			{
				this._outcontroladdr = Convert.ToInt32(dr["OutControlAddr"].ToString());
			}
			catch { }
			try
			{
				this._photo_out = dr["Photo_Out"].ToString();
			}
			catch { }
			try
			{
				this._incanvas_out = dr["InCanvas_Out"].ToString();
			}
			catch { }
			try
			{
				this._outlicenseplate = dr["OutLicensePlate"].ToString();
			}
			catch { }
			try
			{
				this._outremark = dr["OutRemark"].ToString();
			}
			catch { }
			try
			{
				this._outremarkid = Convert.ToInt32(dr["OutRemarkID"].ToString());
			}
			catch { }
			try
			{
				this._photo_certificate = dr["Photo_Certificate"].ToString();
			}
			catch { }
			try
			{
				this._areaid = Convert.ToInt32(dr["AreaID"].ToString());
			}
			catch { }
			try
			{
				this._areano = dr["AreaNo"].ToString();
			}
			catch { }
			try
			{
				this._parktime = Convert.ToInt64(dr["ParkTime"].ToString());
			}
			catch { }
			try
			{
				this._presenttime = Convert.ToInt64(dr["PresentTime"].ToString());
			}
			catch { }
			try
			{
				// Decimal values keep their scale through the text round trip: 12.50 prints as
				// "12.50" and parses back to 12.50, since ToString and ToDecimal both use the
				// current culture.
				this._amount = Convert.ToDecimal(dr["Amount"].ToString());
			}
			catch { }
			try
			{
				this._isfree = Convert.ToBoolean(dr["IsFree"].ToString());
			}
			catch { }
			try
			{
				this._freecharge = Convert.ToDecimal(dr["FreeCharge"].ToString());
			}
			catch { }
			try
			{
				this._iscentercharge = Convert.ToBoolean(dr["IsCenterCharge"].ToString());
			}
			catch { }
			try
			{
				this._stdatetime = Convert.ToDateTime(dr["StDateTime"].ToString());
			}
			catch { }
			try
			{
				this._enddatetime = Convert.ToDateTime(dr["EndDateTime"].ToString());
			}
			catch { }
			try
			{
				this._chargedatetime = Convert.ToDateTime(dr["ChargeDateTime"].ToString());
			}
			catch { }
			try
			{
				this._isowner = Convert.ToBoolean(dr["IsOwner"].ToString());
			}
			catch { }
			try
			{
				this._inoutflag = Convert.ToInt32(dr["InOutFlag"].ToString());
			}
			catch { }
			try
			{
				this._chargetime = Convert.ToInt64(dr["ChargeTime"].ToString());
			}
			catch { }
			try
			{
				this._chargeworkstationno = dr["ChargeWorkStationNo"].ToString();
			}
			catch { }
			try
			{
				this._incontrollerno = dr["InControllerNo"].ToString();
			}
			catch { }
			try
			{
				this._outcontrollerno = dr["OutControllerNo"].ToString();
			}
			catch { }
			try
			{
				this._recordtype = Convert.ToInt32(dr["RecordType"].ToString());
			}
			catch { }
			try
			{
				// DiscountParktime parses as Int32: a whole number such as 90 loads, while "90.5"
				// or anything past Int32.MaxValue fails and keeps 0.
				this._discountparktime = Convert.ToInt32(dr["DiscountParktime"].ToString());
			}
			catch { }
			try
			{
				this._discountmoney = Convert.ToDecimal(dr["DiscountMoney"].ToString());
			}
			catch { }
			try
			{
				this._discount = Convert.ToDecimal(dr["Discount"].ToString());
			}
			catch { }
			try
			{
				// Aeceivable, Discount and DiscountMoney each parse on their own; nothing here
				// relates them to Amount or to each other.
				this._aeceivable = Convert.ToDecimal(dr["Aeceivable"].ToString());
			}
			catch { }
			try
			{
				// The lookup key is the lowercase paytype, so only a column spelled exactly that
				// way fills the paytype property.
				this._paytype = Convert.ToInt32(dr["paytype"].ToString());
			}
			catch { }
		}
		#endregion


		#region		 Private Member Variable

		private string _cardno;
		private string _cardid;
		private string _numno;
		private int _cardtype;
		private string _cardtypename;
		private int _cartype;
		private string _cartypename;
		private long _cardinoutid;
		private DateTime _indatetime;
		private int _incontroladdr;
		private bool _photoisdel;
		private string _photo_in;
		private string _incanvas_in;
		private string _inlicenseplate;
		private string _inremark;
		private DateTime _outdatetime;
		private int _outcontroladdr;
		private string _photo_out;
		private string _incanvas_out;
		private string _outlicenseplate;
		private string _outremark;
		private int _outremarkid;
		private string _photo_certificate;
		private int _areaid;
		private string _areano;
		private long _parktime;
		private long _presenttime;
		private decimal _amount;
		private bool _isfree;
		private decimal _freecharge;
		private bool _iscentercharge;
		private DateTime _stdatetime;
		private DateTime _enddatetime;
		private DateTime _chargedatetime;
		private bool _isowner;
		private int _inoutflag;
		private long _chargetime;
		private string _chargeworkstationno;
		private string _incontrollerno;
		private string _outcontrollerno;
		private int _recordtype;
		private int _discountparktime;
		private decimal _discountmoney;
		private decimal _discount;
		private decimal _aeceivable;
		private int _paytype;
        /// <summary>
        /// 停车时间Str
        /// </summary>
        public string ParkTimeStr;

		#endregion
		
		#region		 Public Property

		/// <summary>
		/// ParkTimeStr above is a public field, not one of these properties, and ConvertEntity
		/// never sets it; it stays null until a caller assigns it.
		/// </summary>
		public virtual string CardNo { get { return _cardno; } set { _cardno = value; } }
		public virtual string CardID { get { return _cardid; } set { _cardid = value; } }
		public virtual string NumNo { get { return _numno; } set { _numno = value; } }
		public virtual int CardType { get { return _cardtype; } set { _cardtype = value; } }
		public virtual string CardTypeName { get { return _cardtypename; } set { _cardtypename = value; } }
		public virtual int CarType { get { return _cartype; } set { _cartype = value; } }
		public virtual string CarTypeName { get { return _cartypename; } set { _cartypename = value; } }
		public virtual long CardInOutID { get { return _cardinoutid; } set { _cardinoutid = value; } }
		public virtual DateTime InDateTime { get { return _indatetime; } set { _indatetime = value; } }
		public virtual int InControlAddr { get { return _incontroladdr; } set { _incontroladdr = value; } }
		public virtual bool PhotoIsDel { get { return _photoisdel; } set { _photoisdel = value; } }
		public virtual string Photo_In { get { return _photo_in; } set { _photo_in = value; } }
		public virtual string InCanvas_In { get { return _incanvas_in; } set { _incanvas_in = value; } }
		public virtual string InLicensePlate { get { return _inlicenseplate; } set { _inlicenseplate = value; } }
		public virtual string InRemark { get { return _inremark; } set { _inremark = value; } }
		public virtual DateTime OutDateTime { get { return _outdatetime; } set { _outdatetime = value; } }
		public virtual int OutControlAddr { get { return _outcontroladdr; } set { _outcontroladdr = value; } }
		public virtual string Photo_Out { get { return _photo_out; } set { _photo_out = value; } }
		public virtual string InCanvas_Out { get { return _incanvas_out; } set { _incanvas_out = value; } }
		public virtual string OutLicensePlate { get { return _outlicenseplate; } set { _outlicenseplate = value; } }
		public virtual string OutRemark { get { return _outremark; } set { _outremark = value; } }
		public virtual int OutRemarkID { get { return _outremarkid; } set { _outremarkid = value; } }
		public virtual string Photo_Certificate { get { return _photo_certificate; } set { _photo_certificate = value; } }
		public virtual int AreaID { get { return _areaid; } set { _areaid = value; } }
		public virtual string AreaNo { get { return _areano; } set { _areano = value; } }
		public virtual long ParkTime { get { return _parktime; } set { _parktime = value; } }
		public virtual long PresentTime { get { return _presenttime; } set { _presenttime = value; } }
		public virtual decimal Amount { get { return _amount; } set { _amount = value; } }
		public virtual bool IsFree { get { return _isfree; } set { _isfree = value; } }
		public virtual decimal FreeCharge { get { return _freecharge; } set { _freecharge = value; } }
		public virtual bool IsCenterCharge { get { return _iscentercharge; } set { _iscentercharge = value; } }
		public virtual DateTime StDateTime { get { return _stdatetime; } set { _stdatetime = value; } }
		public virtual DateTime EndDateTime { get { return _enddatetime; } set { _enddatetime = value; } }
		public virtual DateTime ChargeDateTime { get { return _chargedatetime; } set { _chargedatetime = value; } }
		public virtual bool IsOwner { get { return _isowner; } set { _isowner = value; } }
		public virtual int InOutFlag { get { return _inoutflag; } set { _inoutflag = value; } }
		public virtual long ChargeTime { get { return _chargetime; } set { _chargetime = value; } }
		public virtual string ChargeWorkStationNo { get { return _chargeworkstationno; } set { _chargeworkstationno = value; } }
		public virtual string InControllerNo { get { return _incontrollerno; } set { _incontrollerno = value; } }
		public virtual string OutControllerNo { get { return _outcontrollerno; } set { _outcontrollerno = value; } }
		public virtual int RecordType { get { return _recordtype; } set { _recordtype = value; } }
		public virtual int DiscountParktime { get { return _discountparktime; } set { _discountparktime = value; } }
		public virtual decimal DiscountMoney { get { return _discountmoney; } set { _discountmoney = value; } }
		public virtual decimal Discount { get { return _discount; } set { _discount = value; } }
		public virtual decimal Aeceivable { get { return _aeceivable; } set { _aeceivable = value; } }
		public virtual int paytype { get { return _paytype; } set { _paytype = value; } }

		#endregion
	}
}
