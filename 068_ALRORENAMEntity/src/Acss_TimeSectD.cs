/*
 * Holds one time-section row: a group number, a week number, and six start/end time pairs, each
 * paired with an optional enter count and out count. As in the other entities, the data
 * constructors and GetList pass each database row, as a column-name Hashtable, to ConvertEntity.
 * The time and number fields tolerate missing or bad columns. The twelve count columns are
 * stricter: they must be present and throw on unparsable text. ConvertEntity never sets GroupWeek,
 * TimeSect, Start or End, so they keep 0 and DateTime.MinValue unless a caller assigns them.
 */
using System;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_TimeSectD
    {
        // One-slot-per-row view of the week row, as ALROREN.Monitor's grant check reads it.
        public virtual int GroupWeek { get; set; }
        public virtual int TimeSect { get; set; }
        public virtual DateTime Start { get; set; }
        public virtual DateTime End { get; set; }

        private int _autoid;
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private int _groupid;
        public virtual int GroupID
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        private int _weekno;
        public virtual int WeekNo
        {
            get { return _weekno; }
            set { _weekno = value; }
        }

        /// <summary>
        /// Start1 through End6 form six numbered start/end pairs, each read from the like-named
        /// column. Nothing here checks that a start precedes its end or that the pairs are in
        /// order.
        /// </summary>
        private DateTime _start1;
        public virtual DateTime Start1
        {
            get { return _start1; }
            set { _start1 = value; }
        }

        private DateTime _end1;
        public virtual DateTime End1
        {
            get { return _end1; }
            set { _end1 = value; }
        }

        private DateTime _start2;
        public virtual DateTime Start2
        {
            get { return _start2; }
            set { _start2 = value; }
        }

        private DateTime _end2;
        public virtual DateTime End2
        {
            get { return _end2; }
            set { _end2 = value; }
        }

        private DateTime _start3;
        public virtual DateTime Start3
        {
            get { return _start3; }
            set { _start3 = value; }
        }

        private DateTime _end3;
        public virtual DateTime End3
        {
            get { return _end3; }
            set { _end3 = value; }
        }

        private DateTime _start4;
        public virtual DateTime Start4
        {
            get { return _start4; }
            set { _start4 = value; }
        }

        private DateTime _end4;
        public virtual DateTime End4
        {
            get { return _end4; }
            set { _end4 = value; }
        }

        private DateTime _start5;
        public virtual DateTime Start5
        {
            get { return _start5; }
            set { _start5 = value; }
        }

        private DateTime _end5;
        public virtual DateTime End5
        {
            get { return _end5; }
            set { _end5 = value; }
        }

        private DateTime _start6;
        public virtual DateTime Start6
        {
            get { return _start6; }
            set { _start6 = value; }
        }

        private DateTime _end6;
        public virtual DateTime End6
        {
            get { return _end6; }
            set { _end6 = value; }
        }

        /// <summary>
        /// The twelve counts default to null and stay null unless ConvertEntity finds non-blank
        /// text. So null marks a count that was absent, while 0 is a stored zero.
        /// </summary>
        private int? _EnterCount1 = null;
        public virtual Nullable<int> EnterCount1
        {
            get { return _EnterCount1; }
            set { _EnterCount1 = value; }
        }

        private int? _OutCount1 = null;
        public virtual Nullable<int> OutCount1
        {
            get { return _OutCount1; }
            set { _OutCount1 = value; }
        }

        private int? _EnterCount2 = null;
        public virtual Nullable<int> EnterCount2
        {
            get { return _EnterCount2; }
            set { _EnterCount2 = value; }
        }

        private int? _OutCount2 = null;
        public virtual Nullable<int> OutCount2
        {
            get { return _OutCount2; }
            set { _OutCount2 = value; }
        }

        private int? _EnterCount3 = null;
        public virtual Nullable<int> EnterCount3
        {
            get { return _EnterCount3; }
            set { _EnterCount3 = value; }
        }

        private int? _OutCount3 = null;
        public virtual Nullable<int> OutCount3
        {
            get { return _OutCount3; }
            set { _OutCount3 = value; }
        }

        private int? _EnterCount4 = null;
        public virtual Nullable<int> EnterCount4
        {
            get { return _EnterCount4; }
            set { _EnterCount4 = value; }
        }

        private int? _OutCount4 = null;
        public virtual Nullable<int> OutCount4
        {
            get { return _OutCount4; }
            set { _OutCount4 = value; }
        }

        private int? _EnterCount5 = null;
        public virtual Nullable<int> EnterCount5
        {
            get { return _EnterCount5; }
            set { _EnterCount5 = value; }
        }

        private int? _OutCount5 = null;
        public virtual Nullable<int> OutCount5
        {
            get { return _OutCount5; }
            set { _OutCount5 = value; }
        }

        private int? _EnterCount6 = null;
        public virtual Nullable<int> EnterCount6
        {
            get { return _EnterCount6; }
            set { _EnterCount6 = value; }
        }

        private int? _OutCount6 = null;
        public virtual Nullable<int> OutCount6
        {
            get { return _OutCount6; }
            set { _OutCount6 = value; }
        }

        #region Model

        public Acss_TimeSectD()
        { }
        public Acss_TimeSectD(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// The reader must already be on a row. Because ConvertEntity can throw on the count
        /// columns, this constructor can throw too.
        /// </summary>
        public Acss_TimeSectD(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(hashtable);
        }
        /// <summary>
        /// Builds one entity per row in order. An exception from any row's count columns ends the
        /// whole call, and no partial list is returned.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_TimeSectD> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_TimeSectD> Acss_TimeSectDList = new System.Collections.Generic.List<Acss_TimeSectD>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn datac in dt.Columns)
                {
                    hashtable.Add(datac.ColumnName, dt.Rows[i][datac.ColumnName]);
                }

                Acss_TimeSectDList.Add(new Acss_TimeSectD(hashtable));
            }
            return Acss_TimeSectDList;
        }
        /// <summary>
        /// The first fifteen assignments each sit in an empty try/catch. A missing key or a DBNull
        /// value leaves that field at its earlier value; the times stay at DateTime.MinValue on a
        /// new instance.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            try { this._groupid = Convert.ToInt32(dr["GroupID"].ToString()); }
            catch { }
            try { this._weekno = Convert.ToInt32(dr["WeekNo"].ToString()); }
            catch { }
            // Each time is formatted to text and parsed back with the current culture, so only
            // values whose text round-trips survive.
            try { this._start1 = Convert.ToDateTime(dr["Start1"].ToString()); }
            catch { }
            try { this._end1 = Convert.ToDateTime(dr["End1"].ToString()); }
            catch { }
            try { this._start2 = Convert.ToDateTime(dr["Start2"].ToString()); }
            catch { }
            try { this._end2 = Convert.ToDateTime(dr["End2"].ToString()); }
            catch { }
            try { this._start3 = Convert.ToDateTime(dr["Start3"].ToString()); }
            catch { }
            try { this._end3 = Convert.ToDateTime(dr["End3"].ToString()); }
            catch { }
            try { this._start4 = Convert.ToDateTime(dr["Start4"].ToString()); }
            catch { }
            try { this._end4 = Convert.ToDateTime(dr["End4"].ToString()); }
            catch { }
            try { this._start5 = Convert.ToDateTime(dr["Start5"].ToString()); }
            catch { }
            try { this._end5 = Convert.ToDateTime(dr["End5"].ToString()); }
            catch { }
            try { this._start6 = Convert.ToDateTime(dr["Start6"].ToString()); }
            catch { }
            try { this._end6 = Convert.ToDateTime(dr["End6"].ToString()); }
            catch { }
            // The count columns have no try block. A missing key makes ToString throw out of
            // ConvertEntity, so the row must carry all twelve. Traced: " 5 " trims to "5" and sets
            // 5; DBNull gives empty text, so the count stays null; "abc" throws FormatException.
            // These lines assign through the virtual properties, so an overriding setter runs.
            if (dr["EnterCount1"].ToString().Trim() != "")
                this.EnterCount1 = Convert.ToInt32(dr["EnterCount1"].ToString().Trim());
            if (dr["OutCount1"].ToString().Trim() != "")
                this.OutCount1 = Convert.ToInt32(dr["OutCount1"].ToString().Trim());
            if (dr["EnterCount2"].ToString().Trim() != "")
                this.EnterCount2 = Convert.ToInt32(dr["EnterCount2"].ToString().Trim());
            if (dr["OutCount2"].ToString().Trim() != "")
                this.OutCount2 = Convert.ToInt32(dr["OutCount2"].ToString().Trim());
            if (dr["EnterCount3"].ToString().Trim() != "")
                this.EnterCount3 = Convert.ToInt32(dr["EnterCount3"].ToString().Trim());
            if (dr["OutCount3"].ToString().Trim() != "")
                this.OutCount3 = Convert.ToInt32(dr["OutCount3"].ToString().Trim());
            if (dr["EnterCount4"].ToString().Trim() != "")
                this.EnterCount4 = Convert.ToInt32(dr["EnterCount4"].ToString().Trim());
            if (dr["OutCount4"].ToString().Trim() != "")
                this.OutCount4 = Convert.ToInt32(dr["OutCount4"].ToString().Trim());
            if (dr["EnterCount5"].ToString().Trim() != "")
                this.EnterCount5 = Convert.ToInt32(dr["EnterCount5"].ToString().Trim());
            if (dr["OutCount5"].ToString().Trim() != "")
                this.OutCount5 = Convert.ToInt32(dr["OutCount5"].ToString().Trim());
            if (dr["EnterCount6"].ToString().Trim() != "")
                this.EnterCount6 = Convert.ToInt32(dr["EnterCount6"].ToString().Trim());
            if (dr["OutCount6"].ToString().Trim() != "")
                this.OutCount6 = Convert.ToInt32(dr["OutCount6"].ToString().Trim());
        }
        #endregion Model
    }
}
