/*
 * Holds one row of 49 paired start and end DateTime values, plus two ids, a string field and four
 * creation and last-modified fields, and fills them from a Hashtable, a data reader row or each
 * row of a DataTable. The reader constructor and GetList both copy the row into a Hashtable keyed
 * by column name and hand it to ConvertEntity, so that method is the single place where column
 * names are matched to fields. ConvertEntity parses every value by first calling ToString and then
 * converting, and it swallows every failure per field. A column that is absent, null, DBNull or
 * unparsable therefore leaves that field at its current value instead of raising an error. The
 * public virtual properties are plain get/set wrappers over the fields, with no checks between
 * them.
 */
namespace ALROREN.AM.Entity
{	
    using System;
    using System.Xml.Serialization;
	using System.Collections;  
	using System.Collections.Generic;
	using System.Data;
	/// <summary>
	/// The attribute lets formatters that honour it, such as BinaryFormatter, serialize the private
	/// fields directly; the public parameterless constructor and read/write properties are what
	/// XmlSerializer needs.
	/// </summary>
	[Serializable]
	public class Acss_TimeSect
	{
		#region Private Members
		
		/// <summary>
		/// Filled from the "AutoID" key; stays 0 on a new instance when that key is missing or its
		/// value does not parse as an Int32.
		/// </summary>
		private int _autoid ;
		/// <summary>
		/// Filled from the "ControlID" key with the same parse-or-keep rule as _autoid.
		/// </summary>
		private int _controlid ;
		/// <summary>
		/// Unlike the other fields, this one is taken with ToString alone, so it can end up null
		/// (key absent) or empty (value is DBNull).
		/// </summary>
		private string _validno ;
		/// <summary>
		/// The 98 DateTime fields that follow come in St/End pairs named by two digits, each digit
		/// from 1 to 7. On a new instance they start at DateTime.MinValue. No code in this class
		/// compares a start with its end or checks that the pairs are in order.
		/// </summary>
		private DateTime _timeno11st ;
		private DateTime _timeno11end ;
		private DateTime _timeno12st ;
		private DateTime _timeno12end ;
		private DateTime _timeno13st ;
		private DateTime _timeno13end ;
		private DateTime _timeno14st ;
		private DateTime _timeno14end ;
		private DateTime _timeno15st ;
		private DateTime _timeno15end ;
		private DateTime _timeno16st ;
		private DateTime _timeno16end ;
		private DateTime _timeno17st ;
		private DateTime _timeno17end ;
		/// <summary>
		/// The second-digit run 1 to 7 repeats here for the group whose first digit is 2; the
		/// mapping from column name to field stays one to one.
		/// </summary>
		private DateTime _timeno21st ;
		private DateTime _timeno21end ;
		private DateTime _timeno22st ;
		private DateTime _timeno22end ;
		private DateTime _timeno23st ;
		private DateTime _timeno23end ;
		private DateTime _timeno24st ;
		private DateTime _timeno24end ;
		private DateTime _timeno25st ;
		private DateTime _timeno25end ;
		private DateTime _timeno26st ;
		private DateTime _timeno26end ;
		private DateTime _timeno27st ;
		private DateTime _timeno27end ;
		private DateTime _timeno31st ;
		private DateTime _timeno31end ;
		private DateTime _timeno32st ;
		private DateTime _timeno32end ;
		private DateTime _timeno33st ;
		private DateTime _timeno33end ;
		private DateTime _timeno34st ;
		private DateTime _timeno34end ;
		private DateTime _timeno35st ;
		private DateTime _timeno35end ;
		private DateTime _timeno36st ;
		private DateTime _timeno36end ;
		private DateTime _timeno37st ;
		private DateTime _timeno37end ;
		/// <summary>
		/// Group with first digit 4; filled from the "TimeNo4xSt"/"TimeNo4xEnd" keys in
		/// ConvertEntity.
		/// </summary>
		private DateTime _timeno41st ;
		private DateTime _timeno41end ;
		private DateTime _timeno42st ;
		private DateTime _timeno42end ;
		private DateTime _timeno43st ;
		private DateTime _timeno43end ;
		private DateTime _timeno44st ;
		private DateTime _timeno44end ;
		private DateTime _timeno45st ;
		private DateTime _timeno45end ;
		private DateTime _timeno46st ;
		private DateTime _timeno46end ;
		private DateTime _timeno47st ;
		private DateTime _timeno47end ;
		private DateTime _timeno51st ;
		private DateTime _timeno51end ;
		private DateTime _timeno52st ;
		private DateTime _timeno52end ;
		private DateTime _timeno53st ;
		private DateTime _timeno53end ;
		private DateTime _timeno54st ;
		private DateTime _timeno54end ;
		private DateTime _timeno55st ;
		private DateTime _timeno55end ;
		private DateTime _timeno56st ;
		private DateTime _timeno56end ;
		private DateTime _timeno57st ;
		private DateTime _timeno57end ;
		/// <summary>
		/// Group with first digit 6; same St/End pairing and the same parse-or-keep rule as the
		/// groups above.
		/// </summary>
		private DateTime _timeno61st ;
		private DateTime _timeno61end ;
		private DateTime _timeno62st ;
		private DateTime _timeno62end ;
		private DateTime _timeno63st ;
		private DateTime _timeno63end ;
		private DateTime _timeno64st ;
		private DateTime _timeno64end ;
		private DateTime _timeno65st ;
		private DateTime _timeno65end ;
		private DateTime _timeno66st ;
		private DateTime _timeno66end ;
		private DateTime _timeno67st ;
		private DateTime _timeno67end ;
		/// <summary>
		/// Last group, first digit 7; its final pair, 77, is the last one ConvertEntity reads
		/// before the four trailing fields.
		/// </summary>
		private DateTime _timeno71st ;
		private DateTime _timeno71end ;
		private DateTime _timeno72st ;
		private DateTime _timeno72end ;
		private DateTime _timeno73st ;
		private DateTime _timeno73end ;
		private DateTime _timeno74st ;
		private DateTime _timeno74end ;
		private DateTime _timeno75st ;
		private DateTime _timeno75end ;
		private DateTime _timeno76st ;
		private DateTime _timeno76end ;
		private DateTime _timeno77st ;
		private DateTime _timeno77end ;
		/// <summary>
		/// The four trailing fields hold an operator id and a timestamp for creation (C prefix) and
		/// for last modification (LM prefix). They are read from "COperID", "CDateTime", "LMOperID"
		/// and "LMDateTime" and parsed like the other int and DateTime fields.
		/// </summary>
		private int _coperid ;
		private DateTime _cdatetime ;
		private int _lmoperid ;
		private DateTime _lmdatetime ;
		
