using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
namespace PELVOTO.Entity {
	// <summary>
	// 類型<br>
	// 接收字段:CarTypeName,Height,Weight,Description,COperID,CDateTime,LMOperID,LMDateTime,CarTariffID,CarTypeID,DefaultCharge,AuoIdentify,FreeMin,TimeLtd,StoredLtd,PlateColor,NotInCenterCharge<br>
	// </summary>
	[Serializable]
	public class Park_CarType {

		#region Insert,Update
		private string _cartypename;
		private decimal _height;
		private decimal _weight;
		private string _description;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private int _cartariffid;
		private int _cartypeid;
		private bool _defaultcharge;
		private int _auoidentify;
		private int _freemin;
		private bool _timeltd;
		private bool _storedltd;
		private string _plateColor;
		private bool _notInCenterCharge;
		private int etccartype;
		private bool billingonly;
		private int storedltdrsetamount;
		#endregion


		// 建構函數
		#region SqlIdb2Provider
		/// <summary>
		/// 默認構造函數<br>
		/// </summary>
		public Park_CarType() {
		}

		/// <summary>
		/// 初始化相關字段值<br>
		/// 類型<br>
		/// </summary>
		/// <param name="dr">Hashtable</param>
		public Park_CarType(Hashtable dr) {
			// Columns with no matching key are ignored, and keys with no column leave defaults, so
			// a partial select is accepted.
			ConvertEntity(dr);
		}

		/// <summary>
		/// 初始化相關字段值<br>
		/// 類型<br>
		/// </summary>
		/// <param name="dr">IDataReader</param>
		public Park_CarType(IDataReader dr) {
			// Only the reader's current row is copied, so the caller must already have called
			// Read. A duplicate column name makes Hashtable.Add throw, and that exception is not
			// caught.
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++) {
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht);
		}
		#endregion

		/// <summary>
		/// 取得Park_CarTypeList列表,dt的值正確存在Entity
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns>IList</returns>
		public static IList<Park_CarType> GetList(DataTable dt) {
			// An empty table gives an empty list. Rows keep their table order, and each row gets
			// its own Hashtable keyed by column name.
			IList<Park_CarType> listItems = new List<Park_CarType>();
			for (int i = 0; i < dt.Rows.Count; i++) {
				Hashtable drSet = new Hashtable();
				foreach (DataColumn dr in dt.Columns) {
					drSet.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
				}
				listItems.Add(new Park_CarType(drSet));
			}
			return listItems;
		}

		/// <summary>
		/// 將 dr 值填入property(屬性)內<br>
		/// 類型<br>
		/// 此函式由系統產生<br>
		/// </summary>
		/// <param name="dr">Hashtable</param>
		public void ConvertEntity(Hashtable dr) {
			// Every field is read in its own try with an empty catch, so a missing key, a DBNull
			// or a value that will not convert leaves that field as it was, and the other fields
			// are still read. On a new instance that means null, 0, false or DateTime.MinValue.
			try {
				// A missing key gives null, and a DBNull value cannot be cast to string, so either
				// case leaves the name null rather than empty.
				_cartypename	= ((string)dr["CarTypeName"]);
			} catch {}
			try {
				// Values go through ToString before Convert, so DBNull becomes an empty string,
				// fails to parse and is skipped. The text is parsed with the current culture.
				_height	= Convert.ToDecimal(dr["Height"].ToString());
			} catch {}
			try {
				_weight	= Convert.ToDecimal(dr["Weight"].ToString());
			} catch {}
			try {
				_description	= ((string)dr["Description"]);
			} catch {}
			try {
				_coperid	= Convert.ToInt32(dr["COperID"].ToString());
			} catch {}
			try {
				// The date is turned into text and parsed back with the current culture, so a
				// culture change between the two steps could make the parse fail and leave the old
				// value.
				_cdatetime	= Convert.ToDateTime(dr["CDateTime"].ToString());
			} catch {}
			try {
				_lmoperid	= Convert.ToInt32(dr["LMOperID"].ToString());
			} catch {}
			try {
				_lmdatetime	= Convert.ToDateTime(dr["LMDateTime"].ToString());
			} catch {}
			try {
				_cartariffid	= Convert.ToInt32(dr["CarTariffID"].ToString());
			} catch {}
			try {
				_cartypeid	= Convert.ToInt32(dr["CarTypeID"].ToString());
			} catch {}
			try {
				// Convert.ToBoolean on a string accepts only "True" or "False" in any case. A bit
				// column prints as "True", but a numeric 1 prints as "1", fails, and leaves the
				// flag unchanged.
				_defaultcharge	= Convert.ToBoolean(dr["DefaultCharge"].ToString());
			} catch {}
			try {
				_auoidentify	= Convert.ToInt32(dr["AuoIdentify"].ToString());
			} catch {}
			try {
				// This is set through the virtual property, not the field, so a subclass override
				// runs here.
				StoredLtdRsetAmount = Convert.ToInt32(dr["StoredLtdRsetAmount"].ToString());
			} catch {}
			try {
				_freemin	= Convert.ToInt32(dr["FreeMin"].ToString());
			} catch {}
			try {
				_timeltd	= Convert.ToBoolean(dr["TimeLtd"].ToString());
			} catch {}
			try {
				_storedltd	= Convert.ToBoolean(dr["StoredLtd"].ToString());
			} catch { _storedltd = false; }
			try {
				_plateColor	= ((string)dr["PlateColor"]);
			} catch {}
			try {
				_notInCenterCharge	= Convert.ToBoolean(dr["NotInCenterCharge"].ToString());
			} catch { _notInCenterCharge = false; }
			try {
				// A row without an ETCCarType column gives 0 instead of an exception. A column
				// that is present but holds an unparsable value leaves the previous value.
				ETCCarType	= dr.ContainsKey("ETCCarType")?Convert.ToInt32(dr["ETCCarType"].ToString()):0;
			} catch {}
			try {
				BillingOnly	= Convert.ToBoolean(dr["BillingOnly"].ToString());
			} catch {}
			
		}

