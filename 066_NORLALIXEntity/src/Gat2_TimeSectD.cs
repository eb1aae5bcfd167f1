/*
 * Holds a group number and a week number together with seven Start/End DateTime pairs, and builds
 * that object from three kinds of source. The Hashtable and IDataReader constructors both lead
 * into ConvertEntity, which converts each key on its own and quietly keeps the current value when
 * a key is missing or cannot be converted. The static From method instead reads a DataRow and
 * throws on an absent column or unparsable text. Neither path fills GroupName or WeekName, so the
 * caller must set them.
 */
using System;
using System.Data;
using System.Collections;

namespace NORLALIX.Entity
{
    /// <summary>
    /// 实体类Gat2_TimeSectD
    /// </summary>
    public class Gat2_TimeSectD
    {
        #region Model
        private int _autoid;
        private int _groupid;
        private int _weekno;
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
        private string _groupname;
        private string _weekname;
        /// <summary>
        /// Leaves every field at its default: 0 for the integers, DateTime.MinValue for the times
        /// and null for the two names.
        /// </summary>
        public Gat2_TimeSectD()
        { }
        public Gat2_TimeSectD(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row, so the caller must already have called Read and
        /// got true. Column names become Hashtable keys. If the result set has two columns with the
        /// same name, Hashtable.Add throws ArgumentException, and that escapes this constructor
        /// because the copy runs outside ConvertEntity's try blocks.
        /// </summary>
        public Gat2_TimeSectD(System.Data.IDataReader dr)
        {
            Hashtable hRow = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i += 1)
            {
                hRow.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(hRow);
        }

        /// <summary>
        /// Each property sits in its own try block, so one failure does not stop the rest. A
        /// missing key gives null, and ToString then throws NullReferenceException. A DBNull value
        /// gives an empty string, which Convert rejects with FormatException. Both are swallowed
        /// and that property is left as it was. For example, a Hashtable holding only AutoID = 5
        /// sets AutoID to 5 and leaves every other property unchanged. Because the method is
        /// public, calling it again on a filled object overwrites only the keys that convert.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                AutoID = Convert.ToInt32(dr["AutoID"].ToString());

            }
            catch { }
            try
            {
                GroupID = Convert.ToInt32(dr["GroupID"].ToString());

            }
            catch { }
            try
            {
                WeekNo = Convert.ToInt32(dr["WeekNo"].ToString());

            }
            catch { }
            try
            {
                // Convert.ToDateTime parses the value's string form with the current culture, and
                // a string that carries only a time of day gets the current date.
                Start1 = Convert.ToDateTime(dr["Start1"].ToString());

            }
            catch { }
            try
            {
                End1 = Convert.ToDateTime(dr["End1"].ToString());

            }
            catch { }
            try
            {
                Start2 = Convert.ToDateTime(dr["Start2"].ToString());

            }
            catch { }
            try
            {
                End2 = Convert.ToDateTime(dr["End2"].ToString());

            }
            catch { }
            try
            {
                Start3 = Convert.ToDateTime(dr["Start3"].ToString());

            }
            catch { }
            try
            {
                End3 = Convert.ToDateTime(dr["End3"].ToString());

            }
            catch { }
            try
            {
                Start4 = Convert.ToDateTime(dr["Start4"].ToString());

            }
            catch { }
            try
            {
                End4 = Convert.ToDateTime(dr["End4"].ToString());

            }
            catch { }
            try
            {
                Start5 = Convert.ToDateTime(dr["Start5"].ToString());

            }
            catch { }
            try
            {
                End5 = Convert.ToDateTime(dr["End5"].ToString());

            }
            catch { }
            try
            {
                Start6 = Convert.ToDateTime(dr["Start6"].ToString());

            }
            catch { }
            try
            {
                End6 = Convert.ToDateTime(dr["End6"].ToString());

            }
            catch { }
            try
            {
                Start7 = Convert.ToDateTime(dr["Start7"].ToString());

            }
            catch { }
            try
            {
                End7 = Convert.ToDateTime(dr["End7"].ToString());

            }
            catch { }
           
        }
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        public int WeekNo
        {
            set { _weekno = value; }
            get { return _weekno; }
        }
        public DateTime Start1
        {
            set { _start1 = value; }
            get { return _start1; }
        }
        public DateTime End1
        {
            set { _end1 = value; }
            get { return _end1; }
        }
        public DateTime Start2
        {
            set { _start2 = value; }
            get { return _start2; }
        }
        public DateTime End2
        {
            set { _end2 = value; }
            get { return _end2; }
        }
        public DateTime Start3
        {
            set { _start3 = value; }
            get { return _start3; }
        }
        public DateTime End3
        {
            set { _end3 = value; }
            get { return _end3; }
        }
        public DateTime Start4
        {
            set { _start4 = value; }
            get { return _start4; }
        }
        public DateTime End4
        {
            set { _end4 = value; }
            get { return _end4; }
        }
        public DateTime Start5
        {
            set { _start5 = value; }
            get { return _start5; }
        }
        public DateTime End5
        {
            set { _end5 = value; }
            get { return _end5; }
        }
        public DateTime Start6
        {
            set { _start6 = value; }
            get { return _start6; }
        }
        public DateTime End6
        {
            set { _end6 = value; }
            get { return _end6; }
        }
        public DateTime Start7
        {
            set { _start7 = value; }
            get { return _start7; }
        }
        public DateTime End7
        {
            set { _end7 = value; }
            get { return _end7; }
        }
        public string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }

        public string WeekName
        {
            set { _weekname = value; }
            get { return _weekname; }
        }  
        #endregion Model

        /// <summary>
        /// Unlike ConvertEntity, this path has no try blocks. An empty (DBNull) column is skipped
        /// and keeps its default. A column absent from the row's table makes the DataRow indexer
        /// throw ArgumentException, and unparsable text makes int.Parse or DateTime.Parse throw
        /// FormatException; either one aborts the whole conversion.
        /// </summary>
        public static Gat2_TimeSectD From(System.Data.DataRow dr)
        {
            Gat2_TimeSectD modal = new Gat2_TimeSectD();
            // Each guard covers only the one statement after it, since the if has no braces; a
            // second line added under a guard would run unconditionally.
            if(dr["AutoID"].ToString()!="")
            modal.AutoID = int.Parse(dr["AutoID"].ToString());
            if (dr["GroupID"].ToString() != "")
            modal.GroupID = int.Parse(dr["GroupID"].ToString());
            if (dr["WeekNo"].ToString() != "")
            modal.WeekNo = int.Parse(dr["WeekNo"].ToString());
            if (dr["Start1"].ToString() != "")
            modal.Start1 = DateTime.Parse(dr["Start1"].ToString());
            if (dr["End1"].ToString() != "")
            modal.End1 = DateTime.Parse(dr["End1"].ToString());
            if (dr["Start2"].ToString() != "")
            modal.Start2 = DateTime.Parse(dr["Start2"].ToString());
            if (dr["End2"].ToString() != "")
            modal.End2 = DateTime.Parse(dr["End2"].ToString());
            if (dr["Start3"].ToString() != "")
            modal.Start3 = DateTime.Parse(dr["Start3"].ToString());
            if (dr["End3"].ToString() != "")
            modal.End3 = DateTime.Parse(dr["End3"].ToString());
            if (dr["Start4"].ToString() != "")
            modal.Start4 = DateTime.Parse(dr["Start4"].ToString());
            if (dr["End4"].ToString() != "")
            modal.End4 = DateTime.Parse(dr["End4"].ToString());
            if (dr["Start5"].ToString() != "")
            modal.Start5 = DateTime.Parse(dr["Start5"].ToString());
            if (dr["End5"].ToString() != "")
            modal.End5 = DateTime.Parse(dr["End5"].ToString());
            if (dr["Start6"].ToString() != "")
            modal.Start6 = DateTime.Parse(dr["Start6"].ToString());
            if (dr["End6"].ToString() != "")
            modal.End6 = DateTime.Parse(dr["End6"].ToString());
            if (dr["Start7"].ToString() != "")
            modal.Start7 = DateTime.Parse(dr["Start7"].ToString());
            if (dr["End7"].ToString() != "")
            modal.End7 = DateTime.Parse(dr["End7"].ToString());
            return modal;
        }
    }
}
