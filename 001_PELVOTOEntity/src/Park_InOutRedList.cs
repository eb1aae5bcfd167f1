using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
namespace PELVOTO.Entity {
	// <summary>
	// 車輛進出紅名單<br>
	// 接收字段:AutoID,PlateNo,Remark,COperID,CDateTime,LMOperID,LMDateTime<br>
	// </summary>
	[Serializable]
	public class Park_InOutRedList {

		#region Insert,Update
		private long _autoID;
		private string _plateNo;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		#endregion


		// 建構函數
		#region SqlIdb2Provider
		/// <summary>
		/// 默認構造函數<br>
		/// </summary>
		public Park_InOutRedList() {
		}

		/// <summary>
		/// 初始化相關字段值<br>
		/// 車輛進出紅名單<br>
		/// </summary>
		/// <param name="dr">Hashtable</param>
		public Park_InOutRedList(Hashtable dr) {
			// Keys are matched by exact column name, so a column alias that differs from these
			// names leaves its field unset.
			ConvertEntity(dr);
		}

		/// <summary>
		/// 初始化相關字段值<br>
		/// 車輛進出紅名單<br>
		/// </summary>
		/// <param name="dr">IDataReader</param>
		public Park_InOutRedList(IDataReader dr) {
			// Only the current row is copied, so Read must already have been called. A duplicate
			// column name throws from Hashtable.Add, and nothing here catches it.
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++) {
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht);
		}
		#endregion

		/// <summary>
		/// 取得Park_InOutRedListList列表,dt的值正確存在Entity
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns>IList</returns>
		public static IList<Park_InOutRedList> GetList(DataTable dt) {
			// An empty table returns an empty list, never null.
			IList<Park_InOutRedList> listItems = new List<Park_InOutRedList>();
			for (int i = 0; i < dt.Rows.Count; i++) {
				Hashtable drSet = new Hashtable();
				foreach (DataColumn dr in dt.Columns) {
					drSet.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
				}
				listItems.Add(new Park_InOutRedList(drSet));
			}
			return listItems;
		}

		/// <summary>
		/// 將 dr 值填入property(屬性)內<br>
		/// 車輛進出紅名單<br>
		/// 此函式由系統產生<br>
		/// </summary>
		/// <param name="dr">Hashtable</param>
		public void ConvertEntity(Hashtable dr) {
			// As in the other entities, each field is read in its own try with an empty catch, so
			// a missing key, a DBNull or a bad value leaves only that field at its current value.
			try {
				// The id is read as Int64 to match a bigint column. A null id leaves 0, which
				// cannot be told apart from a real 0.
				_autoID	= Convert.ToInt64(dr["AutoID"].ToString());
			} catch {}
			try {
				// A DBNull plate number fails the string cast and leaves the field null, not an
				// empty string.
				_plateNo	= ((string)dr["PlateNo"]);
			} catch {}
			try {
				_remark	= ((string)dr["Remark"]);
			} catch {}
			try {
				_coperid	= Convert.ToInt32(dr["COperID"].ToString());
			} catch {}
			try {
				// Dates are read through ToString and parsed back with the current culture. A null
				// date leaves DateTime.MinValue on a new instance.
				_cdatetime	= Convert.ToDateTime(dr["CDateTime"].ToString());
			} catch {}
			try {
				_lmoperid	= Convert.ToInt32(dr["LMOperID"].ToString());
			} catch {}
			try {
				_lmdatetime	= Convert.ToDateTime(dr["LMDateTime"].ToString());
			} catch {}
			
		}

		// Public Properties
		/// <summary>
		/// 筆號<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:AutoID<br>
		/// 欄位類型:bigint<br>
		/// 字段長度:19<br>
		/// </summary>
		public virtual long AutoID {
			get{ return _autoID;}
			set{ _autoID = value;}
		}

		/// <summary>
		/// 車牌號碼<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:PlateNo<br>
		/// 欄位類型:varchar<br>
		/// 字段長度:15<br>
		/// </summary>
		public virtual string PlateNo {
			get{ return _plateNo;}
			set{ _plateNo = value;}
		}

		/// <summary>
		/// 備註<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:Remark<br>
		/// 欄位類型:varchar<br>
		/// 字段長度:255<br>
		/// </summary>
		public virtual string Remark {
			get{ return _remark;}
			set{ _remark = value;}
		}

		/// <summary>
		/// 建立人歸屬<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:COperID<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int COperID {
			get{ return _coperid;}
			set{ _coperid = value;}
		}

		/// <summary>
		/// 建立時間<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:CDateTime<br>
		/// 欄位類型:datetime<br>
		/// </summary>
		public virtual DateTime CDateTime {
			get{ return _cdatetime;}
			set{ _cdatetime = value;}
		}

		/// <summary>
		/// 異動人歸屬<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:LMOperID<br>
		/// 欄位類型:int<br>
		/// </summary>
		public virtual int LMOperID {
			get{ return _lmoperid;}
			set{ _lmoperid = value;}
		}

		/// <summary>
		/// 異動時間<br>
		/// 主鍵:Key<br>
		/// 對應table:Park_InOutRedList<br>
		/// 對應欄位:LMDateTime<br>
		/// 欄位類型:datetime<br>
		/// </summary>
		public virtual DateTime LMDateTime {
			get{ return _lmdatetime;}
			set{ _lmdatetime = value;}
		}
	}
}