		// Public Properties
		/// <summary>
		/// 車種<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:CarTypeName<br>
		/// 欄位類型:char<br>
		/// 字段長度:30<br>
		/// </summary>
		public virtual string CarTypeName {
			get{ return _cartypename;}
			set{ _cartypename = value;}
		}

		/// <summary>
		/// 身高<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:Height<br>
		/// 欄位類型:float<br>
		/// </summary>
		public virtual decimal Height {
			get{ return _height;}
			set{ _height = value;}
		}

		/// <summary>
		/// 重量<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:Weight<br>
		/// 欄位類型:float<br>
		/// </summary>
		public virtual decimal Weight {
			get{ return _weight;}
			set{ _weight = value;}
		}

		/// <summary>
		/// 說明<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:Description<br>
		/// 欄位類型:char<br>
		/// 字段長度:200<br>
		/// </summary>
		public virtual string Description {
			get{ return _description;}
			set{ _description = value;}
		}

		/// <summary>
		/// 輸入者<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:COperID<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int COperID {
			get{ return _coperid;}
			set{ _coperid = value;}
		}

		/// <summary>
		/// 輸入時間<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:CDateTime<br>
		/// 欄位類型:datetime<br>
		/// </summary>
		public virtual DateTime CDateTime {
			get{ return _cdatetime;}
			set{ _cdatetime = value;}
		}

		/// <summary>
		/// 修改者<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:LMOperID<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int LMOperID {
			get{ return _lmoperid;}
			set{ _lmoperid = value;}
		}

		/// <summary>
		/// 修改時間<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:LMDateTime<br>
		/// 欄位類型:datetime<br>
		/// </summary>
		public virtual DateTime LMDateTime {
			get{ return _lmdatetime;}
			set{ _lmdatetime = value;}
		}

		/// <summary>
		/// 費率筆號<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:CarTariffID<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int CarTariffID {
			get{ return _cartariffid;}
			set{ _cartariffid = value;}
		}

		/// <summary>
		/// 代號<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:CarTypeID<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int CarTypeID {
			get{ return _cartypeid;}
			set{ _cartypeid = value;}
		}

		/// <summary>
		/// 有強制收費<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:DefaultCharge<br>
		/// 欄位類型:boolean<br>
		/// </summary>
		public virtual bool DefaultCharge {
			get{ return _defaultcharge;}
			set{ _defaultcharge = value;}
		}

		/// <summary>
		/// 區域碼<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:AuoIdentify<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int AuoIdentify {
			get{ return _auoidentify;}
			set{ _auoidentify = value;}
		}

		/// <summary>
		/// 免費分鐘<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:FreeMin<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int FreeMin {
			get{ return _freemin;}
			set{ _freemin = value;}
		}

		/// <summary>
		/// 有免費時間<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:TimeLtd<br>
		/// 欄位類型:boolean<br>
		/// </summary>
		public virtual bool TimeLtd {
			get{ return _timeltd;}
			set{ _timeltd = value;}
		}

		/// <summary>
		/// 限定金額<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:StoredLtd<br>
		/// 欄位類型:boolean<br>
		/// </summary>
		public virtual bool StoredLtd {
			get{ return _storedltd;}
			set{ _storedltd = value;}
		}

		/// <summary>
		/// 牌照色碼<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:PlateColor<br>
		/// 欄位類型:char<br>
		/// 字段長度:3<br>
		/// </summary>
		public virtual string PlateColor {
			get{ return _plateColor;}
			set{ _plateColor = value;}
		}

		/// <summary>
		/// 限定不收在中心收費時間內<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:NotInCenterCharge<br>
		/// 欄位類型:boolean<br>
		/// </summary>
		public virtual bool NotInCenterCharge {
			get{ return _notInCenterCharge;}
			set{ _notInCenterCharge = value;}
		}

		/// <summary>
		/// ETC車種代號<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:ETCCarType<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int ETCCarType {
			get{ return etccartype;}
			set{ etccartype = value;}
		}

		/// <summary>
		/// 只能做款<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_CarType<br>
		/// 對應欄位:BillingOnly<br>
		/// 欄位類型:boolean<br>
		/// </summary>
		public virtual bool BillingOnly {
			get{ return billingonly;}
			set{ billingonly = value;}
		}

		/// <summary>
		/// This is filled from the StoredLtdRsetAmount column. It stays 0 when that column is
		/// absent or null.
		/// </summary>
		public virtual int StoredLtdRsetAmount {
			get{ return storedltdrsetamount;}
			set{ storedltdrsetamount = value;}
		}
	}
}
