/*
 * Maps one row of a parking in/out detail view into an object. The row covers card and car types,
 * entry and exit times, gates, photos, plates, area, durations, charges and discounts. The
 * Hashtable constructor, the IDataReader constructor (which reads only the reader's current row)
 * and GetList (which walks every DataTable row) all pass a Hashtable keyed by column name to
 * ConvertEntity. ConvertEntity fills the forty-six private fields one column at a time, each in
 * its own try block, so a missing or unconvertible column leaves its field as it was while the
 * other columns still load. ParkTimeStr is the only public field, and ConvertEntity never sets it.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	/// 这个类是用来描述表在程序中的映射
	/// <summary>
    /// 明细查询视图
	/// </summary>
	[Serializable]
	public   class VW_Park_InOutDataList
	{
		#region Model
		/// <summary>
		/// Every string field here is filled with ToString. A DBNull cell becomes empty text, while
		/// a missing column leaves the field null on a new object.
		/// </summary>
		private string _cardno;
		private string _cardid;
		private string _numno;
		private int _cardtype;
		private string _cardtypename;
		private int _cartype;
		private string _cartypename;
		/// <summary>
		/// Filled with Convert.ToInt64, so an id beyond the 32-bit range still loads.
		/// </summary>
		private long _cardinoutid;
		/// <summary>
		/// Entry time. A NULL or missing value leaves DateTime.MinValue, the same rule as the four
		/// other date fields.
		/// </summary>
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
		/// <summary>
		/// ParkTime and PresentTime are separate longs. ConvertEntity loads each from its own
		/// column and never computes one from the other.
		/// </summary>
		private long _parktime;
		private long _presenttime;
		/// <summary>
		/// Amount, FreeCharge, DiscountMoney, Discount and Aeceivable are decimals, and this class
		/// computes none of them from the others.
		/// </summary>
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
        /// 停车时间
        /// </summary>
        public string ParkTimeStr;
		/// <summary>
		/// Leaves every field at its type default: null strings, zero numbers, false flags and
		/// DateTime.MinValue times.
		/// </summary>
		public VW_Park_InOutDataList()
		{}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">树</param>
		public VW_Park_InOutDataList(Hashtable dr)
		{
		    // Fills the fields from the table. Keys it lacks leave the defaults, and nothing
		    // thrown inside ConvertEntity escapes.
		    ConvertEntity(dr);
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
		public VW_Park_InOutDataList(IDataReader dr)
		{
		    // Copies the row the reader is positioned on, so Read must already have moved it to a
		    // row. A repeated column name in the result makes Add throw ArgumentException.
		    Hashtable hr = new Hashtable();
		    for(int i =0; i < dr.FieldCount;i++)
		    {
		        hr.Add(dr.GetName(i), dr[i]);
		    }
            ConvertEntity(hr);
		}
        /// <summary>
        /// 通过DataTable的数据集生成类的列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<VW_Park_InOutDataList> GetList(DataTable dt)
	    {
	        IList<VW_Park_InOutDataList> theDataList = new List<VW_Park_InOutDataList>();
		    // Row order is kept, so each list index matches its DataTable row index. A table with
		    // no rows gives an empty list.
		    for(int i = 0;i < dt.Rows.Count; i++)
		    {
                Hashtable dr = new Hashtable();
		        foreach(DataColumn dc in dt.Columns)
                {
                    // Indexing by column name copies each cell, DBNull included, into the row's
                    // Hashtable. The keys use the column names exactly as the table spells them.
                    dr.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
                }
		        theDataList.Add(new VW_Park_InOutDataList(dr));
		    }
	        return theDataList;
	    }
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="dr">树</param>
	    public void ConvertEntity(Hashtable dr)
	    {
	        // Each column is isolated in its own try block. A missing key makes ToString throw on
	        // null, and a DBNull gives text that the numeric, date and bool conversions reject. In
	        // each case only this field is skipped.
	        try
	        {
                this._cardno=dr["CardNo"].ToString();
	        }
	        catch{}
            try
            {
                this._cardid=dr["CardID"].ToString();
            }
            catch{}
            try
            {
                this._numno=dr["NumNo"].ToString();
            }
            catch{}
	        try
	        {
                // CardType and CarType hold ids, while CardTypeName and CarTypeName hold text.
                // Each of the four loads independently.
                this._cardtype=Convert.ToInt32(dr["CardType"].ToString());
	        }
	        catch{}
            try
            {
                this._cardtypename=dr["CardTypeName"].ToString();
            }
            catch{}
	        try
	        {
                this._cartype=Convert.ToInt32(dr["CarType"].ToString());
	        }
	        catch{}
            try
            {
                this._cartypename=dr["CarTypeName"].ToString();
            }
            catch{}
	        try
	        {
                // The Int64 conversion matches the long field, so a value like 3000000000 loads
                // where Int32 would overflow.
                this._cardinoutid=Convert.ToInt64(dr["CardInOutID"].ToString());
	        }
	        catch{}
	        try
	        {
                // The value goes through current-culture text: it is printed and parsed back with
                // the same culture. A NULL or missing value leaves DateTime.MinValue on a new
                // object.
                this._indatetime=Convert.ToDateTime(dr["InDateTime"].ToString());
	        }
	        catch{}
	        try
	        {
                this._incontroladdr=Convert.ToInt32(dr["InControlAddr"].ToString());
	        }
	        catch{}
	        try
	        {
                // A bool value prints as True or False, which Convert.ToBoolean accepts in any
                // case. Numeric text such as 0 or 1 throws and leaves the field false.
                this._photoisdel=Convert.ToBoolean(dr["PhotoIsDel"].ToString());
	        }
	        catch{}
            try
            {
                // Photo and canvas columns are copied as text with ToString, so a NULL photo
                // becomes empty text, not null.
                this._photo_in=dr["Photo_In"].ToString();
            }
            catch{}
            try
            {
                this._incanvas_in=dr["InCanvas_In"].ToString();
            }
            catch{}
            try
            {
                this._inlicenseplate=dr["InLicensePlate"].ToString();
            }
            catch{}
            try
            {
                this._inremark=dr["InRemark"].ToString();
            }
            catch{}
	        try
	        {
                // Follows the InDateTime rule. On a new object, a row whose OutDateTime is NULL
                // keeps DateTime.MinValue.
                this._outdatetime=Convert.ToDateTime(dr["OutDateTime"].ToString());
	        }
	        catch{}
	        try
	        {
                this._outcontroladdr=Convert.ToInt32(dr["OutControlAddr"].ToString());
	        }
	        catch{}
            try
            {
                this._photo_out=dr["Photo_Out"].ToString();
            }
            catch{}
            try
            {
                this._incanvas_out=dr["InCanvas_Out"].ToString();
            }
            catch{}
            try
            {
                this._outlicenseplate=dr["OutLicensePlate"].ToString();
            }
            catch{}
            try
            {
                this._outremark=dr["OutRemark"].ToString();
            }
            catch{}
	        try
	        {
                // OutRemarkID is converted separately from the OutRemark text, so either one can
                // load without the other.
                this._outremarkid=Convert.ToInt32(dr["OutRemarkID"].ToString());
	        }
	        catch{}
            try
            {
                this._photo_certificate=dr["Photo_Certificate"].ToString();
            }
            catch{}
	        try
	        {
                // AreaID and AreaNo come from separate columns. A NULL AreaID leaves 0, while a
                // NULL AreaNo becomes empty text.
                this._areaid=Convert.ToInt32(dr["AreaID"].ToString());
	        }
	        catch{}
            try
            {
                this._areano=dr["AreaNo"].ToString();
            }
            catch{}
	        try
	        {
                // Convert.ToInt64 parses the value's printed text, so a whole number such as 125
                // loads, but 12.5 throws FormatException and the field keeps its previous value.
                this._parktime=Convert.ToInt64(dr["ParkTime"].ToString());
	        }
	        catch{}
	        try
	        {
                this._presenttime=Convert.ToInt64(dr["PresentTime"].ToString());
	        }
	        catch{}
	        try
	        {
                // The decimal is printed and parsed back under the same current culture, so a
                // stored 12.50 comes back as 12.50 without passing through a floating-point type.
                this._amount=Convert.ToDecimal(dr["Amount"].ToString());
	        }
	        catch{}
	        try
	        {
                // IsFree, IsCenterCharge and IsOwner follow the same True/False text rule as
                // PhotoIsDel.
                this._isfree=Convert.ToBoolean(dr["IsFree"].ToString());
	        }
	        catch{}
	        try
	        {
                this._freecharge=Convert.ToDecimal(dr["FreeCharge"].ToString());
	        }
	        catch{}
	        try
	        {
                this._iscentercharge=Convert.ToBoolean(dr["IsCenterCharge"].ToString());
	        }
	        catch{}
	        try
	        {
                // StDateTime, EndDateTime and ChargeDateTime each load on their own, and this
                // class does not compare them with one another.
                this._stdatetime=Convert.ToDateTime(dr["StDateTime"].ToString());
	        }
	        catch{}
	        try
	        {
                this._enddatetime=Convert.ToDateTime(dr["EndDateTime"].ToString());
	        }
	        catch{}
	        try
	        {
                this._chargedatetime=Convert.ToDateTime(dr["ChargeDateTime"].ToString());
	        }
	        catch{}
	        try
	        {
                this._isowner=Convert.ToBoolean(dr["IsOwner"].ToString());
	        }
	        catch{}
	        try
	        {
                // InOutFlag is stored as the raw int code, with no mapping in this class.
                this._inoutflag=Convert.ToInt32(dr["InOutFlag"].ToString());
	        }
	        catch{}
	        try
	        {
                // ChargeTime uses Int64 like ParkTime, so the same whole-number rule applies.
                this._chargetime=Convert.ToInt64(dr["ChargeTime"].ToString());
	        }
	        catch{}
            try
            {
                // The station and controller numbers are strings, so a numeric value stored in
                // them comes through as its printed digits.
                this._chargeworkstationno=dr["ChargeWorkStationNo"].ToString();
            }
            catch{}
            try
            {
                this._incontrollerno=dr["InControllerNo"].ToString();
            }
            catch{}
            try
            {
                this._outcontrollerno=dr["OutControllerNo"].ToString();
            }
            catch{}
	        try
	        {
                this._recordtype=Convert.ToInt32(dr["RecordType"].ToString());
	        }
	        catch{}
	        try
	        {
                // The key is spelled DiscountParktime, matching the property. Hashtable lookups
                // are case-sensitive, so a column named DiscountParkTime would not match and the
                // field would stay 0.
                this._discountparktime=Convert.ToInt32(dr["DiscountParktime"].ToString());
	        }
	        catch{}
	        try
	        {
                // DiscountMoney and Discount are separate decimal columns, and each is skipped on
                // its own when NULL.
                this._discountmoney=Convert.ToDecimal(dr["DiscountMoney"].ToString());
	        }
	        catch{}
	        try
	        {
                this._discount=Convert.ToDecimal(dr["Discount"].ToString());
	        }
	        catch{}
	        try
	        {
                // The lookup uses the key Aeceivable exactly as written, so the column must carry
                // that spelling for the value to load.
                this._aeceivable=Convert.ToDecimal(dr["Aeceivable"].ToString());
	        }
	        catch{}
	        try
	        {
                // The key here, paytype, is all lower case, unlike the other keys. With a
                // case-sensitive Hashtable, a column named PayType would be missed and the field
                // would stay 0.
                this._paytype=Convert.ToInt32(dr["paytype"].ToString());
	        }
	        catch{}
	    }
		#endregion Model
		#region PublicEntity
        /// <summary>
        /// 卡片编号
        /// </summary>
		public virtual string CardNo
		{
			// The properties are plain virtual get/set pairs over the fields. Setting one after
			// ConvertEntity replaces the converted value, and a subclass may override any of them.
			set{ _cardno=value;}
			get{return _cardno;}
		}
        /// <summary>
        /// 卡片编号(id)
        /// </summary>
        public virtual string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// 卡面编号
        /// </summary>
        public virtual string NumNo
        {
            set { _numno = value; }
            get { return _numno; }
        }
        /// <summary>
        /// 卡片类型ID
        /// </summary>
        public virtual int CardType
        {
            set { _cardtype = value; }
            get { return _cardtype; }
        }
        /// <summary>
        /// 卡片类型名称
        /// </summary>
        public virtual string CardTypeName
        {
            set { _cardtypename = value; }
            get { return _cardtypename; }
        }
        /// <summary>
        /// 车辆类型ID
        /// </summary>
        public virtual int CarType
        {
            set { _cartype = value; }
            get { return _cartype; }
        }
        /// <summary>
        /// 车辆类型名称
        /// </summary>
        public virtual string CarTypeName
        {
            set { _cartypename = value; }
            get { return _cartypename; }
        }
        /// <summary>
        /// 出入记录ID
        /// </summary>
        public virtual long CardInOutID
        {
            set { _cardinoutid = value; }
            get { return _cardinoutid; }
        }
        /// <summary>
        /// 入场时间
        /// </summary>
        public virtual DateTime InDateTime
        {
            set { _indatetime = value; }
            get { return _indatetime; }
        }
        /// <summary>
        /// 入口通道IP
        /// </summary>
        public virtual int InControlAddr
        {
            set { _incontroladdr = value; }
            get { return _incontroladdr; }
        }
        /// <summary>
        /// 入场图片是否存在
        /// </summary>
        public virtual bool PhotoIsDel
        {
            set { _photoisdel = value; }
            get { return _photoisdel; }
        }
        /// <summary>
        /// 入场图片
        /// </summary>
        public virtual string Photo_In
        {
            set { _photo_in = value; }
            get { return _photo_in; }
        }
        /// <summary>
        /// 入场画布
        /// </summary>
        public virtual string InCanvas_In
        {
            set { _incanvas_in = value; }
            get { return _incanvas_in; }
        }
        /// <summary>
        /// 入口车牌
        /// </summary>
        public virtual string InLicensePlate
        {
            set { _inlicenseplate = value; }
            get { return _inlicenseplate; }
        }
        /// <summary>
        /// 入场备注
        /// </summary>
        public virtual string InRemark
        {
            set { _inremark = value; }
            get { return _inremark; }
        }
        /// <summary>
        /// 离场时间
        /// </summary>
        public virtual DateTime OutDateTime
        {
            set { _outdatetime = value; }
            get { return _outdatetime; }
        }
        /// <summary>
        /// 出口通道IP
        /// </summary>
        public virtual int OutControlAddr
        {
            set { _outcontroladdr = value; }
            get { return _outcontroladdr; }
        }
        /// <summary>
        /// 离场图片
        /// </summary>
        public virtual string Photo_Out
        {
            set { _photo_out = value; }
            get { return _photo_out; }
        }
        /// <summary>
        /// 离场画布
        /// </summary>
        public virtual string InCanvas_Out
        {
            set { _incanvas_out = value; }
            get { return _incanvas_out; }
        }
        /// <summary>
        /// 出口车牌
        /// </summary>
        public virtual string OutLicensePlate
        {
            set { _outlicenseplate = value; }
            get { return _outlicenseplate; }
        }
        /// <summary>
        /// 离场备注
        /// </summary>
        public virtual string OutRemark
        {
            set { _outremark = value; }
            get { return _outremark; }
        }
        /// <summary>
        /// 出口编号
        /// </summary>
        public virtual int OutRemarkID
        {
            set { _outremarkid = value; }
            get { return _outremarkid; }
        }
        /// <summary>
        /// 汇款单据
        /// </summary>
        public virtual string Photo_Certificate
        {
            set { _photo_certificate = value; }
            get { return _photo_certificate; }
        }
        /// <summary>
        /// 所在区域ID
        /// </summary>
        public virtual int AreaID
        {
            set { _areaid = value; }
            get { return _areaid; }
        }
        /// <summary>
        /// 所在区域编号
        /// </summary>
        public virtual string AreaNo
        {
            set { _areano = value; }
            get { return _areano; }
        }
        /// <summary>
        /// 停车时间
        /// </summary>
        public virtual long ParkTime
        {
            // Returns the stored long as loaded. Nothing in this class derives ParkTimeStr from
            // it.
            set { _parktime = value; }
            get { return _parktime; }
        }
        /// <summary>
        /// 当前停车时间
        /// </summary>
        public virtual long PresentTime
        {
            set { _presenttime = value; }
            get { return _presenttime; }
        }
        /// <summary>
        /// 交费金额
        /// </summary>
        public virtual decimal Amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        /// <summary>
        /// 免费标志
        /// </summary>
        public virtual bool IsFree
        {
            set { _isfree = value; }
            get { return _isfree; }
        }
        /// <summary>
        /// 优免金额
        /// </summary>
        public virtual decimal FreeCharge
        {
            set { _freecharge = value; }
            get { return _freecharge; }
        }
        /// <summary>
        /// 是否已中央计费
        /// </summary>
        public virtual bool IsCenterCharge
        {
            set { _iscentercharge = value; }
            get { return _iscentercharge; }
        }
        /// <summary>
        /// 计费起时间
        /// </summary>
        public virtual DateTime StDateTime
        {
            set { _stdatetime = value; }
            get { return _stdatetime; }
        }
        /// <summary>
        /// 计费止时间
        /// </summary>
        public virtual DateTime EndDateTime
        {
            set { _enddatetime = value; }
            get { return _enddatetime; }
        }
        /// <summary>
        /// 计费时间
        /// </summary>
        public virtual DateTime ChargeDateTime
        {
            set { _chargedatetime = value; }
            get { return _chargedatetime; }
        }
        /// <summary>
        /// 是否月卡车出入
        /// </summary>
        public virtual bool IsOwner
        {
            set { _isowner = value; }
            get { return _isowner; }
        }
        /// <summary>
        /// 出入口标志
        /// </summary>
        public virtual int InOutFlag
        {
            set { _inoutflag = value; }
            get { return _inoutflag; }
        }
        /// <summary>
        /// 计费时长
        /// </summary>
        public virtual long ChargeTime
        {
            set { _chargetime = value; }
            get { return _chargetime; }
        }
        /// <summary>
        /// 计费工作站
        /// </summary>
        public virtual string ChargeWorkStationNo
        {
            set { _chargeworkstationno = value; }
            get { return _chargeworkstationno; }
        }
        /// <summary>
        /// 入口控制器编号
        /// </summary>
        public virtual string InControllerNo
        {
            set { _incontrollerno = value; }
            get { return _incontrollerno; }
        }
        /// <summary>
        /// 出口控制器编号
        /// </summary>
        public virtual string OutControllerNo
        {
            set { _outcontrollerno = value; }
            get { return _outcontrollerno; }
        }
        /// <summary>
        /// 记录类型
        /// </summary>
        public virtual int RecordType
        {
            set { _recordtype = value; }
            get { return _recordtype; }
        }
        /// <summary>
        /// 错开停车小时
        /// </summary>
        public virtual int DiscountParktime
        {
            set { _discountparktime = value; }
            get { return _discountparktime; }
        }
        /// <summary>
        /// 错开金额
        /// </summary>
        public virtual decimal DiscountMoney
        {
            set { _discountmoney = value; }
            get { return _discountmoney; }
        }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public virtual decimal Discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 应收款
        /// </summary>
        public virtual decimal Aeceivable
        {
            set { _aeceivable = value; }
            get { return _aeceivable; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual int paytype
        {
            // The lower-case property name mirrors the paytype key read in ConvertEntity.
            set { _paytype = value; }
            get { return _paytype; }
        }
        #endregion PublicEntity
	}
}
