/*
 * Holds one row as a serializable object: identifier columns, a start and end DateTime, three
 * whole-number settings, and forty-eight int columns named T0030 through T2400 in steps of thirty.
 * Rows come in as a Hashtable, the current row of an IDataReader, or each row of a DataTable
 * through GetList, and all three reach ConvertEntity. That method reads every column in its own
 * try block. One bad or absent column never stops the ones after it and simply leaves its field as
 * it was. No field is derived from another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    [Serializable]
	public class Park_TariffD
	{
		public Park_TariffD()
		{}

/// <summary>
/// Passes straight to ConvertEntity; fields whose columns are absent keep their defaults, 0 for
/// ints and DateTime.MinValue for StTime and EndTime.
/// </summary>
public Park_TariffD(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		/// <summary>
		/// Copies only the row the reader is positioned on, taking each value exactly as the reader
		/// returns it, DBNull included.
		/// </summary>
		public Park_TariffD(IDataReader dr)
		{
			Hashtable drr = new Hashtable(); 
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws ArgumentException if the result set has two columns with
				// one name, for example a join that selects AutoID from two tables.
				drr.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(drr);
		}

        /// <summary>
        /// Builds one entity per row in row order; an empty table gives an empty list, never null.
        /// Each row gets its own Hashtable, so no values carry over between entities.
        /// </summary>
        public static IList<Park_TariffD> GetList(DataTable dt)
        {
            IList<Park_TariffD> list = new List<Park_TariffD>();
            for (int rowindex = 0; rowindex < dt.Rows.Count; rowindex++)
            {
                Hashtable newht = new Hashtable(); 
				foreach (DataColumn dr in dt.Columns)
				{
					// A DataTable does not allow two columns with exactly the same name, so this
					// Add does not hit the duplicate-key case the reader constructor can.
					newht.Add(dr.ColumnName, dt.Rows[rowindex][dr.ColumnName]);
				}
				list.Add(new Park_TariffD(newht));
            }
            return list;
        }

		/// <summary>
		/// Public and callable again on an existing object: only columns that parse overwrite their
		/// fields. A second call with a partial Hashtable therefore merges into the current values
		/// rather than resetting them.
		/// </summary>
		public void ConvertEntity(Hashtable dr) 
		{
				try
				{
					// Each int goes through ToString and then integer parsing: 42 gives "42" and
					// back to 42. A DBNull gives an empty string and a missing key gives null, and
					// both leave the field unchanged.
					_autoid = Convert.ToInt32(dr["AutoID"].ToString());
				}
				catch{}

				try
				{
					_tariffid = Convert.ToInt32(dr["TariffID"].ToString());
				}
				catch{}
			
				try
				{
					// Negative text such as -1 parses fine; nothing here checks ranges, so any int
					// the column holds is accepted.
					_cycleno = Convert.ToInt32(dr["CycleNo"].ToString());
				}
				catch{}
			
				try
				{
					// Dates make a round trip through text in the current culture, and the default
					// DateTime text drops fractional seconds, so 08:00:00.500 comes back as
					// 08:00:00.
					_sttime = Convert.ToDateTime(dr["StTime"].ToString());
				}
				catch{}
			
				try
				{
					// A NULL or unparsable EndTime stays DateTime.MinValue on a new object, the
					// same as StTime in that case, so a failed read cannot be told apart from a
					// stored MinValue.
					_endtime = Convert.ToDateTime(dr["EndTime"].ToString());
				}
				catch{}
			
				try
				{
                    // Text with thousands separators such as 1,000 fails integer parsing and
                    // leaves FreeMinutes unchanged.
                    _freeminutes = Convert.ToInt32(dr["FreeMinutes"].ToString());
				}
				catch{}
			
				try
				{
                    _fstsecttime = Convert.ToInt32(dr["FstSectTime"].ToString());
				}
				catch{}
			
				try
				{
					// A decimal value such as 2.50 becomes the text 2.50, which integer parsing
					// rejects. FstSectCharge then keeps its prior value, 0 on a new object,
					// instead of being rounded.
					_fstsectcharge = Convert.ToInt32(dr["FstSectCharge"].ToString());
				}
				catch{}
			
				try
				{
					// The forty-eight blocks from here to T2400 follow one pattern: the column key
					// equals the property name. Each failure is independent, so one NULL column
					// leaves only that slot at 0.
					_t0030 = Convert.ToInt32(dr["T0030"].ToString());
				}
				catch{}
			
				try
				{
					_t0100 = Convert.ToInt32(dr["T0100"].ToString());
				}
				catch{}
			
				try
				{
					_t0130 = Convert.ToInt32(dr["T0130"].ToString());
				}
				catch{}
			
				try
				{
					_t0200 = Convert.ToInt32(dr["T0200"].ToString());
				}
				catch{}

				try
				{
					// Text outside the int range, such as 3000000000, throws OverflowException,
					// which the bare catch also swallows.
					_t0230 = Convert.ToInt32(dr["T0230"].ToString());
				}
				catch{}

				try
				{
					_t0300 = Convert.ToInt32(dr["T0300"].ToString());
				}
				catch{}

				try
				{
					_t0330 = Convert.ToInt32(dr["T0330"].ToString());
				}
				catch{}

				try
				{
					_t0400 = Convert.ToInt32(dr["T0400"].ToString());
				}
				catch{}

				try
				{
					_t0430 = Convert.ToInt32(dr["T0430"].ToString());
				}
				catch{}

				try
				{
					_t0500 = Convert.ToInt32(dr["T0500"].ToString());
				}
				catch{}
			
				// Leading and trailing spaces are allowed by integer parsing, so a value read as "
				// 15 " still gives 15.
				try
				{
					_t0530 = Convert.ToInt32(dr["T0530"].ToString());
				}
				catch{}
			
				try
				{
					_t0600 = Convert.ToInt32(dr["T0600"].ToString());
				}
				catch{}

				try
				{
					_t0630 = Convert.ToInt32(dr["T0630"].ToString());
				}
				catch{}

				try
				{
					_t0700 = Convert.ToInt32(dr["T0700"].ToString());
				}
				catch{}

				try
				{
					_t0730 = Convert.ToInt32(dr["T0730"].ToString());
				}
				catch{}

				try
				{
					_t0800 = Convert.ToInt32(dr["T0800"].ToString());
				}
				catch{}
			
				try
				{
					_t0830 = Convert.ToInt32(dr["T0830"].ToString());
				}
				catch{}
			
				try
				{
					_t0900 = Convert.ToInt32(dr["T0900"].ToString());
				}
				catch{}
			
				try
				{
					_t0930 = Convert.ToInt32(dr["T0930"].ToString());
				}
				catch{}
			
				try
				{
					_t1000 = Convert.ToInt32(dr["T1000"].ToString());
				}
				catch{}
			
				try
				{
					_t1030 = Convert.ToInt32(dr["T1030"].ToString());
				}
				catch{}
			
				try
				{
					_t1100 = Convert.ToInt32(dr["T1100"].ToString());
				}
				catch{}

				try
				{
					_t1130 = Convert.ToInt32(dr["T1130"].ToString());
				}
				catch{}

				try
				{
					_t1200 = Convert.ToInt32(dr["T1200"].ToString());
				}
				catch{}

				try
				{
					_t1230 = Convert.ToInt32(dr["T1230"].ToString());
				}
				catch{}

				try
				{
					_t1300 = Convert.ToInt32(dr["T1300"].ToString());
				}
				catch{}

				try
				{
					_t1330 = Convert.ToInt32(dr["T1330"].ToString());
				}
				catch{}

				try
				{
					_t1400 = Convert.ToInt32(dr["T1400"].ToString());
				}
				catch{}
			
				try
				{
					_t1430 = Convert.ToInt32(dr["T1430"].ToString());
				}
				catch{}
			
				try
				{
					_t1500 = Convert.ToInt32(dr["T1500"].ToString());
				}
				catch{}
			
				try
				{
					_t1530 = Convert.ToInt32(dr["T1530"].ToString());
				}
				catch{}
			
				try
				{
					_t1600 = Convert.ToInt32(dr["T1600"].ToString());
				}
				catch{}
			
				try
				{
					_t1630 = Convert.ToInt32(dr["T1630"].ToString());
				}
				catch{}
			
				try
				{
					_t1700 = Convert.ToInt32(dr["T1700"].ToString());
				}
				catch{}

				try
				{
					_t1730 = Convert.ToInt32(dr["T1730"].ToString());
				}
				catch{}

				try
				{
					_t1800 = Convert.ToInt32(dr["T1800"].ToString());
				}
				catch{}

				try
				{
					_t1830 = Convert.ToInt32(dr["T1830"].ToString());
				}
				catch{}
			
				try
				{
					_t1900 = Convert.ToInt32(dr["T1900"].ToString());
				}
				catch{}
			
				try
				{
					_t1930 = Convert.ToInt32(dr["T1930"].ToString());
				}
				catch{}
			
				try
				{
					_t2000 = Convert.ToInt32(dr["T2000"].ToString());
				}
				catch{}
			
				try
				{
					_t2030 = Convert.ToInt32(dr["T2030"].ToString());
				}
				catch{}
			
				try
				{
					_t2100 = Convert.ToInt32(dr["T2100"].ToString());
				}
				catch{}

				try
				{
					_t2130 = Convert.ToInt32(dr["T2130"].ToString());
				}
				catch{}

				try
				{
					_t2200 = Convert.ToInt32(dr["T2200"].ToString());
				}
				catch{}

				try
				{
					_t2230 = Convert.ToInt32(dr["T2230"].ToString());
				}
				catch{}

				try
				{
					_t2300 = Convert.ToInt32(dr["T2300"].ToString());
				}
				catch{}

				try
				{
					_t2330 = Convert.ToInt32(dr["T2330"].ToString());
				}
				catch{}

				try
				{
					// T2400 is read like every other slot; no code here ties any slot to StTime or
					// EndTime.
					_t2400 = Convert.ToInt32(dr["T2400"].ToString());
				}
				catch{}

		}
			
		#region Model
		/// <summary>
		/// Backing fields have no initialisers, so on a new object every int is 0 and both
		/// DateTimes are DateTime.MinValue until ConvertEntity or a setter assigns them.
		/// </summary>
		private int _autoid;
		private int _tariffid;
		private int _cycleno;
		private DateTime _sttime;
		private DateTime _endtime;
        private int _freeminutes;
		private int _fstsecttime;
		private int _fstsectcharge;
		/// <summary>
		/// One field per column from T0030 to T2400. Adding a column needs a field, a try block in
		/// ConvertEntity and a property, or the column is silently ignored.
		/// </summary>
		private int _t0030;
		private int _t0100;
		private int _t0130;
		private int _t0200;
		private int _t0230;
		private int _t0300;
		private int _t0330;
		private int _t0400;
		private int _t0430;
		private int _t0500;
		private int _t0530;
		private int _t0600;
		private int _t0630;
		private int _t0700;
		private int _t0730;
		private int _t0800;
		private int _t0830;
		private int _t0900;
		private int _t0930;
		private int _t1000;
		private int _t1030;
		private int _t1100;
		private int _t1130;
		private int _t1200;
		private int _t1230;
		private int _t1300;
		private int _t1330;
		private int _t1400;
		private int _t1430;
		private int _t1500;
		private int _t1530;
		private int _t1600;
		private int _t1630;
		private int _t1700;
		private int _t1730;
		private int _t1800;
		private int _t1830;
		private int _t1900;
		private int _t1930;
		private int _t2000;
		private int _t2030;
		private int _t2100;
		private int _t2130;
		private int _t2200;
		private int _t2230;
		private int _t2300;
		private int _t2330;
		private int _t2400;

		/// <summary>
		/// Setters store values as given with no checks, and every accessor is virtual, so a
		/// subclass can override it.
		/// </summary>
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}

		public virtual int TariffID
		{
			set{ _tariffid=value;}
			get{return _tariffid;}
		}

		public virtual int CycleNo
		{
			set{ _cycleno=value;}
			get{return _cycleno;}
		}

		public virtual DateTime StTime
		{
			set{ _sttime=value;}
			get{return _sttime;}
		}

		public virtual DateTime EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}

		public virtual int FreeMinutes
		{
            set { _freeminutes = value; }
            get { return _freeminutes; }
		}

		public virtual int FstSectTime
		{
			set{ _fstsecttime=value;}
			get{return _fstsecttime;}
		}

		public virtual int FstSectCharge
		{
			set{ _fstsectcharge=value;}
			get{return _fstsectcharge;}
		}

		/// <summary>
		/// Slot properties mirror the fields one to one; a slot whose column was NULL reads as 0,
		/// the same as a stored 0.
		/// </summary>
		public virtual int T0030
		{
			set{ _t0030=value;}
			get{return _t0030;}
		}

		public virtual int T0100
		{
			set{ _t0100=value;}
			get{return _t0100;}
		}

		public virtual int T0130
		{
			set{ _t0130=value;}
			get{return _t0130;}
		}

		public virtual int T0200
		{
			set{ _t0200=value;}
			get{return _t0200;}
		}

		public virtual int T0230
		{
			set{ _t0230=value;}
			get{return _t0230;}
		}

		public virtual int T0300
		{
			set{ _t0300=value;}
			get{return _t0300;}
		}

		public virtual int T0330
		{
			set{ _t0330=value;}
			get{return _t0330;}
		}

		public virtual int T0400
		{
			set{ _t0400=value;}
			get{return _t0400;}
		}

		public virtual int T0430
		{
			set{ _t0430=value;}
			get{return _t0430;}
		}

		public virtual int T0500
		{
			set{ _t0500=value;}
			get{return _t0500;}
		}

		public virtual int T0530
		{
			set{ _t0530=value;}
			get{return _t0530;}
		}

		public virtual int T0600
		{
			set{ _t0600=value;}
			get{return _t0600;}
		}

		public virtual int T0630
		{
			set{ _t0630=value;}
			get{return _t0630;}
		}

		public virtual int T0700
		{
			set{ _t0700=value;}
			get{return _t0700;}
		}

		public virtual int T0730
		{
			set{ _t0730=value;}
			get{return _t0730;}
		}

		public virtual int T0800
		{
			set{ _t0800=value;}
			get{return _t0800;}
		}

		public virtual int T0830
		{
			set{ _t0830=value;}
			get{return _t0830;}
		}

		public virtual int T0900
		{
			set{ _t0900=value;}
			get{return _t0900;}
		}

		public virtual int T0930
		{
			set{ _t0930=value;}
			get{return _t0930;}
		}

		public virtual int T1000
		{
			set{ _t1000=value;}
			get{return _t1000;}
		}

		public virtual int T1030
		{
			set{ _t1030=value;}
			get{return _t1030;}
		}

		public virtual int T1100
		{
			set{ _t1100=value;}
			get{return _t1100;}
		}

		public virtual int T1130
		{
			set{ _t1130=value;}
			get{return _t1130;}
		}

		public virtual int T1200
		{
			set{ _t1200=value;}
			get{return _t1200;}
		}

		public virtual int T1230
		{
			set{ _t1230=value;}
			get{return _t1230;}
		}

		public virtual int T1300
		{
			set{ _t1300=value;}
			get{return _t1300;}
		}

		public virtual int T1330
		{
			set{ _t1330=value;}
			get{return _t1330;}
		}

		public virtual int T1400
		{
			set{ _t1400=value;}
			get{return _t1400;}
		}

		public virtual int T1430
		{
			set{ _t1430=value;}
			get{return _t1430;}
		}

		public virtual int T1500
		{
			set{ _t1500=value;}
			get{return _t1500;}
		}

		public virtual int T1530
		{
			set{ _t1530=value;}
			get{return _t1530;}
		}

		public virtual int T1600
		{
			set{ _t1600=value;}
			get{return _t1600;}
		}

		public virtual int T1630
		{
			set{ _t1630=value;}
			get{return _t1630;}
		}

		public virtual int T1700
		{
			set{ _t1700=value;}
			get{return _t1700;}
		}

		public virtual int T1730
		{
			set{ _t1730=value;}
			get{return _t1730;}
		}

		public virtual int T1800
		{
			set{ _t1800=value;}
			get{return _t1800;}
		}

		public virtual int T1830
		{
			set{ _t1830=value;}
			get{return _t1830;}
		}

		public virtual int T1900
		{
			set{ _t1900=value;}
			get{return _t1900;}
		}

		public virtual int T1930
		{
			set{ _t1930=value;}
			get{return _t1930;}
		}

		public virtual int T2000
		{
			set{ _t2000=value;}
			get{return _t2000;}
		}

		public virtual int T2030
		{
			set{ _t2030=value;}
			get{return _t2030;}
		}

		public virtual int T2100
		{
			set{ _t2100=value;}
			get{return _t2100;}
		}

		public virtual int T2130
		{
			set{ _t2130=value;}
			get{return _t2130;}
		}

		public virtual int T2200
		{
			set{ _t2200=value;}
			get{return _t2200;}
		}

		public virtual int T2230
		{
			set{ _t2230=value;}
			get{return _t2230;}
		}

		public virtual int T2300
		{
			set{ _t2300=value;}
			get{return _t2300;}
		}

		public virtual int T2330
		{
			set{ _t2330=value;}
			get{return _t2330;}
		}

		public virtual int T2400
		{
			set{ _t2400=value;}
			get{return _t2400;}
		}
		#endregion Model

	}
}
