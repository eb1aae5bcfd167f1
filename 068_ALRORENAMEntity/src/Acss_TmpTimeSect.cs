/*
 * Builds and holds one record: two ints, a start and end date, 49 start/end pairs of DateTime
 * values named TimeNo11 to TimeNo77, and two int/DateTime pairs for creation and last change.
 * Instances come from a Hashtable keyed by column name, from the current row of an IDataReader, or
 * from every row of a DataTable through GetList. The reader and table paths copy their columns
 * into a new Hashtable, so all three paths end in ConvertEntity. ConvertEntity reads each key on
 * its own and ignores any failure, so one bad or absent column never stops the rest. Properties
 * are plain virtual get/set pairs over the fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
	/// <summary>
	/// Acss_TmpTimeSect。
	/// </summary>
	[Serializable]  
	public class Acss_TmpTimeSect
	{
		#region Model
		/// <summary>
		/// Every field starts at its type default, 0 for the ints and DateTime.MinValue for the
		/// dates. It only changes through ConvertEntity or a property setter, so a default value
		/// can mean either "never set" or "conversion failed".
		/// </summary>
		private int _autoid;
		private int _controlid;
		/// <summary>
		/// Nothing in this class checks _stdate against _enddate, or the TimeNo values against this
		/// range. Callers that need an order must enforce it themselves.
		/// </summary>
		private DateTime _stdate;
		private DateTime _enddate;
		/// <summary>
		/// The 98 fields from here to _timeno77end form 49 start/end pairs. The first digit runs 1
		/// to 7 and the second digit runs 1 to 7 within each first digit. Each ...St field pairs
		/// with the ...End field of the same two digits, and no code here requires start to be
		/// before end.
		/// </summary>
		private DateTime _timeno11st;
		private DateTime _timeno11end;
		private DateTime _timeno12st;
		private DateTime _timeno12end;
		private DateTime _timeno13st;
		private DateTime _timeno13end;
		private DateTime _timeno14st;
		private DateTime _timeno14end;
		private DateTime _timeno15st;
		private DateTime _timeno15end;
		private DateTime _timeno16st;
		private DateTime _timeno16end;
		private DateTime _timeno17st;
		private DateTime _timeno17end;
		/// <summary>
		/// The second group, TimeNo21 to TimeNo27, repeats the layout of the first group. The third
		/// through seventh groups below repeat it as well.
		/// </summary>
		private DateTime _timeno21st;
		private DateTime _timeno21end;
		private DateTime _timeno22st;
		private DateTime _timeno22end;
		private DateTime _timeno23st;
		private DateTime _timeno23end;
		private DateTime _timeno24st;
		private DateTime _timeno24end;
		private DateTime _timeno25st;
		private DateTime _timeno25end;
		private DateTime _timeno26st;
		private DateTime _timeno26end;
		private DateTime _timeno27st;
		private DateTime _timeno27end;
		private DateTime _timeno31st;
		private DateTime _timeno31end;
		private DateTime _timeno32st;
		private DateTime _timeno32end;
		private DateTime _timeno33st;
		private DateTime _timeno33end;
		private DateTime _timeno34st;
		private DateTime _timeno34end;
		private DateTime _timeno35st;
		private DateTime _timeno35end;
		private DateTime _timeno36st;
		private DateTime _timeno36end;
		private DateTime _timeno37st;
		private DateTime _timeno37end;
		private DateTime _timeno41st;
		private DateTime _timeno41end;
		private DateTime _timeno42st;
		private DateTime _timeno42end;
		private DateTime _timeno43st;
		private DateTime _timeno43end;
		private DateTime _timeno44st;
		private DateTime _timeno44end;
		private DateTime _timeno45st;
		private DateTime _timeno45end;
		private DateTime _timeno46st;
		private DateTime _timeno46end;
		private DateTime _timeno47st;
		private DateTime _timeno47end;
		private DateTime _timeno51st;
		private DateTime _timeno51end;
		private DateTime _timeno52st;
		private DateTime _timeno52end;
		private DateTime _timeno53st;
		private DateTime _timeno53end;
		private DateTime _timeno54st;
		private DateTime _timeno54end;
		private DateTime _timeno55st;
		private DateTime _timeno55end;
		private DateTime _timeno56st;
		private DateTime _timeno56end;
		private DateTime _timeno57st;
		private DateTime _timeno57end;
		private DateTime _timeno61st;
		private DateTime _timeno61end;
		private DateTime _timeno62st;
		private DateTime _timeno62end;
		private DateTime _timeno63st;
		private DateTime _timeno63end;
		private DateTime _timeno64st;
		private DateTime _timeno64end;
		private DateTime _timeno65st;
		private DateTime _timeno65end;
		private DateTime _timeno66st;
		private DateTime _timeno66end;
		private DateTime _timeno67st;
		private DateTime _timeno67end;
		private DateTime _timeno71st;
		private DateTime _timeno71end;
		private DateTime _timeno72st;
		private DateTime _timeno72end;
		private DateTime _timeno73st;
		private DateTime _timeno73end;
		private DateTime _timeno74st;
		private DateTime _timeno74end;
		private DateTime _timeno75st;
		private DateTime _timeno75end;
		private DateTime _timeno76st;
		private DateTime _timeno76end;
		private DateTime _timeno77st;
		private DateTime _timeno77end;
		/// <summary>
		/// These four fields are filled from COperID, CDateTime, LMOperID and LMDateTime. The class
		/// never stamps them itself; whatever the source row or caller supplies is kept.
		/// </summary>
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		/// <summary>
		/// Leaves every field at its default. Use it when filling the record property by property
		/// instead of from a row.
		/// </summary>
		public Acss_TmpTimeSect()
		{}
		/// <summary>
		///
		/// 构造函数
		/// </summary>
		/// <param name="dr">Hashtable</param>
		public Acss_TmpTimeSect(System.Collections.Hashtable dr)
		{
			// Values are read once; the Hashtable reference is not kept, so later changes to it do
			// not affect this instance. A null Hashtable does not throw here, because each lookup
			// in ConvertEntity sits inside its own try. The result is an instance with all
			// defaults.
			ConvertEntity(dr);
		}
		/// <summary>
		///
		/// 构造函数
		/// </summary>
		/// <param name="dr">IDataReader</param>
		public Acss_TmpTimeSect(IDataReader dr)
		{
			// Copies only the reader's current row, so the caller must already have called Read()
			// and got true. A reader with no current row throws from dr[i] here, outside any try.
			System.Collections.Hashtable ht = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws ArgumentException on a repeated key, so a result set with
				// two columns of the same name makes this constructor fail. Keys are compared
				// case-sensitively: a column returned as "autoid" will not match the "AutoID"
				// lookup, and that field keeps its default. Database nulls arrive as DBNull.Value.
				ht.Add(dr.GetName(i), dr[i]);
			}
			// Every column of the row is in the table at this point, including ones this class
			// does not use. ConvertEntity simply ignores the extra keys.
			ConvertEntity(ht);
		}
		/// <summary>
		/// 得到 实体列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns>IList</returns>
		public static IList<Acss_TmpTimeSect> GetList(DataTable dt)
		{
			// One entity is produced per row, in row order. A table with zero rows returns an
			// empty, non-null list.
			IList<Acss_TmpTimeSect> ls = new List<Acss_TmpTimeSect>();
			for (int j = 0; j < dt.Rows.Count; j++)
			{
				// A fresh Hashtable is made for each row, so a column value from one row can never
				// carry over into the next row's entity.
				System.Collections.Hashtable ht = new System.Collections.Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					// The value is fetched by column name rather than index. Every column of the
					// table is copied, and names must match the keys in ConvertEntity exactly,
					// including case, to be picked up.
					ht.Add(dc.ColumnName, dt.Rows[j][dc.ColumnName]);
				}
				// The Hashtable constructor swallows conversion failures, so a malformed row still
				// yields an entity with some fields at default. It does not throw.
				ls.Add(new Acss_TmpTimeSect(ht));
			}
			return ls;
		}

		/// <summary>
		/// 转换 实体
		/// </summary>
		public void ConvertEntity(System.Collections.Hashtable dr)
		{
			// Each field is set in its own try with an empty catch. Any exception leaves that one
			// field unchanged and moves on to the next. Causes include a null Hashtable, an absent
			// key (the indexer returns null and ToString throws), or text that does not parse. On
			// a fresh instance "unchanged" means the default. If this public method is called
			// again on a filled instance, a failed field keeps its earlier value, so the result
			// mixes old and new data.
			try
			{
				// Conversion goes through the value's text. A boxed int 42 becomes "42" and then
				// 42. DBNull becomes "" and throws FormatException, so the field stays 0. A
				// decimal 42.5 becomes "42.5", which Convert.ToInt32 rejects, so the field also
				// stays 0 rather than rounding.
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch{}
			try
			{
				this._controlid = Convert.ToInt32(dr["ControlID"].ToString());
			}
			catch{}
			try
			{
				// A DateTime value is turned into text with the current culture's default format
				// and parsed back with the same culture. That default format has no fractional
				// seconds, so a value carrying 250 milliseconds comes back with 0 milliseconds. A
				// string column is parsed under the current culture, so its text must follow that
				// culture's date order.
				this._stdate = Convert.ToDateTime(dr["StDate"].ToString());
			}
			catch{}
			try
			{
				this._enddate = Convert.ToDateTime(dr["EndDate"].ToString());
			}
			catch{}
			try
			{
				// From here to TimeNo77End, each step repeats the pattern above with the key named
				// exactly like the property. A misspelled or differently cased column name
				// silently leaves that value at DateTime.MinValue on a new instance.
				this._timeno11st = Convert.ToDateTime(dr["TimeNo11St"].ToString());
			}
			catch{}
			try
			{
				this._timeno11end = Convert.ToDateTime(dr["TimeNo11End"].ToString());
			}
			catch{}
			try
			{
				this._timeno12st = Convert.ToDateTime(dr["TimeNo12St"].ToString());
			}
			catch{}
			try
			{
				this._timeno12end = Convert.ToDateTime(dr["TimeNo12End"].ToString());
			}
			catch{}
			try
			{
				this._timeno13st = Convert.ToDateTime(dr["TimeNo13St"].ToString());
			}
			catch{}
			try
			{
				this._timeno13end = Convert.ToDateTime(dr["TimeNo13End"].ToString());
			}
			catch{}
			try
			{
				this._timeno14st = Convert.ToDateTime(dr["TimeNo14St"].ToString());
			}
			catch{}
			try
			{
				this._timeno14end = Convert.ToDateTime(dr["TimeNo14End"].ToString());
			}
			catch{}
			try
			{
				this._timeno15st = Convert.ToDateTime(dr["TimeNo15St"].ToString());
			}
			catch{}
			try
			{
				this._timeno15end = Convert.ToDateTime(dr["TimeNo15End"].ToString());
			}
			catch{}
			try
			{
				this._timeno16st = Convert.ToDateTime(dr["TimeNo16St"].ToString());
			}
			catch{}
			try
			{
				this._timeno16end = Convert.ToDateTime(dr["TimeNo16End"].ToString());
			}
			catch{}
			try
			{
				this._timeno17st = Convert.ToDateTime(dr["TimeNo17St"].ToString());
			}
			catch{}
			try
			{
				this._timeno17end = Convert.ToDateTime(dr["TimeNo17End"].ToString());
			}
			catch{}
			try
			{
				// Second group of keys, TimeNo21St to TimeNo27End. The order of these steps does
				// not matter, since no step reads another field.
				this._timeno21st = Convert.ToDateTime(dr["TimeNo21St"].ToString());
			}
			catch{}
			try
			{
				this._timeno21end = Convert.ToDateTime(dr["TimeNo21End"].ToString());
			}
			catch{}
			try
			{
				this._timeno22st = Convert.ToDateTime(dr["TimeNo22St"].ToString());
			}
			catch{}
			try
			{
				this._timeno22end = Convert.ToDateTime(dr["TimeNo22End"].ToString());
			}
			catch{}
			try
			{
				this._timeno23st = Convert.ToDateTime(dr["TimeNo23St"].ToString());
			}
			catch{}
			try
			{
				this._timeno23end = Convert.ToDateTime(dr["TimeNo23End"].ToString());
			}
			catch{}
			try
			{
				this._timeno24st = Convert.ToDateTime(dr["TimeNo24St"].ToString());
			}
			catch{}
			try
			{
				this._timeno24end = Convert.ToDateTime(dr["TimeNo24End"].ToString());
			}
			catch{}
			try
			{
				this._timeno25st = Convert.ToDateTime(dr["TimeNo25St"].ToString());
			}
			catch{}
			try
			{
				this._timeno25end = Convert.ToDateTime(dr["TimeNo25End"].ToString());
			}
			catch{}
			try
			{
				this._timeno26st = Convert.ToDateTime(dr["TimeNo26St"].ToString());
			}
			catch{}
			try
			{
				this._timeno26end = Convert.ToDateTime(dr["TimeNo26End"].ToString());
			}
			catch{}
			try
			{
				this._timeno27st = Convert.ToDateTime(dr["TimeNo27St"].ToString());
			}
			catch{}
			try
			{
				this._timeno27end = Convert.ToDateTime(dr["TimeNo27End"].ToString());
			}
			catch{}
			try
			{
				this._timeno31st = Convert.ToDateTime(dr["TimeNo31St"].ToString());
			}
			catch{}
			try
			{
				this._timeno31end = Convert.ToDateTime(dr["TimeNo31End"].ToString());
			}
			catch{}
			try
			{
				this._timeno32st = Convert.ToDateTime(dr["TimeNo32St"].ToString());
			}
			catch{}
			try
			{
				this._timeno32end = Convert.ToDateTime(dr["TimeNo32End"].ToString());
			}
			catch{}
			try
			{
				this._timeno33st = Convert.ToDateTime(dr["TimeNo33St"].ToString());
			}
			catch{}
			try
			{
				this._timeno33end = Convert.ToDateTime(dr["TimeNo33End"].ToString());
			}
			catch{}
			try
			{
				this._timeno34st = Convert.ToDateTime(dr["TimeNo34St"].ToString());
			}
			catch{}
			try
			{
				this._timeno34end = Convert.ToDateTime(dr["TimeNo34End"].ToString());
			}
			catch{}
			try
			{
				this._timeno35st = Convert.ToDateTime(dr["TimeNo35St"].ToString());
			}
			catch{}
			try
			{
				this._timeno35end = Convert.ToDateTime(dr["TimeNo35End"].ToString());
			}
			catch{}
			try
			{
				this._timeno36st = Convert.ToDateTime(dr["TimeNo36St"].ToString());
			}
			catch{}
			try
			{
				this._timeno36end = Convert.ToDateTime(dr["TimeNo36End"].ToString());
			}
			catch{}
			try
			{
				this._timeno37st = Convert.ToDateTime(dr["TimeNo37St"].ToString());
			}
			catch{}
			try
			{
				this._timeno37end = Convert.ToDateTime(dr["TimeNo37End"].ToString());
			}
			catch{}
			try
			{
				this._timeno41st = Convert.ToDateTime(dr["TimeNo41St"].ToString());
			}
			catch{}
			try
			{
				this._timeno41end = Convert.ToDateTime(dr["TimeNo41End"].ToString());
			}
			catch{}
			try
			{
				this._timeno42st = Convert.ToDateTime(dr["TimeNo42St"].ToString());
			}
			catch{}
			try
			{
				this._timeno42end = Convert.ToDateTime(dr["TimeNo42End"].ToString());
			}
			catch{}
			try
			{
				this._timeno43st = Convert.ToDateTime(dr["TimeNo43St"].ToString());
			}
			catch{}
			try
			{
				this._timeno43end = Convert.ToDateTime(dr["TimeNo43End"].ToString());
			}
			catch{}
			try
			{
				this._timeno44st = Convert.ToDateTime(dr["TimeNo44St"].ToString());
			}
			catch{}
			try
			{
				this._timeno44end = Convert.ToDateTime(dr["TimeNo44End"].ToString());
			}
			catch{}
			try
			{
				this._timeno45st = Convert.ToDateTime(dr["TimeNo45St"].ToString());
			}
			catch{}
			try
			{
				this._timeno45end = Convert.ToDateTime(dr["TimeNo45End"].ToString());
			}
			catch{}
			try
			{
				this._timeno46st = Convert.ToDateTime(dr["TimeNo46St"].ToString());
			}
			catch{}
			try
			{
				this._timeno46end = Convert.ToDateTime(dr["TimeNo46End"].ToString());
			}
			catch{}
			try
			{
				this._timeno47st = Convert.ToDateTime(dr["TimeNo47St"].ToString());
			}
			catch{}
			try
			{
				this._timeno47end = Convert.ToDateTime(dr["TimeNo47End"].ToString());
			}
			catch{}
			try
			{
				this._timeno51st = Convert.ToDateTime(dr["TimeNo51St"].ToString());
			}
			catch{}
			try
			{
				this._timeno51end = Convert.ToDateTime(dr["TimeNo51End"].ToString());
			}
			catch{}
			try
			{
				this._timeno52st = Convert.ToDateTime(dr["TimeNo52St"].ToString());
			}
			catch{}
			try
			{
				this._timeno52end = Convert.ToDateTime(dr["TimeNo52End"].ToString());
			}
			catch{}
			try
			{
				this._timeno53st = Convert.ToDateTime(dr["TimeNo53St"].ToString());
			}
			catch{}
			try
			{
				this._timeno53end = Convert.ToDateTime(dr["TimeNo53End"].ToString());
			}
			catch{}
			try
			{
				this._timeno54st = Convert.ToDateTime(dr["TimeNo54St"].ToString());
			}
			catch{}
			try
			{
				this._timeno54end = Convert.ToDateTime(dr["TimeNo54End"].ToString());
			}
			catch{}
			try
			{
				this._timeno55st = Convert.ToDateTime(dr["TimeNo55St"].ToString());
			}
			catch{}
			try
			{
				this._timeno55end = Convert.ToDateTime(dr["TimeNo55End"].ToString());
			}
			catch{}
			try
			{
				this._timeno56st = Convert.ToDateTime(dr["TimeNo56St"].ToString());
			}
			catch{}
			try
			{
				this._timeno56end = Convert.ToDateTime(dr["TimeNo56End"].ToString());
			}
			catch{}
			try
			{
				this._timeno57st = Convert.ToDateTime(dr["TimeNo57St"].ToString());
			}
			catch{}
			try
			{
				this._timeno57end = Convert.ToDateTime(dr["TimeNo57End"].ToString());
			}
			catch{}
			try
			{
				this._timeno61st = Convert.ToDateTime(dr["TimeNo61St"].ToString());
			}
			catch{}
			try
			{
				this._timeno61end = Convert.ToDateTime(dr["TimeNo61End"].ToString());
			}
			catch{}
			try
			{
				this._timeno62st = Convert.ToDateTime(dr["TimeNo62St"].ToString());
			}
			catch{}
			try
			{
				this._timeno62end = Convert.ToDateTime(dr["TimeNo62End"].ToString());
			}
			catch{}
			try
			{
				this._timeno63st = Convert.ToDateTime(dr["TimeNo63St"].ToString());
			}
			catch{}
			try
			{
				this._timeno63end = Convert.ToDateTime(dr["TimeNo63End"].ToString());
			}
			catch{}
			try
			{
				this._timeno64st = Convert.ToDateTime(dr["TimeNo64St"].ToString());
			}
			catch{}
			try
			{
				this._timeno64end = Convert.ToDateTime(dr["TimeNo64End"].ToString());
			}
			catch{}
			try
			{
				this._timeno65st = Convert.ToDateTime(dr["TimeNo65St"].ToString());
			}
			catch{}
			try
			{
				this._timeno65end = Convert.ToDateTime(dr["TimeNo65End"].ToString());
			}
			catch{}
			try
			{
				this._timeno66st = Convert.ToDateTime(dr["TimeNo66St"].ToString());
			}
			catch{}
			try
			{
				this._timeno66end = Convert.ToDateTime(dr["TimeNo66End"].ToString());
			}
			catch{}
			try
			{
				this._timeno67st = Convert.ToDateTime(dr["TimeNo67St"].ToString());
			}
			catch{}
			try
			{
				this._timeno67end = Convert.ToDateTime(dr["TimeNo67End"].ToString());
			}
			catch{}
			try
			{
				this._timeno71st = Convert.ToDateTime(dr["TimeNo71St"].ToString());
			}
			catch{}
			try
			{
				this._timeno71end = Convert.ToDateTime(dr["TimeNo71End"].ToString());
			}
			catch{}
			try
			{
				this._timeno72st = Convert.ToDateTime(dr["TimeNo72St"].ToString());
			}
			catch{}
			try
			{
				this._timeno72end = Convert.ToDateTime(dr["TimeNo72End"].ToString());
			}
			catch{}
			try
			{
				this._timeno73st = Convert.ToDateTime(dr["TimeNo73St"].ToString());
			}
			catch{}
			try
			{
				this._timeno73end = Convert.ToDateTime(dr["TimeNo73End"].ToString());
			}
			catch{}
			try
			{
				this._timeno74st = Convert.ToDateTime(dr["TimeNo74St"].ToString());
			}
			catch{}
			try
			{
				this._timeno74end = Convert.ToDateTime(dr["TimeNo74End"].ToString());
			}
			catch{}
			try
			{
				this._timeno75st = Convert.ToDateTime(dr["TimeNo75St"].ToString());
			}
			catch{}
			try
			{
				this._timeno75end = Convert.ToDateTime(dr["TimeNo75End"].ToString());
			}
			catch{}
			try
			{
				this._timeno76st = Convert.ToDateTime(dr["TimeNo76St"].ToString());
			}
			catch{}
			try
			{
				this._timeno76end = Convert.ToDateTime(dr["TimeNo76End"].ToString());
			}
			catch{}
			try
			{
				this._timeno77st = Convert.ToDateTime(dr["TimeNo77St"].ToString());
			}
			catch{}
			try
			{
				this._timeno77end = Convert.ToDateTime(dr["TimeNo77End"].ToString());
			}
			catch{}
			try
			{
				// COperID and LMOperID use the same integer path as AutoID. A null or non-integer
				// value leaves 0 on a new instance.
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch{}
			try
			{
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}
			catch{}
			try
			{
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}
			catch{}
			try
			{
				// This is the last step. The method returns nothing and records no error, so a
				// caller cannot tell which fields were actually read from the row.
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}
			catch{}
		}
		/// <summary>
		/// AutoID and the other properties store and return their field with no checks. A value set
		/// here is overwritten if ConvertEntity is called later and that key converts successfully.
		/// </summary>
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		public virtual int ControlID
		{
			set{ _controlid=value;}
			get{return _controlid;}
		}
		/// <summary>
		/// Setting StDate does not touch EndDate or any TimeNo value. Keeping them consistent is up
		/// to the caller.
		/// </summary>
		public virtual DateTime StDate
		{
			set{ _stdate=value;}
			get{return _stdate;}
		}
		public virtual DateTime EndDate
		{
			set{ _enddate=value;}
			get{return _enddate;}
		}
		/// <summary>
		/// The 98 TimeNo properties from here share one shape, a plain get and set over the
		/// matching field. Each St property pairs with the End property of the same two digits.
		/// </summary>
		public virtual DateTime TimeNo11St
		{
			set{ _timeno11st=value;}
			get{return _timeno11st;}
		}
		public virtual DateTime TimeNo11End
		{
			set{ _timeno11end=value;}
			get{return _timeno11end;}
		}
		public virtual DateTime TimeNo12St
		{
			set{ _timeno12st=value;}
			get{return _timeno12st;}
		}
		public virtual DateTime TimeNo12End
		{
			set{ _timeno12end=value;}
			get{return _timeno12end;}
		}
		public virtual DateTime TimeNo13St
		{
			set{ _timeno13st=value;}
			get{return _timeno13st;}
		}
		public virtual DateTime TimeNo13End
		{
			set{ _timeno13end=value;}
			get{return _timeno13end;}
		}
		public virtual DateTime TimeNo14St
		{
			set{ _timeno14st=value;}
			get{return _timeno14st;}
		}
		public virtual DateTime TimeNo14End
		{
			set{ _timeno14end=value;}
			get{return _timeno14end;}
		}
		public virtual DateTime TimeNo15St
		{
			set{ _timeno15st=value;}
			get{return _timeno15st;}
		}
		public virtual DateTime TimeNo15End
		{
			set{ _timeno15end=value;}
			get{return _timeno15end;}
		}
		public virtual DateTime TimeNo16St
		{
			set{ _timeno16st=value;}
			get{return _timeno16st;}
		}
		public virtual DateTime TimeNo16End
		{
			set{ _timeno16end=value;}
			get{return _timeno16end;}
		}
		public virtual DateTime TimeNo17St
		{
			set{ _timeno17st=value;}
			get{return _timeno17st;}
		}
		public virtual DateTime TimeNo17End
		{
			set{ _timeno17end=value;}
			get{return _timeno17end;}
		}
		public virtual DateTime TimeNo21St
		{
			set{ _timeno21st=value;}
			get{return _timeno21st;}
		}
		public virtual DateTime TimeNo21End
		{
			set{ _timeno21end=value;}
			get{return _timeno21end;}
		}
		public virtual DateTime TimeNo22St
		{
			set{ _timeno22st=value;}
			get{return _timeno22st;}
		}
		public virtual DateTime TimeNo22End
		{
			set{ _timeno22end=value;}
			get{return _timeno22end;}
		}
		public virtual DateTime TimeNo23St
		{
			set{ _timeno23st=value;}
			get{return _timeno23st;}
		}
		public virtual DateTime TimeNo23End
		{
			set{ _timeno23end=value;}
			get{return _timeno23end;}
		}
		public virtual DateTime TimeNo24St
		{
			set{ _timeno24st=value;}
			get{return _timeno24st;}
		}
		public virtual DateTime TimeNo24End
		{
			set{ _timeno24end=value;}
			get{return _timeno24end;}
		}
		public virtual DateTime TimeNo25St
		{
			set{ _timeno25st=value;}
			get{return _timeno25st;}
		}
		public virtual DateTime TimeNo25End
		{
			set{ _timeno25end=value;}
			get{return _timeno25end;}
		}
		public virtual DateTime TimeNo26St
		{
			set{ _timeno26st=value;}
			get{return _timeno26st;}
		}
		public virtual DateTime TimeNo26End
		{
			set{ _timeno26end=value;}
			get{return _timeno26end;}
		}
		public virtual DateTime TimeNo27St
		{
			set{ _timeno27st=value;}
			get{return _timeno27st;}
		}
		public virtual DateTime TimeNo27End
		{
			set{ _timeno27end=value;}
			get{return _timeno27end;}
		}
		public virtual DateTime TimeNo31St
		{
			set{ _timeno31st=value;}
			get{return _timeno31st;}
		}
		public virtual DateTime TimeNo31End
		{
			set{ _timeno31end=value;}
			get{return _timeno31end;}
		}
		public virtual DateTime TimeNo32St
		{
			set{ _timeno32st=value;}
			get{return _timeno32st;}
		}
		public virtual DateTime TimeNo32End
		{
			set{ _timeno32end=value;}
			get{return _timeno32end;}
		}
		public virtual DateTime TimeNo33St
		{
			set{ _timeno33st=value;}
			get{return _timeno33st;}
		}
		public virtual DateTime TimeNo33End
		{
			set{ _timeno33end=value;}
			get{return _timeno33end;}
		}
		public virtual DateTime TimeNo34St
		{
			set{ _timeno34st=value;}
			get{return _timeno34st;}
		}
		public virtual DateTime TimeNo34End
		{
			set{ _timeno34end=value;}
			get{return _timeno34end;}
		}
		public virtual DateTime TimeNo35St
		{
			set{ _timeno35st=value;}
			get{return _timeno35st;}
		}
		public virtual DateTime TimeNo35End
		{
			set{ _timeno35end=value;}
			get{return _timeno35end;}
		}
		public virtual DateTime TimeNo36St
		{
			set{ _timeno36st=value;}
			get{return _timeno36st;}
		}
		public virtual DateTime TimeNo36End
		{
			set{ _timeno36end=value;}
			get{return _timeno36end;}
		}
		public virtual DateTime TimeNo37St
		{
			set{ _timeno37st=value;}
			get{return _timeno37st;}
		}
		public virtual DateTime TimeNo37End
		{
			set{ _timeno37end=value;}
			get{return _timeno37end;}
		}
		public virtual DateTime TimeNo41St
		{
			set{ _timeno41st=value;}
			get{return _timeno41st;}
		}
		public virtual DateTime TimeNo41End
		{
			set{ _timeno41end=value;}
			get{return _timeno41end;}
		}
		public virtual DateTime TimeNo42St
		{
			set{ _timeno42st=value;}
			get{return _timeno42st;}
		}
		public virtual DateTime TimeNo42End
		{
			set{ _timeno42end=value;}
			get{return _timeno42end;}
		}
		public virtual DateTime TimeNo43St
		{
			set{ _timeno43st=value;}
			get{return _timeno43st;}
		}
		public virtual DateTime TimeNo43End
		{
			set{ _timeno43end=value;}
			get{return _timeno43end;}
		}
		public virtual DateTime TimeNo44St
		{
			set{ _timeno44st=value;}
			get{return _timeno44st;}
		}
		public virtual DateTime TimeNo44End
		{
			set{ _timeno44end=value;}
			get{return _timeno44end;}
		}
		public virtual DateTime TimeNo45St
		{
			set{ _timeno45st=value;}
			get{return _timeno45st;}
		}
		public virtual DateTime TimeNo45End
		{
			set{ _timeno45end=value;}
			get{return _timeno45end;}
		}
		public virtual DateTime TimeNo46St
		{
			set{ _timeno46st=value;}
			get{return _timeno46st;}
		}
		public virtual DateTime TimeNo46End
		{
			set{ _timeno46end=value;}
			get{return _timeno46end;}
		}
		public virtual DateTime TimeNo47St
		{
			set{ _timeno47st=value;}
			get{return _timeno47st;}
		}
		public virtual DateTime TimeNo47End
		{
			set{ _timeno47end=value;}
			get{return _timeno47end;}
		}
		public virtual DateTime TimeNo51St
		{
			set{ _timeno51st=value;}
			get{return _timeno51st;}
		}
		public virtual DateTime TimeNo51End
		{
			set{ _timeno51end=value;}
			get{return _timeno51end;}
		}
		public virtual DateTime TimeNo52St
		{
			set{ _timeno52st=value;}
			get{return _timeno52st;}
		}
		public virtual DateTime TimeNo52End
		{
			set{ _timeno52end=value;}
			get{return _timeno52end;}
		}
		public virtual DateTime TimeNo53St
		{
			set{ _timeno53st=value;}
			get{return _timeno53st;}
		}
		public virtual DateTime TimeNo53End
		{
			set{ _timeno53end=value;}
			get{return _timeno53end;}
		}
		public virtual DateTime TimeNo54St
		{
			set{ _timeno54st=value;}
			get{return _timeno54st;}
		}
		public virtual DateTime TimeNo54End
		{
			set{ _timeno54end=value;}
			get{return _timeno54end;}
		}
		public virtual DateTime TimeNo55St
		{
			set{ _timeno55st=value;}
			get{return _timeno55st;}
		}
		public virtual DateTime TimeNo55End
		{
			set{ _timeno55end=value;}
			get{return _timeno55end;}
		}
		public virtual DateTime TimeNo56St
		{
			set{ _timeno56st=value;}
			get{return _timeno56st;}
		}
		public virtual DateTime TimeNo56End
		{
			set{ _timeno56end=value;}
			get{return _timeno56end;}
		}
		public virtual DateTime TimeNo57St
		{
			set{ _timeno57st=value;}
			get{return _timeno57st;}
		}
		public virtual DateTime TimeNo57End
		{
			set{ _timeno57end=value;}
			get{return _timeno57end;}
		}
		public virtual DateTime TimeNo61St
		{
			set{ _timeno61st=value;}
			get{return _timeno61st;}
		}
		public virtual DateTime TimeNo61End
		{
			set{ _timeno61end=value;}
			get{return _timeno61end;}
		}
		public virtual DateTime TimeNo62St
		{
			set{ _timeno62st=value;}
			get{return _timeno62st;}
		}
		public virtual DateTime TimeNo62End
		{
			set{ _timeno62end=value;}
			get{return _timeno62end;}
		}
		public virtual DateTime TimeNo63St
		{
			set{ _timeno63st=value;}
			get{return _timeno63st;}
		}
		public virtual DateTime TimeNo63End
		{
			set{ _timeno63end=value;}
			get{return _timeno63end;}
		}
		public virtual DateTime TimeNo64St
		{
			set{ _timeno64st=value;}
			get{return _timeno64st;}
		}
		public virtual DateTime TimeNo64End
		{
			set{ _timeno64end=value;}
			get{return _timeno64end;}
		}
		public virtual DateTime TimeNo65St
		{
			set{ _timeno65st=value;}
			get{return _timeno65st;}
		}
		public virtual DateTime TimeNo65End
		{
			set{ _timeno65end=value;}
			get{return _timeno65end;}
		}
		public virtual DateTime TimeNo66St
		{
			set{ _timeno66st=value;}
			get{return _timeno66st;}
		}
		public virtual DateTime TimeNo66End
		{
			set{ _timeno66end=value;}
			get{return _timeno66end;}
		}
		public virtual DateTime TimeNo67St
		{
			set{ _timeno67st=value;}
			get{return _timeno67st;}
		}
		public virtual DateTime TimeNo67End
		{
			set{ _timeno67end=value;}
			get{return _timeno67end;}
		}
		public virtual DateTime TimeNo71St
		{
			set{ _timeno71st=value;}
			get{return _timeno71st;}
		}
		public virtual DateTime TimeNo71End
		{
			set{ _timeno71end=value;}
			get{return _timeno71end;}
		}
		public virtual DateTime TimeNo72St
		{
			set{ _timeno72st=value;}
			get{return _timeno72st;}
		}
		public virtual DateTime TimeNo72End
		{
			set{ _timeno72end=value;}
			get{return _timeno72end;}
		}
		public virtual DateTime TimeNo73St
		{
			set{ _timeno73st=value;}
			get{return _timeno73st;}
		}
		public virtual DateTime TimeNo73End
		{
			set{ _timeno73end=value;}
			get{return _timeno73end;}
		}
		public virtual DateTime TimeNo74St
		{
			set{ _timeno74st=value;}
			get{return _timeno74st;}
		}
		public virtual DateTime TimeNo74End
		{
			set{ _timeno74end=value;}
			get{return _timeno74end;}
		}
		public virtual DateTime TimeNo75St
		{
			set{ _timeno75st=value;}
			get{return _timeno75st;}
		}
		public virtual DateTime TimeNo75End
		{
			set{ _timeno75end=value;}
			get{return _timeno75end;}
		}
		public virtual DateTime TimeNo76St
		{
			set{ _timeno76st=value;}
			get{return _timeno76st;}
		}
		public virtual DateTime TimeNo76End
		{
			set{ _timeno76end=value;}
			get{return _timeno76end;}
		}
		public virtual DateTime TimeNo77St
		{
			set{ _timeno77st=value;}
			get{return _timeno77st;}
		}
		public virtual DateTime TimeNo77End
		{
			set{ _timeno77end=value;}
			get{return _timeno77end;}
		}
		/// <summary>
		/// This value comes only from the row or the setter; nothing in the class fills it from the
		/// current user or time.
		/// </summary>
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		/// <summary>
		/// LMDateTime, like CDateTime, holds DateTime.MinValue when the source column was null or
		/// missing. Code that displays or compares it should treat MinValue as "not set".
		/// </summary>
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		#endregion Model
	}
}
