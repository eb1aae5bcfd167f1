/*
 * Builds a flat, serializable record of one parking entry and exit, including charge details, from
 * a row of named column values, and exposes each value as a read/write property. Each constructor,
 * and GetList, turns its input into a Hashtable keyed by column name and hands it to
 * ConvertEntity. ConvertEntity copies each key it finds into a typed backing field and converts
 * non-string values through their text form. Every copy has its own try/catch, so a missing key, a
 * null value or text that fails to convert leaves that field unchanged and the rest still load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace PELVOTO.Entity
{
    /// <summary>
    /// Every backing field is a string, int, long, bool, decimal or DateTime, so serializing an
    /// instance captures all of its loaded state with no custom handling.
    /// </summary>
    [Serializable]
    public class VW_Park_InDataList
    {
        
        #region Default Constructor
        
        /// <summary>
        /// Leaves every field at its type default: strings null, numbers 0, flags false and dates
        /// DateTime.MinValue, until properties are set or ConvertEntity is called.
        /// </summary>
        public VW_Park_InDataList()
        {
        }
        
        /// <summary>
        /// The keys in the table must match the column names in ConvertEntity exactly, including
        /// case. For example, a key "CARDNO" does not fill CardNO, because a default Hashtable
        /// compares string keys with case-sensitive equality.
        /// </summary>
        public VW_Park_InDataList( Hashtable dr )
        {
             ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the record the reader is positioned on, so Read() must already have returned
        /// true. The reader is neither advanced nor closed, which lets a caller loop Read() and
        /// build one object per record.
        /// </summary>
        public VW_Park_InDataList(IDataReader dr)
        {
            Hashtable dr_Hashtable = new Hashtable();
            for (int i=0; i<dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException if the reader returns two columns with
                // the same name, as can happen with joined queries, and then no object is built. A
                // null column arrives as DBNull.Value and is stored as is.
                dr_Hashtable.Add(dr.GetName(i),dr[i]);
            }
            // ConvertEntity runs after the whole row is copied, so it sees every column at once
            // and does not depend on column order.
            ConvertEntity(dr_Hashtable);
        }


        /// <summary>
        /// 转成列表
        /// </summary>
        public static IList<VW_Park_InDataList> GetList(DataTable dt)
        {
            // An empty DataTable yields an empty list, not null. A null DataTable throws
            // NullReferenceException when Rows is read.
            IList<VW_Park_InDataList> list = new List<VW_Park_InDataList> ();
            for( int i=0; i<dt.Rows.Count; i++)
            {
                // A fresh Hashtable for each row keeps values from one row from carrying over into
                // the next row's object when that row lacks a column.
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Values are copied by column name, so the table's column names must match the
                    // keys ConvertEntity looks for. Null cells arrive as DBNull.Value.
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                // Rows become objects in the table's row order, so the list keeps the order of the
                // DataTable.
                list.Add(new VW_Park_InDataList(dr));
            }
            return list;
        }
        /// <summary>
        /// Copies each known key into its field, one guarded step at a time. Values are first
        /// turned into text with ToString() and then parsed with Convert, so a value's runtime type
        /// matters only through its text form. Because failures are swallowed and fields are only
        /// ever assigned, calling this again on an existing object acts as a merge: keys present
        /// and convertible overwrite, all others keep their earlier values. It is public, so a
        /// caller can also refresh an object from a partial table this way.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // The Hashtable indexer returns null for an absent key, and calling ToString() on that
            // null throws NullReferenceException. The empty catch turns "column not present" into
            // "field left as it was" instead of aborting the whole load.
            try
            {
                // For string fields a missing key leaves the field null, while a present key
                // holding DBNull.Value gives an empty string, because DBNull's text form is empty.
                // Callers can tell the two cases apart only this way.
                _minutestr = dr["minutestr"].ToString();
            }
            catch{}
            try
            {
                _itemname = dr["ItemName"].ToString();
            }
            catch{}
            try
            {
                _areano = dr["AreaNo"].ToString();
            }
            catch{}
            try
            {
                _cardno = dr["CardNO"].ToString();
            }
            catch{}
            try
            {
                // Int32 fields parse the value's text. A column value of 3 gives "3" and then 3.
                // DBNull gives "" and a decimal value such as 3.00 gives "3.00", both of which
                // throw FormatException, and text outside the Int32 range throws
                // OverflowException. In each failing case the field keeps its previous value,
                // which is 0 on a new object.
                _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());
            }
            catch{}
            try
            {
                // Int64 fields follow the same text-parse rule. A 64-bit identifier too large for
                // Int32 fits here, but an empty or fractional text still leaves the field
                // unchanged.
                _autoid = Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch{}
            try
            {
                _cardinid = Convert.ToInt64(dr["CardInID"].ToString());
            }
            catch{}
            try
            {
                _chargeseqno = Convert.ToInt32(dr["ChargeSeqNo"].ToString());
            }
            catch{}
            try
            {
                // A DateTime value is written to text and parsed back, both with the current
                // culture, so it survives only if the two cultures agree. The default text form
                // has no fractional seconds, so 08:15:30.750 comes back as 08:15:30. A null date
                // leaves DateTime.MinValue on a new object.
                _indatetime = Convert.ToDateTime(dr["InDateTime"].ToString());
            }
            catch{}
            try
            {
                _incontroladdr = Convert.ToInt32(dr["InControlAddr"].ToString());
            }
            catch{}
            try
            {
                _photo_in = dr["Photo_In"].ToString();
            }
            catch{}
            try
            {
                _incanvas_in = dr["InCanvas_In"].ToString();
            }
            catch{}
            try
            {
                _inlicenseplate = dr["InLicensePlate"].ToString();
            }
            catch{}
            try
            {
                _watch_in = Convert.ToInt32(dr["Watch_In"].ToString());
            }
            catch{}
            try
            {
                _inremark = dr["InRemark"].ToString();
            }
            catch{}
            try
            {
                // A record with no exit yet would typically hold DBNull here, and then OutDateTime
                // stays at its earlier value, DateTime.MinValue on a new object, rather than being
                // cleared.
                _outdatetime = Convert.ToDateTime(dr["OutDateTime"].ToString());
            }
            catch{}
            try
            {
                _outcontroladdr = Convert.ToInt32(dr["OutControlAddr"].ToString());
            }
            catch{}
            try
            {
                _photo_out = dr["Photo_Out"].ToString();
            }
            catch{}
            try
            {
                _incanvas_out = dr["InCanvas_Out"].ToString();
            }
            catch{}
            try
            {
                _outlicenseplate = dr["OutLicensePlate"].ToString();
            }
            catch{}
            try
            {
                _watch_out = Convert.ToInt32(dr["Watch_Out"].ToString());
            }
            catch{}
            try
            {
                _outremark = dr["OutRemark"].ToString();
            }
            catch{}
            try
            {
                _outremarkid = Convert.ToInt32(dr["OutRemarkID"].ToString());
            }
            catch{}
            try
            {
                _photo_certificate = dr["Photo_Certificate"].ToString();
            }
            catch{}
            try
            {
                _areaid = Convert.ToInt32(dr["AreaID"].ToString());
            }
            catch{}
            try
            {
                _parktime = Convert.ToInt64(dr["ParkTime"].ToString());
            }
            catch{}
            try
            {
                _presenttime = Convert.ToInt64(dr["PresentTime"].ToString());
            }
            catch{}
            try
            {
                _recordtype = Convert.ToInt32(dr["RecordType"].ToString());
            }
            catch{}
            try
            {
                // Decimal fields parse with the current culture as well. A value 12.50 gives
                // "12.50" and then 12.50 where the decimal separator is a dot. Under a culture
                // that prints a comma, the same culture parses it back, so the round trip holds as
                // long as the culture does not change in between.
                _charge = Convert.ToDecimal(dr["Charge"].ToString());
            }
            catch{}
            try
            {
                _amount = Convert.ToDecimal(dr["Amount"].ToString());
            }
            catch{}
            try
            {
                _paytype = Convert.ToInt32(dr["PayType"].ToString());
            }
            catch{}
            try
            {
                _currencyid = Convert.ToInt32(dr["CurrencyID"].ToString());
            }
            catch{}
            try
            {
                // Convert.ToBoolean on text accepts only "True" or "False", in any case and with
                // surrounding spaces. A bit column gives "True" and parses. An integer column
                // holding 1 gives "1", which throws FormatException and leaves the flag false on a
                // new object.
                _isfree = Convert.ToBoolean(dr["IsFree"].ToString());
            }
            catch{}
            try
            {
                _iscentercharge = Convert.ToBoolean(dr["IsCenterCharge"].ToString());
            }
            catch{}
            try
            {
                _stdatetime = Convert.ToDateTime(dr["StDateTime"].ToString());
            }
            catch{}
            try
            {
                _enddatetime = Convert.ToDateTime(dr["EndDateTime"].ToString());
            }
            catch{}
            try
            {
                _charger = Convert.ToInt32(dr["Charger"].ToString());
            }
            catch{}
            try
            {
                _chargedatetime = Convert.ToDateTime(dr["ChargeDateTime"].ToString());
            }
            catch{}
            try
            {
                _isowner = Convert.ToBoolean(dr["IsOwner"].ToString());
            }
            catch{}
            try
            {
                _inoutflag = Convert.ToInt32(dr["InOutFlag"].ToString());
            }
            catch{}
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch{}
            try
            {
                _chargetime = Convert.ToInt64(dr["ChargeTime"].ToString());
            }
            catch{}
            try
            {
                _pautoid = Convert.ToInt64(dr["PAutoID"].ToString());
            }
            catch{}
            try
            {
                _inplctype = Convert.ToInt32(dr["InPLCType"].ToString());
            }
            catch{}
            try
            {
                _inoutplctype = Convert.ToInt32(dr["InOutPLCType"].ToString());
            }
            catch{}
            try
            {
                _tollid = Convert.ToInt64(dr["TollID"].ToString());
            }
            catch{}
            try
            {
                _ishandout = Convert.ToBoolean(dr["IsHandOut"].ToString());
            }
            catch{}
            try
            {
                _isofflinein = Convert.ToBoolean(dr["IsOffLineIn"].ToString());
            }
            catch{}
            try
            {
                _isofflineout = Convert.ToBoolean(dr["IsOffLineOut"].ToString());
            }
            catch{}
            try
            {
                _isrecgplatein = Convert.ToBoolean(dr["IsRecgPlateIn"].ToString());
            }
            catch{}
            try
            {
                _isrecgplateout = Convert.ToBoolean(dr["IsRecgPlateOut"].ToString());
            }
            catch{}
            try
            {
                _ishandin = Convert.ToBoolean(dr["IsHandIn"].ToString());
            }
            catch{}
            try
            {
                _photoisdel = Convert.ToBoolean(dr["PhotoIsDel"].ToString());
            }
            catch{}
            try
            {
                _photoissavelocal = Convert.ToBoolean(dr["PhotoIsSaveLocal"].ToString());
            }
            catch{}
            try
            {
                _chargeworkstationno = dr["ChargeWorkStationNo"].ToString();
            }
            catch{}
            try
            {
                _incontrollerno = dr["InControllerNo"].ToString();
            }
            catch{}
            try
            {
                _outcontrollerno = dr["OutControllerNo"].ToString();
            }
            catch{}
            try
            {
                // The key is spelled "DiscountParktime" with a lowercase t, and lookups are
                // case-sensitive, so the column must carry exactly this spelling to be read.
                _discountparktime = Convert.ToInt32(dr["DiscountParktime"].ToString());
            }
            catch{}
            try
            {
                _discountmoney = Convert.ToDecimal(dr["DiscountMoney"].ToString());
            }
            catch{}
            try
            {
                _discount = Convert.ToDecimal(dr["Discount"].ToString());
            }
            catch{}
            try
            {
                _aeceivable = Convert.ToDecimal(dr["Aeceivable"].ToString());
            }
            catch{}
            try
            {
                _ishandsetin = Convert.ToBoolean(dr["IsHandsetIn"].ToString());
            }
            catch{}
            try
            {
                _handsetinoperid = Convert.ToInt32(dr["HandsetInOperId"].ToString());
            }
            catch{}
            try
            {
                _ishandsetout = Convert.ToBoolean(dr["IsHandsetOut"].ToString());
            }
            catch{}
            try
            {
                _handsetoutoperid = Convert.ToInt32(dr["HandsetOutOperId"].ToString());
            }
            catch{}
            try
            {
                _rechargeid = Convert.ToInt32(dr["RechargeID"].ToString());
            }
            catch{}
            try
            {
                _hassend = Convert.ToBoolean(dr["HasSend"].ToString());
            }
            catch{}
            try
            {
                _inbusinessnumber = dr["InBusinessNumber"].ToString();
            }
            catch{}
            try
            {
                _inposnumber = dr["InPOSNumber"].ToString();
            }
            catch{}
            try
            {
                _outbusinessnumber = dr["OutBusinessNumber"].ToString();
            }
            catch{}
            try
            {
                _outposnumber = dr["OutPOSNumber"].ToString();
            }
            catch{}
            try
            {
                _exchangeid = dr["ExchangeID"].ToString();
            }
            catch{}            
            try
            {
                // This key and "minutestr" are all lowercase, unlike the others, so their columns
                // must be named in lowercase to be picked up.
                _opername = dr["opername"].ToString();
            }
            catch { }
            try
            {
                _cardid = dr["CardID"].ToString();
            }
            catch{}
            try
            {
                _numno = dr["NumNO"].ToString();
            }
            catch{}
            try
            {
                _fstname = dr["FstName"].ToString();
            }
            catch{}
            try
            {
                // As the last step, a failure here affects only CardType. Every earlier field has
                // already been assigned or skipped on its own.
                _cardtype = Convert.ToInt32(dr["CardType"].ToString());
            }
            catch{}
        }
        #endregion
        
    
        #region Model

        /// <summary>
        /// Backing fields for the properties below, assigned by ConvertEntity or by the setters.
        /// Until then each holds its type default, so 0, false, null and DateTime.MinValue can mean
        /// "not loaded" as well as a real value.
        /// </summary>
        private string _minutestr;
        private string _itemname;
        private string _areano;
        private string _cardno;
        private int _cardmaterial;
        private long _autoid;
        private long _cardinid;
        private int _chargeseqno;
        /// <summary>
        /// DateTime is a value type, so an unloaded date reads as DateTime.MinValue, never null.
        /// Compare against that value to detect a missing time.
        /// </summary>
        private DateTime _indatetime;
        private int _incontroladdr;
        private string _photo_in;
        private string _incanvas_in;
        private string _inlicenseplate;
        private int _watch_in;
        private string _inremark;
        private DateTime _outdatetime;
        private int _outcontroladdr;
        private string _photo_out;
        private string _incanvas_out;
        private string _outlicenseplate;
        private int _watch_out;
        private string _outremark;
        private int _outremarkid;
        private string _photo_certificate;
        private int _areaid;
        private long _parktime;
        private long _presenttime;
        private int _recordtype;
        /// <summary>
        /// Decimal keeps the exact text value such as 12.50, including its scale, rather than a
        /// binary approximation.
        /// </summary>
        private decimal _charge;
        private decimal _amount;
        private int _paytype;
        private int _currencyid;
        /// <summary>
        /// An unloaded or unparsable flag reads false, the same as a stored false, so these flags
        /// cannot show that a value was absent.
        /// </summary>
        private bool _isfree;
        private bool _iscentercharge;
        private DateTime _stdatetime;
        private DateTime _enddatetime;
        private int _charger;
        private DateTime _chargedatetime;
        private bool _isowner;
        private int _inoutflag;
        private string _remark;
        private long _chargetime;
        private long _pautoid;
        private int _inplctype;
        private int _inoutplctype;
        private long _tollid;
        private bool _ishandout;
        private bool _isofflinein;
        private bool _isofflineout;
        private bool _isrecgplatein;
        private bool _isrecgplateout;
        private bool _ishandin;
        private bool _photoisdel;
        private bool _photoissavelocal;
        private string _chargeworkstationno;
        private string _incontrollerno;
        private string _outcontrollerno;
        private int _discountparktime;
        private decimal _discountmoney;
        private decimal _discount;
        private decimal _aeceivable;
        private bool _ishandsetin;
        private int _handsetinoperid;
        private bool _ishandsetout;
        private int _handsetoutoperid;
        private int _rechargeid;
        private bool _hassend;
        private string _inbusinessnumber;
        private string _inposnumber;
        private string _outbusinessnumber;
        private string _outposnumber;
        private string _exchangeid;
        private string _opername;
        private string _cardid;
        private string _numno;
        private string _fstname;
        private int _cardtype;
        /// <summary>
        /// Each property only gets or sets its backing field, with no validation, conversion or
        /// change notification. They are virtual, so a subclass can override them. Setting a
        /// property after ConvertEntity replaces the loaded value.
        /// </summary>
        public virtual string minutestr
        {
            get { return _minutestr; }
            set { _minutestr = value; }
        }
        public virtual string ItemName
        {
            get { return _itemname; }
            set { _itemname = value; }
        }
        public virtual string AreaNo
        {
            get { return _areano; }
            set { _areano = value; }
        }
        public virtual string CardNO
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        public virtual int CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual long CardInID
        {
            get { return _cardinid; }
            set { _cardinid = value; }
        }
        public virtual int ChargeSeqNo
        {
            get { return _chargeseqno; }
            set { _chargeseqno = value; }
        }
        /// <summary>
        /// Holds the parsed entry time, or DateTime.MinValue when the column was absent or failed
        /// to parse on a new object.
        /// </summary>
        public virtual DateTime InDateTime
        {
            get { return _indatetime; }
            set { _indatetime = value; }
        }
        public virtual int InControlAddr
        {
            get { return _incontroladdr; }
            set { _incontroladdr = value; }
        }
        public virtual string Photo_In
        {
            get { return _photo_in; }
            set { _photo_in = value; }
        }
        public virtual string InCanvas_In
        {
            get { return _incanvas_in; }
            set { _incanvas_in = value; }
        }
        public virtual string InLicensePlate
        {
            get { return _inlicenseplate; }
            set { _inlicenseplate = value; }
        }
        public virtual int Watch_In
        {
            get { return _watch_in; }
            set { _watch_in = value; }
        }
        public virtual string InRemark
        {
            get { return _inremark; }
            set { _inremark = value; }
        }
        public virtual DateTime OutDateTime
        {
            get { return _outdatetime; }
            set { _outdatetime = value; }
        }
        public virtual int OutControlAddr
        {
            get { return _outcontroladdr; }
            set { _outcontroladdr = value; }
        }
        public virtual string Photo_Out
        {
            get { return _photo_out; }
            set { _photo_out = value; }
        }
        public virtual string InCanvas_Out
        {
            get { return _incanvas_out; }
            set { _incanvas_out = value; }
        }
        public virtual string OutLicensePlate
        {
            get { return _outlicenseplate; }
            set { _outlicenseplate = value; }
        }
        public virtual int Watch_Out
        {
            get { return _watch_out; }
            set { _watch_out = value; }
        }
        public virtual string OutRemark
        {
            get { return _outremark; }
            set { _outremark = value; }
        }
        public virtual int OutRemarkID
        {
            get { return _outremarkid; }
            set { _outremarkid = value; }
        }
        public virtual string Photo_Certificate
        {
            get { return _photo_certificate; }
            set { _photo_certificate = value; }
        }
        public virtual int AreaID
        {
            get { return _areaid; }
            set { _areaid = value; }
        }
        public virtual long ParkTime
        {
            get { return _parktime; }
            set { _parktime = value; }
        }
        public virtual long PresentTime
        {
            get { return _presenttime; }
            set { _presenttime = value; }
        }
        public virtual int RecordType
        {
            get { return _recordtype; }
            set { _recordtype = value; }
        }
        public virtual decimal Charge
        {
            get { return _charge; }
            set { _charge = value; }
        }
        public virtual decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public virtual int PayType
        {
            get { return _paytype; }
            set { _paytype = value; }
        }
        public virtual int CurrencyID
        {
            get { return _currencyid; }
            set { _currencyid = value; }
        }
        /// <summary>
        /// Reads false both for a stored false and when IsFree could not be loaded.
        /// </summary>
        public virtual bool IsFree
        {
            get { return _isfree; }
            set { _isfree = value; }
        }
        public virtual bool IsCenterCharge
        {
            get { return _iscentercharge; }
            set { _iscentercharge = value; }
        }
        public virtual DateTime StDateTime
        {
            get { return _stdatetime; }
            set { _stdatetime = value; }
        }
        public virtual DateTime EndDateTime
        {
            get { return _enddatetime; }
            set { _enddatetime = value; }
        }
        public virtual int Charger
        {
            get { return _charger; }
            set { _charger = value; }
        }
        public virtual DateTime ChargeDateTime
        {
            get { return _chargedatetime; }
            set { _chargedatetime = value; }
        }
        public virtual bool IsOwner
        {
            get { return _isowner; }
            set { _isowner = value; }
        }
        public virtual int InOutFlag
        {
            get { return _inoutflag; }
            set { _inoutflag = value; }
        }
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public virtual long ChargeTime
        {
            get { return _chargetime; }
            set { _chargetime = value; }
        }
        public virtual long PAutoID
        {
            get { return _pautoid; }
            set { _pautoid = value; }
        }
        public virtual int InPLCType
        {
            get { return _inplctype; }
            set { _inplctype = value; }
        }
        public virtual int InOutPLCType
        {
            get { return _inoutplctype; }
            set { _inoutplctype = value; }
        }
        public virtual long TollID
        {
            get { return _tollid; }
            set { _tollid = value; }
        }
        public virtual bool IsHandOut
        {
            get { return _ishandout; }
            set { _ishandout = value; }
        }
        public virtual bool IsOffLineIn
        {
            get { return _isofflinein; }
            set { _isofflinein = value; }
        }
        public virtual bool IsOffLineOut
        {
            get { return _isofflineout; }
            set { _isofflineout = value; }
        }
        public virtual bool IsRecgPlateIn
        {
            get { return _isrecgplatein; }
            set { _isrecgplatein = value; }
        }
        public virtual bool IsRecgPlateOut
        {
            get { return _isrecgplateout; }
            set { _isrecgplateout = value; }
        }
        public virtual bool IsHandIn
        {
            get { return _ishandin; }
            set { _ishandin = value; }
        }
        public virtual bool PhotoIsDel
        {
            get { return _photoisdel; }
            set { _photoisdel = value; }
        }
        public virtual bool PhotoIsSaveLocal
        {
            get { return _photoissavelocal; }
            set { _photoissavelocal = value; }
        }
        public virtual string ChargeWorkStationNo
        {
            get { return _chargeworkstationno; }
            set { _chargeworkstationno = value; }
        }
        public virtual string InControllerNo
        {
            get { return _incontrollerno; }
            set { _incontrollerno = value; }
        }
        public virtual string OutControllerNo
        {
            get { return _outcontrollerno; }
            set { _outcontrollerno = value; }
        }
        public virtual int DiscountParktime
        {
            get { return _discountparktime; }
            set { _discountparktime = value; }
        }
        public virtual decimal DiscountMoney
        {
            get { return _discountmoney; }
            set { _discountmoney = value; }
        }
        public virtual decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        /// <summary>
        /// The property name is spelled the same as the "Aeceivable" key ConvertEntity reads, so a
        /// column with that exact name fills it.
        /// </summary>
        public virtual decimal Aeceivable
        {
            get { return _aeceivable; }
            set { _aeceivable = value; }
        }
        public virtual bool IsHandsetIn
        {
            get { return _ishandsetin; }
            set { _ishandsetin = value; }
        }
        public virtual int HandsetInOperId
        {
            get { return _handsetinoperid; }
            set { _handsetinoperid = value; }
        }
        public virtual bool IsHandsetOut
        {
            get { return _ishandsetout; }
            set { _ishandsetout = value; }
        }
        public virtual int HandsetOutOperId
        {
            get { return _handsetoutoperid; }
            set { _handsetoutoperid = value; }
        }
        public virtual int RechargeID
        {
            get { return _rechargeid; }
            set { _rechargeid = value; }
        }
        public virtual bool HasSend
        {
            get { return _hassend; }
            set { _hassend = value; }
        }
        public virtual string InBusinessNumber
        {
            get { return _inbusinessnumber; }
            set { _inbusinessnumber = value; }
        }
        public virtual string InPOSNumber
        {
            get { return _inposnumber; }
            set { _inposnumber = value; }
        }
        public virtual string OutBusinessNumber
        {
            get { return _outbusinessnumber; }
            set { _outbusinessnumber = value; }
        }
        public virtual string OutPOSNumber
        {
            get { return _outposnumber; }
            set { _outposnumber = value; }
        }
        public virtual string ExchangeID
        {
            get { return _exchangeid; }
            set { _exchangeid = value; }
        }

        /// <summary>
        /// Named in lowercase to match the "opername" key that ConvertEntity reads.
        /// </summary>
        public virtual string opername
        {
            get { return _opername; }
            set { _opername = value; }
        }
        
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        
        public virtual string NumNO
        {
            get { return _numno; }
            set { _numno = value; }
        }
        
        public virtual string FstName
        {
            get { return _fstname; }
            set { _fstname = value; }
        }
        
        /// <summary>
        /// Like the other Int32 properties, this reads 0 when CardType was absent, DBNull or not an
        /// integer in text form.
        /// </summary>
        public virtual int CardType
        {
            get { return _cardtype; }
            set { _cardtype = value; }
        }
        #endregion
    } 
}
