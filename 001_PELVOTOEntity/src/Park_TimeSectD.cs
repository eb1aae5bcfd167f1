/*
 * Builds a record of a group ID, a week number and seven start/end time pairs from a Hashtable,
 * from the current row of a data reader, or from every row of a DataTable. The reader constructor
 * and GetList both copy each column into a Hashtable keyed by column name and pass it to
 * ConvertEntity, so all parsing happens in one method. ConvertEntity parses each field in its own
 * try block. A missing key, a DBNull or an unparsable value leaves only that field at its default,
 * and the other fields still load. Each parsed time also fills a matching display string in
 * "H:mm:ss" form.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Entity类。
    /// </summary>
    [Serializable]
    public class Park_TimeSectD
    {
        /// <summary>
        /// All ints stay 0, all DateTimes stay DateTime.MinValue and all display strings stay ""
        /// until something sets them.
        /// </summary>
        public Park_TimeSectD()
        { }
        /// <summary>
        /// Keys must match the column names exactly, because Hashtable compares string keys
        /// case-sensitively; a key "autoid" is ignored and AutoID stays 0.
        /// </summary>
        public Park_TimeSectD(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the row the reader is on, so the caller must call Read() first; the reader is
        /// neither advanced nor closed here.
        /// </summary>
        public Park_TimeSectD(IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a duplicate key, so a result set with
                // two columns of the same name makes this constructor throw, since nothing here
                // catches it.
                dic.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dic);
        }

        /// <summary>
        /// Returns one entity per row, in row order; a table with no rows gives an empty list
        /// rather than null.
        /// </summary>
        public static IList<Park_TimeSectD> GetList(DataTable dt)
        {
            IList<Park_TimeSectD> userlist = new List<Park_TimeSectD>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh Hashtable per row keeps values of one row from reaching the next row's
                // entity.
                Hashtable dic = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dic.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                userlist.Add(new Park_TimeSectD(dic));
            }
            return userlist;
        }

        public void ConvertEntity(Hashtable dr)
        {
            // Every field has its own try block, so one bad column cannot stop the rest; a failed
            // field keeps whatever value it had before, which matters if ConvertEntity is called
            // again on a filled object.
            try
            {
                // Going through ToString lets any numeric type or numeric string convert: a
                // decimal 12 or the string "12" gives 12, while "12.5" or a DBNull (whose string
                // is "") throws and leaves the field unchanged; a missing key gives null, and
                // null.ToString() throws in the same way.
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch { }
            try
            {
                this._weekno = Convert.ToInt32(dr["WeekNo"].ToString());
            }
            catch { }
            try
            {
                // The display string is set only after the conversion succeeds, so a failed parse
                // leaves Start1Show at "". With "H", hours use 24-hour form without a leading
                // zero, so 8:05:00 in the morning shows as "8:05:00" and half past five in the
                // afternoon as "17:30:00". The date part is kept in _start1 but dropped from the
                // display.
                this._start1 = Convert.ToDateTime(dr["Start1"].ToString());
                this.Start1Show = this._start1.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._end1 = Convert.ToDateTime(dr["End1"].ToString());
                this.End1Show = this._end1.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._start2 = Convert.ToDateTime(dr["Start2"].ToString());
                this.Start2Show = this._start2.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._end2 = Convert.ToDateTime(dr["End2"].ToString());
                this.End2Show = this._end2.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._start3 = Convert.ToDateTime(dr["Start3"].ToString());
                this.Start3Show = this._start3.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._end3 = Convert.ToDateTime(dr["End3"].ToString());
                this.End3Show = this._end3.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._start4 = Convert.ToDateTime(dr["Start4"].ToString());
                this.Start4Show = this._start4.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._end4 = Convert.ToDateTime(dr["End4"].ToString());
                this.End4Show = this._end4.ToString("H:mm:ss");
            }catch{}
            try
            {
                this._start5 = Convert.ToDateTime(dr["Start5"].ToString());
                this.Start5Show = this._start5.ToString("H:mm:ss");
            }
            catch { }
            try
            {
                this._end5 = Convert.ToDateTime(dr["End5"].ToString());
                this.End5Show = this._end5.ToString("H:mm:ss");
            }
            catch { }
            try
            {
                this._start6 = Convert.ToDateTime(dr["Start6"].ToString());
                this.Start6Show = this._start6.ToString("H:mm:ss");
            }
            catch { }
            try
            {
                this._end6 = Convert.ToDateTime(dr["End6"].ToString());
                this.End6Show = this._end6.ToString("H:mm:ss");
            }
            catch { }
            try
            {
                this._start7 = Convert.ToDateTime(dr["Start7"].ToString());
                this.Start7Show = this._start7.ToString("H:mm:ss");
            }
            catch { }
            try
            {
                this._end7 = Convert.ToDateTime(dr["End7"].ToString());
                this.End7Show = this._end7.ToString("H:mm:ss");
            }
            catch { }
        }

        /// <summary>
        /// Only ConvertEntity writes these public strings; setting Start1 or End1 through the
        /// properties later does not update them.
        /// </summary>
        public string Start1Show = "";
        public string End1Show = "";
        public string Start2Show = "";
        public string End2Show = "";
        public string Start3Show = "";
        public string End3Show = "";
        public string Start4Show = "";
        public string End4Show = "";
        public string Start5Show = "";
        public string End5Show = "";
        public string Start6Show = "";
        public string End6Show = "";
        public string Start7Show = "";
        public string End7Show = "";

        #region Model
        private int _autoid;
        private int _groupid;
        private int _weekno;
        /// <summary>
        /// Nothing checks that a start is earlier than its end or that later pairs follow earlier
        /// ones; unset pairs read as DateTime.MinValue.
        /// </summary>
        private DateTime _start1;
        private DateTime _end1;
        private DateTime _start2;
        private DateTime _end2;
        private DateTime _start3;
        private DateTime _end3;
        private DateTime _start4;
        private DateTime _end4;
        private DateTime _start5;
        private DateTime _end5;
        private DateTime _start6;
        private DateTime _end6;
        private DateTime _start7;
        private DateTime _end7;
        /// <summary>
        /// The properties are virtual plain get/set wrappers, so derived types may override them,
        /// while ConvertEntity writes the backing fields directly and bypasses any override.
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        public virtual int WeekNo
        {
            set { _weekno = value; }
            get { return _weekno; }
        }
        /// <summary>
        /// Start1 to End7 form seven independent pairs, each a full DateTime; callers comparing
        /// times of day need only the TimeOfDay part.
        /// </summary>
        public virtual DateTime Start1
        {
            set { _start1 = value; }
            get { return _start1; }
        }
        public virtual DateTime End1
        {
            set { _end1 = value; }
            get { return _end1; }
        }
        public virtual DateTime Start2
        {
            set { _start2 = value; }
            get { return _start2; }
        }
        public virtual DateTime End2
        {
            set { _end2 = value; }
            get { return _end2; }
        }
        public virtual DateTime Start3
        {
            set { _start3 = value; }
            get { return _start3; }
        }
        public virtual DateTime End3
        {
            set { _end3 = value; }
            get { return _end3; }
        }
        public virtual DateTime Start4
        {
            set { _start4 = value; }
            get { return _start4; }
        }
        public virtual DateTime End4
        {
            set { _end4 = value; }
            get { return _end4; }
        }
        public virtual DateTime Start5
        {
            set { _start5 = value; }
            get { return _start5; }
        }
        public virtual DateTime End5
        {
            set { _end5 = value; }
            get { return _end5; }
        }
        public virtual DateTime Start6
        {
            set { _start6 = value; }
            get { return _start6; }
        }
        public virtual DateTime End6
        {
            set { _end6 = value; }
            get { return _end6; }
        }
        public virtual DateTime Start7
        {
            set { _start7 = value; }
            get { return _start7; }
        }
        public virtual DateTime End7
        {
            set { _end7 = value; }
            get { return _end7; }
        }
        #endregion Model

    }
}