		#endregion
		
		#region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
		public Acss_TimeSect(){}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">Hashtable 实体</param>
		public Acss_TimeSect(Hashtable dr)
		{
			// A null Hashtable does not throw here: each key lookup inside ConvertEntity raises a
			// NullReferenceException that its own catch absorbs, so the object comes out with all
			// default values.
			this.ConvertEntity(dr);
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">IDataReader 实体</param>
		public Acss_TimeSect(IDataReader dr)
		{
			// The reader's current row is copied into a Hashtable so the same name-keyed
			// ConvertEntity path serves readers, Hashtables and DataTables alike.
			Hashtable ht = new Hashtable();
			// Only the row the reader is positioned on is read. This constructor never calls Read,
			// so the caller must have advanced the reader to a row first.
			for( int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws ArgumentException on a duplicate key, so a result set with
				// two columns of the same name fails here. That exception, and any exception from
				// the reader itself, is not caught. DBNull values are stored as they are and are
				// handled later by ConvertEntity.
				ht.Add(dr.GetName(i) , dr[i]);
			}
		// Runs only after every column is in the table, because ConvertEntity looks each key up by
		// name and a missing key would silently leave that field at its default.
		ConvertEntity(ht);
		}
		#endregion

        #region 方法

		/// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="dt">DataTable 数据表</param>
		public static IList<Acss_TimeSect> GetList(DataTable dt)
		{
            // An empty DataTable gives an empty list, never null. A null DataTable throws
            // NullReferenceException at the Rows access below.
            IList<Acss_TimeSect> list = new List<Acss_TimeSect>();
			// Rows are processed in table order, so the list order matches the row order of the
			// DataTable.
			for( int i = 0; i < dt.Rows.Count; i++)
			{
                // A new Hashtable per row is needed because Add would throw ArgumentException on
                // the second row if one table were reused for the same column names.
                Hashtable rowValues = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                   // Column names in a DataTable are unique, so Add does not hit a duplicate key
                   // here. Values come across as the raw objects, including DBNull.
                   rowValues.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }

                // Each entity is built through the Hashtable constructor, so conversion failures
                // in a row are swallowed field by field and never abort the list.
                list.Add(new Acss_TimeSect(rowValues));
			}
			// The list is returned as IList, so callers can add to or remove from it. Its entries
			// are independent objects with no link back to the DataTable.
			return list;
		}
		
		#endregion
		
