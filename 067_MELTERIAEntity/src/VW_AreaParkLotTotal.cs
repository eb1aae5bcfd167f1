/*
 * Holds per-area totals from a view row: the area number, the site name and four counts (Total,
 * InNumber, MonthInNumber, Available). Rows from a data reader or a DataTable are copied into a
 * Hashtable keyed by column name. ConvertEntity then reads each column on its own, and a column
 * that fails to convert keeps the field's default.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// 实体类VW_AreaParkLotTotal(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class VW_AreaParkLotTotal {
		#region constructor functions
		public VW_AreaParkLotTotal() {}
		public VW_AreaParkLotTotal(Hashtable dr) {
			ConvertEntity(dr);
		}
		public VW_AreaParkLotTotal(IDataReader dr) {
			Hashtable dr1 = new System.Collections.Hashtable();
			// Copies only the reader's current row; a repeated column name makes Hashtable.Add
			// throw.
			for (int i = 0; i < dr.FieldCount; ++i) {
				dr1.Add(dr.GetName(i), dr[i]); 
			}
			ConvertEntity(dr1);
		}
		#endregion
		
		#region public static functions
		///<summary>
		///根据DataTable,返回VW_AreaParkLotTotal列表
		///</summary>
		///<param name="dt">DataTable</param>
		///<returns></returns>
		public static IList<VW_AreaParkLotTotal> GetList(DataTable dt) {
			IList<VW_AreaParkLotTotal> listvw_areaparklottotal = new List<VW_AreaParkLotTotal>();
			// Makes one entity per row, in row order; an empty table yields an empty list.
			for(int i = 0;i < dt.Rows.Count;i++){			
				Hashtable hs = new System.Collections.Hashtable();
				foreach (DataColumn dc in dt.Columns) {
					hs.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				listvw_areaparklottotal.Add(new VW_AreaParkLotTotal(hs));
			}
			return listvw_areaparklottotal;
		}
		#endregion
		
		#region private functions
		public void ConvertEntity(Hashtable dr) {
			// ToString turns a DBNull into an empty string rather than null. Only a missing column
			// leaves the field null.
			try { _areano = dr["AreaNo"].ToString(); } catch {}
			try { _sitename = dr["SiteName"].ToString(); } catch {}
			// The counts are parsed from text, so a DBNull or a missing column leaves 0. So does a
			// value with a fraction, such as 3.5.
			try { _total = Convert.ToInt32(dr["Total"].ToString()); } catch {}
			try { _innumber = Convert.ToInt32(dr["InNumber"].ToString()); } catch {}
			try { _monthinnumber = Convert.ToInt32(dr["MonthInNumber"].ToString()); } catch {}
			try { _available = Convert.ToInt32(dr["Available"].ToString()); } catch {}
		}
		#endregion
		
		#region model
		private string _areano;
		private string _sitename;
		private int _total;
		private int _innumber;
		private int _monthinnumber;
		private int _available;

		/// <summary>
		/// AreaNo
		/// </summary>
		public virtual string AreaNo {
			get { return _areano; }
			set { _areano = value; }
		}
		/// <summary>
		/// SiteName
		/// </summary>
		public virtual string SiteName {
			get { return _sitename; }
			set { _sitename = value; }
		}
		/// <summary>
		/// Total
		/// </summary>
		public virtual int Total {
			get { return _total; }
			set { _total = value; }
		}
		/// <summary>
		/// InNumber
		/// </summary>
		public virtual int InNumber {
			get { return _innumber; }
			set { _innumber = value; }
		}
		/// <summary>
		/// MonthInNumber
		/// </summary>
		public virtual int MonthInNumber {
			get { return _monthinnumber; }
			set { _monthinnumber = value; }
		}
		/// <summary>
		/// Available
		/// </summary>
		public virtual int Available {
			get { return _available; }
			set { _available = value; }
		}
		#endregion
	}
}