		#region Public Properties


        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="dr">Hashtable 实体</param>
		public void ConvertEntity(Hashtable dr)
		{
			// Each field has its own try/catch, so one bad column cannot stop the rest from
			// loading. Keys are matched case-sensitively, because the Hashtable is created with
			// default comparison. Worked example: a boxed int 42 becomes "42" and then 42. DBNull
			// becomes "" and throws FormatException, so the field is kept. A missing key gives
			// null, whose ToString throws NullReferenceException, which is also caught. A long
			// 3000000000 throws OverflowException and the old value is kept.
			try {_autoid = Convert.ToInt32(dr["AutoID"].ToString());} catch{};
			// Int columns of a decimal type can fail here: a decimal 5.00 turns into the string
			// "5.00", which Int32 parsing rejects, so ControlID keeps its previous value.
			try {_controlid = Convert.ToInt32(dr["ControlID"].ToString());} catch{};
			// DBNull.ToString returns an empty string, so a null database value sets ValidNo to ""
			// rather than null. Only an absent key, whose lookup throws, leaves the earlier value.
			try {_validno = dr["ValidNo"].ToString();} catch{};
			// Dates go through a string and back using the current culture. A DateTime value
			// therefore round-trips only to the whole second: 08:30:15.250 turns into "08:30:15"
			// style text and comes back without the 250 ms. A time-only value, such as a TimeSpan
			// 08:30:00 or the string "08:30", parses to today's date at 08:30.
			try {_timeno11st = Convert.ToDateTime(dr["TimeNo11St"].ToString());} catch{};
			// Nothing checks that an End value is later than its St value; each of the two is
			// parsed and stored on its own.
			try {_timeno11end = Convert.ToDateTime(dr["TimeNo11End"].ToString());} catch{};
			try {_timeno12st = Convert.ToDateTime(dr["TimeNo12St"].ToString());} catch{};
			try {_timeno12end = Convert.ToDateTime(dr["TimeNo12End"].ToString());} catch{};
			try {_timeno13st = Convert.ToDateTime(dr["TimeNo13St"].ToString());} catch{};
			try {_timeno13end = Convert.ToDateTime(dr["TimeNo13End"].ToString());} catch{};
			try {_timeno14st = Convert.ToDateTime(dr["TimeNo14St"].ToString());} catch{};
			try {_timeno14end = Convert.ToDateTime(dr["TimeNo14End"].ToString());} catch{};
			try {_timeno15st = Convert.ToDateTime(dr["TimeNo15St"].ToString());} catch{};
			try {_timeno15end = Convert.ToDateTime(dr["TimeNo15End"].ToString());} catch{};
			try {_timeno16st = Convert.ToDateTime(dr["TimeNo16St"].ToString());} catch{};
			try {_timeno16end = Convert.ToDateTime(dr["TimeNo16End"].ToString());} catch{};
			try {_timeno17st = Convert.ToDateTime(dr["TimeNo17St"].ToString());} catch{};
			try {_timeno17end = Convert.ToDateTime(dr["TimeNo17End"].ToString());} catch{};
			// Same per-field parse-or-keep rule as above. Because ConvertEntity is public and
			// keeps old values on failure, calling it on an existing instance with a partial
			// Hashtable updates only the keys present and parsable.
			try {_timeno21st = Convert.ToDateTime(dr["TimeNo21St"].ToString());} catch{};
			try {_timeno21end = Convert.ToDateTime(dr["TimeNo21End"].ToString());} catch{};
			try {_timeno22st = Convert.ToDateTime(dr["TimeNo22St"].ToString());} catch{};
			try {_timeno22end = Convert.ToDateTime(dr["TimeNo22End"].ToString());} catch{};
			try {_timeno23st = Convert.ToDateTime(dr["TimeNo23St"].ToString());} catch{};
			try {_timeno23end = Convert.ToDateTime(dr["TimeNo23End"].ToString());} catch{};
			try {_timeno24st = Convert.ToDateTime(dr["TimeNo24St"].ToString());} catch{};
			try {_timeno24end = Convert.ToDateTime(dr["TimeNo24End"].ToString());} catch{};
			try {_timeno25st = Convert.ToDateTime(dr["TimeNo25St"].ToString());} catch{};
			try {_timeno25end = Convert.ToDateTime(dr["TimeNo25End"].ToString());} catch{};
			try {_timeno26st = Convert.ToDateTime(dr["TimeNo26St"].ToString());} catch{};
			try {_timeno26end = Convert.ToDateTime(dr["TimeNo26End"].ToString());} catch{};
			try {_timeno27st = Convert.ToDateTime(dr["TimeNo27St"].ToString());} catch{};
			try {_timeno27end = Convert.ToDateTime(dr["TimeNo27End"].ToString());} catch{};
			try {_timeno31st = Convert.ToDateTime(dr["TimeNo31St"].ToString());} catch{};
			try {_timeno31end = Convert.ToDateTime(dr["TimeNo31End"].ToString());} catch{};
			try {_timeno32st = Convert.ToDateTime(dr["TimeNo32St"].ToString());} catch{};
			try {_timeno32end = Convert.ToDateTime(dr["TimeNo32End"].ToString());} catch{};
			try {_timeno33st = Convert.ToDateTime(dr["TimeNo33St"].ToString());} catch{};
			try {_timeno33end = Convert.ToDateTime(dr["TimeNo33End"].ToString());} catch{};
			try {_timeno34st = Convert.ToDateTime(dr["TimeNo34St"].ToString());} catch{};
			try {_timeno34end = Convert.ToDateTime(dr["TimeNo34End"].ToString());} catch{};
			try {_timeno35st = Convert.ToDateTime(dr["TimeNo35St"].ToString());} catch{};
			try {_timeno35end = Convert.ToDateTime(dr["TimeNo35End"].ToString());} catch{};
			try {_timeno36st = Convert.ToDateTime(dr["TimeNo36St"].ToString());} catch{};
			try {_timeno36end = Convert.ToDateTime(dr["TimeNo36End"].ToString());} catch{};
			try {_timeno37st = Convert.ToDateTime(dr["TimeNo37St"].ToString());} catch{};
			try {_timeno37end = Convert.ToDateTime(dr["TimeNo37End"].ToString());} catch{};
			// A culture change between writing the string and parsing it can make the round trip
			// fail or swap day and month. Any such failure falls into the catch and leaves the
			// field unchanged.
			try {_timeno41st = Convert.ToDateTime(dr["TimeNo41St"].ToString());} catch{};
			try {_timeno41end = Convert.ToDateTime(dr["TimeNo41End"].ToString());} catch{};
			try {_timeno42st = Convert.ToDateTime(dr["TimeNo42St"].ToString());} catch{};
			try {_timeno42end = Convert.ToDateTime(dr["TimeNo42End"].ToString());} catch{};
			try {_timeno43st = Convert.ToDateTime(dr["TimeNo43St"].ToString());} catch{};
			try {_timeno43end = Convert.ToDateTime(dr["TimeNo43End"].ToString());} catch{};
			try {_timeno44st = Convert.ToDateTime(dr["TimeNo44St"].ToString());} catch{};
			try {_timeno44end = Convert.ToDateTime(dr["TimeNo44End"].ToString());} catch{};
			try {_timeno45st = Convert.ToDateTime(dr["TimeNo45St"].ToString());} catch{};
			try {_timeno45end = Convert.ToDateTime(dr["TimeNo45End"].ToString());} catch{};
			try {_timeno46st = Convert.ToDateTime(dr["TimeNo46St"].ToString());} catch{};
			try {_timeno46end = Convert.ToDateTime(dr["TimeNo46End"].ToString());} catch{};
			try {_timeno47st = Convert.ToDateTime(dr["TimeNo47St"].ToString());} catch{};
			try {_timeno47end = Convert.ToDateTime(dr["TimeNo47End"].ToString());} catch{};
			try {_timeno51st = Convert.ToDateTime(dr["TimeNo51St"].ToString());} catch{};
			try {_timeno51end = Convert.ToDateTime(dr["TimeNo51End"].ToString());} catch{};
			try {_timeno52st = Convert.ToDateTime(dr["TimeNo52St"].ToString());} catch{};
			try {_timeno52end = Convert.ToDateTime(dr["TimeNo52End"].ToString());} catch{};
			try {_timeno53st = Convert.ToDateTime(dr["TimeNo53St"].ToString());} catch{};
			try {_timeno53end = Convert.ToDateTime(dr["TimeNo53End"].ToString());} catch{};
			try {_timeno54st = Convert.ToDateTime(dr["TimeNo54St"].ToString());} catch{};
			try {_timeno54end = Convert.ToDateTime(dr["TimeNo54End"].ToString());} catch{};
			try {_timeno55st = Convert.ToDateTime(dr["TimeNo55St"].ToString());} catch{};
			try {_timeno55end = Convert.ToDateTime(dr["TimeNo55End"].ToString());} catch{};
			try {_timeno56st = Convert.ToDateTime(dr["TimeNo56St"].ToString());} catch{};
			try {_timeno56end = Convert.ToDateTime(dr["TimeNo56End"].ToString());} catch{};
			try {_timeno57st = Convert.ToDateTime(dr["TimeNo57St"].ToString());} catch{};
			try {_timeno57end = Convert.ToDateTime(dr["TimeNo57End"].ToString());} catch{};
			// An empty string stored in a date column behaves like DBNull: Convert.ToDateTime("")
			// throws, and the field keeps DateTime.MinValue on a new instance.
			try {_timeno61st = Convert.ToDateTime(dr["TimeNo61St"].ToString());} catch{};
			try {_timeno61end = Convert.ToDateTime(dr["TimeNo61End"].ToString());} catch{};
			try {_timeno62st = Convert.ToDateTime(dr["TimeNo62St"].ToString());} catch{};
			try {_timeno62end = Convert.ToDateTime(dr["TimeNo62End"].ToString());} catch{};
			try {_timeno63st = Convert.ToDateTime(dr["TimeNo63St"].ToString());} catch{};
			try {_timeno63end = Convert.ToDateTime(dr["TimeNo63End"].ToString());} catch{};
			try {_timeno64st = Convert.ToDateTime(dr["TimeNo64St"].ToString());} catch{};
			try {_timeno64end = Convert.ToDateTime(dr["TimeNo64End"].ToString());} catch{};
			try {_timeno65st = Convert.ToDateTime(dr["TimeNo65St"].ToString());} catch{};
			try {_timeno65end = Convert.ToDateTime(dr["TimeNo65End"].ToString());} catch{};
			try {_timeno66st = Convert.ToDateTime(dr["TimeNo66St"].ToString());} catch{};
			try {_timeno66end = Convert.ToDateTime(dr["TimeNo66End"].ToString());} catch{};
			try {_timeno67st = Convert.ToDateTime(dr["TimeNo67St"].ToString());} catch{};
			try {_timeno67end = Convert.ToDateTime(dr["TimeNo67End"].ToString());} catch{};
			try {_timeno71st = Convert.ToDateTime(dr["TimeNo71St"].ToString());} catch{};
			try {_timeno71end = Convert.ToDateTime(dr["TimeNo71End"].ToString());} catch{};
			try {_timeno72st = Convert.ToDateTime(dr["TimeNo72St"].ToString());} catch{};
			try {_timeno72end = Convert.ToDateTime(dr["TimeNo72End"].ToString());} catch{};
			try {_timeno73st = Convert.ToDateTime(dr["TimeNo73St"].ToString());} catch{};
			try {_timeno73end = Convert.ToDateTime(dr["TimeNo73End"].ToString());} catch{};
			try {_timeno74st = Convert.ToDateTime(dr["TimeNo74St"].ToString());} catch{};
			try {_timeno74end = Convert.ToDateTime(dr["TimeNo74End"].ToString());} catch{};
			try {_timeno75st = Convert.ToDateTime(dr["TimeNo75St"].ToString());} catch{};
			try {_timeno75end = Convert.ToDateTime(dr["TimeNo75End"].ToString());} catch{};
			try {_timeno76st = Convert.ToDateTime(dr["TimeNo76St"].ToString());} catch{};
			try {_timeno76end = Convert.ToDateTime(dr["TimeNo76End"].ToString());} catch{};
			try {_timeno77st = Convert.ToDateTime(dr["TimeNo77St"].ToString());} catch{};
			// Last of the 98 time fields; the four audit fields below follow the same int and
			// DateTime parsing as above.
			try {_timeno77end = Convert.ToDateTime(dr["TimeNo77End"].ToString());} catch{};
			// Parsed like AutoID; an absent or null creator id leaves 0 on a new instance.
			try {_coperid = Convert.ToInt32(dr["COperID"].ToString());} catch{};
			// Parsed through the same culture-based string round trip as the time fields, so
			// sub-second precision is lost here as well.
			try {_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());} catch{};
			try {_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());} catch{};
			// If this key is absent, LMDateTime keeps whatever it held before, which on a reused
			// instance may be an older modification time.
			try {_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());} catch{};
		}
		
        /// <summary>
        /// AutoID
        /// </summary>
		 public virtual int AutoID
		{
			// Returns the stored value with no lazy loading or conversion. The setter below
			// accepts any int, including 0 and negative values.
			get {return _autoid;}
			set {_autoid = value;}
		}
        /// <summary>
        /// ControlID
        /// </summary>
		 public virtual int ControlID
		{
			// Plain access to the value ConvertEntity parsed from "ControlID"; the properties are
			// virtual, so derived classes can replace this behaviour.
			get {return _controlid;}
			set {_controlid = value;}
		}
        /// <summary>
        /// ValidNo
        /// </summary>
		 public virtual string ValidNo
		{
			// May return null, "" or text, depending on how the field was set: a setter, an absent
			// key or a DBNull value.
			get {return _validno;}
			set {_validno = value;}
		}
        /// <summary>
        /// TimeNo11St
        /// </summary>
		 public virtual DateTime TimeNo11St
		{
			// Returns DateTime.MinValue when the column was never loaded or failed to parse;
			// callers cannot tell that apart from a real stored minimum date.
			get {return _timeno11st;}
			set {_timeno11st = value;}
		}
        /// <summary>
        /// TimeNo11End
        /// </summary>
		 public virtual DateTime TimeNo11End
		{
			// The setter stores the value as given; an End earlier than its St is accepted, and so
			// is any DateTimeKind.
			get {return _timeno11end;}
			set {_timeno11end = value;}
		}
        /// <summary>
        /// TimeNo12St
        /// </summary>
		 public virtual DateTime TimeNo12St
		{
			get {return _timeno12st;}
			set {_timeno12st = value;}
		}
        /// <summary>
        /// TimeNo12End
        /// </summary>
		 public virtual DateTime TimeNo12End
		{
			get {return _timeno12end;}
			set {_timeno12end = value;}
		}
        /// <summary>
        /// TimeNo13St
        /// </summary>
		 public virtual DateTime TimeNo13St
		{
			get {return _timeno13st;}
			set {_timeno13st = value;}
		}
        /// <summary>
        /// TimeNo13End
        /// </summary>
		 public virtual DateTime TimeNo13End
		{
			get {return _timeno13end;}
			set {_timeno13end = value;}
		}
        /// <summary>
        /// TimeNo14St
        /// </summary>
		 public virtual DateTime TimeNo14St
		{
			get {return _timeno14st;}
			set {_timeno14st = value;}
		}
        /// <summary>
        /// TimeNo14End
        /// </summary>
		 public virtual DateTime TimeNo14End
		{
			get {return _timeno14end;}
			set {_timeno14end = value;}
		}
        /// <summary>
        /// TimeNo15St
        /// </summary>
		 public virtual DateTime TimeNo15St
		{
			get {return _timeno15st;}
			set {_timeno15st = value;}
		}
        /// <summary>
        /// TimeNo15End
        /// </summary>
		 public virtual DateTime TimeNo15End
		{
			get {return _timeno15end;}
			set {_timeno15end = value;}
		}
        /// <summary>
        /// TimeNo16St
        /// </summary>
		 public virtual DateTime TimeNo16St
		{
			get {return _timeno16st;}
			set {_timeno16st = value;}
		}
        /// <summary>
        /// TimeNo16End
        /// </summary>
		 public virtual DateTime TimeNo16End
		{
			get {return _timeno16end;}
			set {_timeno16end = value;}
		}
        /// <summary>
        /// TimeNo17St
        /// </summary>
		 public virtual DateTime TimeNo17St
		{
			get {return _timeno17st;}
			set {_timeno17st = value;}
		}
        /// <summary>
        /// TimeNo17End
        /// </summary>
		 public virtual DateTime TimeNo17End
		{
			get {return _timeno17end;}
			set {_timeno17end = value;}
		}
        /// <summary>
        /// TimeNo21St
        /// </summary>
		 public virtual DateTime TimeNo21St
		{
			get {return _timeno21st;}
			set {_timeno21st = value;}
		}
        /// <summary>
        /// TimeNo21End
        /// </summary>
		 public virtual DateTime TimeNo21End
		{
			get {return _timeno21end;}
			set {_timeno21end = value;}
		}
        /// <summary>
        /// TimeNo22St
        /// </summary>
		 public virtual DateTime TimeNo22St
		{
			get {return _timeno22st;}
			set {_timeno22st = value;}
		}
        /// <summary>
        /// TimeNo22End
        /// </summary>
		 public virtual DateTime TimeNo22End
		{
			get {return _timeno22end;}
			set {_timeno22end = value;}
		}
        /// <summary>
        /// TimeNo23St
        /// </summary>
		 public virtual DateTime TimeNo23St
		{
			get {return _timeno23st;}
			set {_timeno23st = value;}
		}
        /// <summary>
        /// TimeNo23End
        /// </summary>
		 public virtual DateTime TimeNo23End
		{
			get {return _timeno23end;}
			set {_timeno23end = value;}
		}
        /// <summary>
        /// TimeNo24St
        /// </summary>
		 public virtual DateTime TimeNo24St
		{
			get {return _timeno24st;}
			set {_timeno24st = value;}
		}
        /// <summary>
        /// TimeNo24End
        /// </summary>
		 public virtual DateTime TimeNo24End
		{
			get {return _timeno24end;}
			set {_timeno24end = value;}
		}
        /// <summary>
        /// TimeNo25St
        /// </summary>
		 public virtual DateTime TimeNo25St
		{
			get {return _timeno25st;}
			set {_timeno25st = value;}
		}
        /// <summary>
        /// TimeNo25End
        /// </summary>
		 public virtual DateTime TimeNo25End
		{
			get {return _timeno25end;}
			set {_timeno25end = value;}
		}
        /// <summary>
        /// TimeNo26St
        /// </summary>
		 public virtual DateTime TimeNo26St
		{
			get {return _timeno26st;}
			set {_timeno26st = value;}
		}
        /// <summary>
        /// TimeNo26End
        /// </summary>
		 public virtual DateTime TimeNo26End
		{
			get {return _timeno26end;}
			set {_timeno26end = value;}
		}
        /// <summary>
        /// TimeNo27St
        /// </summary>
		 public virtual DateTime TimeNo27St
		{
			get {return _timeno27st;}
			set {_timeno27st = value;}
		}
        /// <summary>
        /// TimeNo27End
        /// </summary>
		 public virtual DateTime TimeNo27End
		{
			get {return _timeno27end;}
			set {_timeno27end = value;}
		}
        /// <summary>
        /// TimeNo31St
        /// </summary>
		 public virtual DateTime TimeNo31St
		{
			get {return _timeno31st;}
			set {_timeno31st = value;}
		}
        /// <summary>
        /// TimeNo31End
        /// </summary>
		 public virtual DateTime TimeNo31End
		{
			// Like every time property here, this one reads and writes only its own field and does
			// not touch the matching St or End value.
			get {return _timeno31end;}
			set {_timeno31end = value;}
		}
        /// <summary>
        /// TimeNo32St
        /// </summary>
		 public virtual DateTime TimeNo32St
		{
			get {return _timeno32st;}
			set {_timeno32st = value;}
		}
        /// <summary>
        /// TimeNo32End
        /// </summary>
		 public virtual DateTime TimeNo32End
		{
			get {return _timeno32end;}
			set {_timeno32end = value;}
		}
        /// <summary>
        /// TimeNo33St
        /// </summary>
		 public virtual DateTime TimeNo33St
		{
			get {return _timeno33st;}
			set {_timeno33st = value;}
		}
        /// <summary>
        /// TimeNo33End
        /// </summary>
		 public virtual DateTime TimeNo33End
		{
			get {return _timeno33end;}
			set {_timeno33end = value;}
		}
        /// <summary>
        /// TimeNo34St
        /// </summary>
		 public virtual DateTime TimeNo34St
		{
			get {return _timeno34st;}
			set {_timeno34st = value;}
		}
        /// <summary>
        /// TimeNo34End
        /// </summary>
		 public virtual DateTime TimeNo34End
		{
			get {return _timeno34end;}
			set {_timeno34end = value;}
		}
        /// <summary>
        /// TimeNo35St
        /// </summary>
		 public virtual DateTime TimeNo35St
		{
			get {return _timeno35st;}
			set {_timeno35st = value;}
		}
        /// <summary>
        /// TimeNo35End
        /// </summary>
		 public virtual DateTime TimeNo35End
		{
			get {return _timeno35end;}
			set {_timeno35end = value;}
		}
        /// <summary>
        /// TimeNo36St
        /// </summary>
		 public virtual DateTime TimeNo36St
		{
			get {return _timeno36st;}
			set {_timeno36st = value;}
		}
        /// <summary>
        /// TimeNo36End
        /// </summary>
		 public virtual DateTime TimeNo36End
		{
			get {return _timeno36end;}
			set {_timeno36end = value;}
		}
        /// <summary>
        /// TimeNo37St
        /// </summary>
		 public virtual DateTime TimeNo37St
		{
			get {return _timeno37st;}
			set {_timeno37st = value;}
		}
        /// <summary>
        /// TimeNo37End
        /// </summary>
		 public virtual DateTime TimeNo37End
		{
			get {return _timeno37end;}
			set {_timeno37end = value;}
		}
        /// <summary>
        /// TimeNo41St
        /// </summary>
		 public virtual DateTime TimeNo41St
		{
			get {return _timeno41st;}
			set {_timeno41st = value;}
		}
        /// <summary>
        /// TimeNo41End
        /// </summary>
		 public virtual DateTime TimeNo41End
		{
			get {return _timeno41end;}
			set {_timeno41end = value;}
		}
        /// <summary>
        /// TimeNo42St
        /// </summary>
		 public virtual DateTime TimeNo42St
		{
			get {return _timeno42st;}
			set {_timeno42st = value;}
		}
        /// <summary>
        /// TimeNo42End
        /// </summary>
		 public virtual DateTime TimeNo42End
		{
			get {return _timeno42end;}
			set {_timeno42end = value;}
		}
        /// <summary>
        /// TimeNo43St
        /// </summary>
		 public virtual DateTime TimeNo43St
		{
			get {return _timeno43st;}
			set {_timeno43st = value;}
		}
        /// <summary>
        /// TimeNo43End
        /// </summary>
		 public virtual DateTime TimeNo43End
		{
			get {return _timeno43end;}
			set {_timeno43end = value;}
		}
        /// <summary>
        /// TimeNo44St
        /// </summary>
		 public virtual DateTime TimeNo44St
		{
			get {return _timeno44st;}
			set {_timeno44st = value;}
		}
        /// <summary>
        /// TimeNo44End
        /// </summary>
		 public virtual DateTime TimeNo44End
		{
			get {return _timeno44end;}
			set {_timeno44end = value;}
		}
        /// <summary>
        /// TimeNo45St
        /// </summary>
		 public virtual DateTime TimeNo45St
		{
			get {return _timeno45st;}
			set {_timeno45st = value;}
		}
        /// <summary>
        /// TimeNo45End
        /// </summary>
		 public virtual DateTime TimeNo45End
		{
			get {return _timeno45end;}
			set {_timeno45end = value;}
		}
        /// <summary>
        /// TimeNo46St
        /// </summary>
		 public virtual DateTime TimeNo46St
		{
			get {return _timeno46st;}
			set {_timeno46st = value;}
		}
        /// <summary>
        /// TimeNo46End
        /// </summary>
		 public virtual DateTime TimeNo46End
		{
			get {return _timeno46end;}
			set {_timeno46end = value;}
		}
        /// <summary>
        /// TimeNo47St
        /// </summary>
		 public virtual DateTime TimeNo47St
		{
			get {return _timeno47st;}
			set {_timeno47st = value;}
		}
        /// <summary>
        /// TimeNo47End
        /// </summary>
		 public virtual DateTime TimeNo47End
		{
			get {return _timeno47end;}
			set {_timeno47end = value;}
		}
        /// <summary>
        /// TimeNo51St
        /// </summary>
		 public virtual DateTime TimeNo51St
		{
			get {return _timeno51st;}
			set {_timeno51st = value;}
		}
        /// <summary>
        /// TimeNo51End
        /// </summary>
		 public virtual DateTime TimeNo51End
		{
			// Values set through this property are not written anywhere else; the class has no
			// save or change-tracking code.
			get {return _timeno51end;}
			set {_timeno51end = value;}
		}
        /// <summary>
        /// TimeNo52St
        /// </summary>
		 public virtual DateTime TimeNo52St
		{
			get {return _timeno52st;}
			set {_timeno52st = value;}
		}
        /// <summary>
        /// TimeNo52End
        /// </summary>
		 public virtual DateTime TimeNo52End
		{
			get {return _timeno52end;}
			set {_timeno52end = value;}
		}
        /// <summary>
        /// TimeNo53St
        /// </summary>
		 public virtual DateTime TimeNo53St
		{
			get {return _timeno53st;}
			set {_timeno53st = value;}
		}
        /// <summary>
        /// TimeNo53End
        /// </summary>
		 public virtual DateTime TimeNo53End
		{
			get {return _timeno53end;}
			set {_timeno53end = value;}
		}
        /// <summary>
        /// TimeNo54St
        /// </summary>
		 public virtual DateTime TimeNo54St
		{
			get {return _timeno54st;}
			set {_timeno54st = value;}
		}
        /// <summary>
        /// TimeNo54End
        /// </summary>
		 public virtual DateTime TimeNo54End
		{
			get {return _timeno54end;}
			set {_timeno54end = value;}
		}
        /// <summary>
        /// TimeNo55St
        /// </summary>
		 public virtual DateTime TimeNo55St
		{
			get {return _timeno55st;}
			set {_timeno55st = value;}
		}
        /// <summary>
        /// TimeNo55End
        /// </summary>
		 public virtual DateTime TimeNo55End
		{
			get {return _timeno55end;}
			set {_timeno55end = value;}
		}
        /// <summary>
        /// TimeNo56St
        /// </summary>
		 public virtual DateTime TimeNo56St
		{
			get {return _timeno56st;}
			set {_timeno56st = value;}
		}
        /// <summary>
        /// TimeNo56End
        /// </summary>
		 public virtual DateTime TimeNo56End
		{
			get {return _timeno56end;}
			set {_timeno56end = value;}
		}
        /// <summary>
        /// TimeNo57St
        /// </summary>
		 public virtual DateTime TimeNo57St
		{
			get {return _timeno57st;}
			set {_timeno57st = value;}
		}
        /// <summary>
        /// TimeNo57End
        /// </summary>
		 public virtual DateTime TimeNo57End
		{
			get {return _timeno57end;}
			set {_timeno57end = value;}
		}
        /// <summary>
        /// TimeNo61St
        /// </summary>
		 public virtual DateTime TimeNo61St
		{
			get {return _timeno61st;}
			set {_timeno61st = value;}
		}
        /// <summary>
        /// TimeNo61End
        /// </summary>
		 public virtual DateTime TimeNo61End
		{
			get {return _timeno61end;}
			set {_timeno61end = value;}
		}
        /// <summary>
        /// TimeNo62St
        /// </summary>
		 public virtual DateTime TimeNo62St
		{
			get {return _timeno62st;}
			set {_timeno62st = value;}
		}
        /// <summary>
        /// TimeNo62End
        /// </summary>
		 public virtual DateTime TimeNo62End
		{
			get {return _timeno62end;}
			set {_timeno62end = value;}
		}
        /// <summary>
        /// TimeNo63St
        /// </summary>
		 public virtual DateTime TimeNo63St
		{
			get {return _timeno63st;}
			set {_timeno63st = value;}
		}
        /// <summary>
        /// TimeNo63End
        /// </summary>
		 public virtual DateTime TimeNo63End
		{
			get {return _timeno63end;}
			set {_timeno63end = value;}
		}
        /// <summary>
        /// TimeNo64St
        /// </summary>
		 public virtual DateTime TimeNo64St
		{
			get {return _timeno64st;}
			set {_timeno64st = value;}
		}
        /// <summary>
        /// TimeNo64End
        /// </summary>
		 public virtual DateTime TimeNo64End
		{
			get {return _timeno64end;}
			set {_timeno64end = value;}
		}
        /// <summary>
        /// TimeNo65St
        /// </summary>
		 public virtual DateTime TimeNo65St
		{
			get {return _timeno65st;}
			set {_timeno65st = value;}
		}
        /// <summary>
        /// TimeNo65End
        /// </summary>
		 public virtual DateTime TimeNo65End
		{
			get {return _timeno65end;}
			set {_timeno65end = value;}
		}
        /// <summary>
        /// TimeNo66St
        /// </summary>
		 public virtual DateTime TimeNo66St
		{
			get {return _timeno66st;}
			set {_timeno66st = value;}
		}
        /// <summary>
        /// TimeNo66End
        /// </summary>
		 public virtual DateTime TimeNo66End
		{
			get {return _timeno66end;}
			set {_timeno66end = value;}
		}
        /// <summary>
        /// TimeNo67St
        /// </summary>
		 public virtual DateTime TimeNo67St
		{
			get {return _timeno67st;}
			set {_timeno67st = value;}
		}
        /// <summary>
        /// TimeNo67End
        /// </summary>
		 public virtual DateTime TimeNo67End
		{
			get {return _timeno67end;}
			set {_timeno67end = value;}
		}
        /// <summary>
        /// TimeNo71St
        /// </summary>
		 public virtual DateTime TimeNo71St
		{
			get {return _timeno71st;}
			set {_timeno71st = value;}
		}
        /// <summary>
        /// TimeNo71End
        /// </summary>
		 public virtual DateTime TimeNo71End
		{
			get {return _timeno71end;}
			set {_timeno71end = value;}
		}
        /// <summary>
        /// TimeNo72St
        /// </summary>
		 public virtual DateTime TimeNo72St
		{
			get {return _timeno72st;}
			set {_timeno72st = value;}
		}
        /// <summary>
        /// TimeNo72End
        /// </summary>
		 public virtual DateTime TimeNo72End
		{
			get {return _timeno72end;}
			set {_timeno72end = value;}
		}
        /// <summary>
        /// TimeNo73St
        /// </summary>
		 public virtual DateTime TimeNo73St
		{
			get {return _timeno73st;}
			set {_timeno73st = value;}
		}
        /// <summary>
        /// TimeNo73End
        /// </summary>
		 public virtual DateTime TimeNo73End
		{
			get {return _timeno73end;}
			set {_timeno73end = value;}
		}
        /// <summary>
        /// TimeNo74St
        /// </summary>
		 public virtual DateTime TimeNo74St
		{
			get {return _timeno74st;}
			set {_timeno74st = value;}
		}
        /// <summary>
        /// TimeNo74End
        /// </summary>
		 public virtual DateTime TimeNo74End
		{
			get {return _timeno74end;}
			set {_timeno74end = value;}
		}
        /// <summary>
        /// TimeNo75St
        /// </summary>
		 public virtual DateTime TimeNo75St
		{
			get {return _timeno75st;}
			set {_timeno75st = value;}
		}
        /// <summary>
        /// TimeNo75End
        /// </summary>
		 public virtual DateTime TimeNo75End
		{
			get {return _timeno75end;}
			set {_timeno75end = value;}
		}
        /// <summary>
        /// TimeNo76St
        /// </summary>
		 public virtual DateTime TimeNo76St
		{
			get {return _timeno76st;}
			set {_timeno76st = value;}
		}
        /// <summary>
        /// TimeNo76End
        /// </summary>
		 public virtual DateTime TimeNo76End
		{
			get {return _timeno76end;}
			set {_timeno76end = value;}
		}
        /// <summary>
        /// TimeNo77St
        /// </summary>
		 public virtual DateTime TimeNo77St
		{
			get {return _timeno77st;}
			set {_timeno77st = value;}
		}
        /// <summary>
        /// TimeNo77End
        /// </summary>
		 public virtual DateTime TimeNo77End
		{
			// Last of the paired time properties; the audit properties follow.
			get {return _timeno77end;}
			set {_timeno77end = value;}
		}
        /// <summary>
        /// COperID
        /// </summary>
		 public virtual int COperID
		{
			// The setter does not update CDateTime, so the id and the timestamp must be set
			// separately to stay consistent.
			get {return _coperid;}
			set {_coperid = value;}
		}
        /// <summary>
        /// CDateTime
        /// </summary>
		 public virtual DateTime CDateTime
		{
			// Holds whatever ConvertEntity parsed or a caller set; nothing stamps it automatically
			// when an object is created.
			get {return _cdatetime;}
			set {_cdatetime = value;}
		}
        /// <summary>
        /// LMOperID
        /// </summary>
		 public virtual int LMOperID
		{
			// Setting this does not change LMDateTime or any other field; each audit value is
			// independent.
			get {return _lmoperid;}
			set {_lmoperid = value;}
		}
        /// <summary>
        /// LMDateTime
        /// </summary>
		 public virtual DateTime LMDateTime
		{
			// Like CDateTime, it is never updated automatically, and it defaults to
			// DateTime.MinValue when no value was loaded.
			get {return _lmdatetime;}
			set {_lmdatetime = value;}
		}
		#endregion
	}
}
