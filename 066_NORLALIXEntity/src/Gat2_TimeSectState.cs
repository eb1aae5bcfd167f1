/*
 * Carries a time-section schedule for one controller number and week number. The schedule is eight
 * numbered slots, each with a start, an end, an integer state and a busy-mode flag, plus the
 * last-modifier id and time. An instance can be built empty and filled through setters, built from
 * a Hashtable of column values, or built from the current record of an IDataReader. The reader
 * path copies every column into a Hashtable and then runs the same ConvertEntity as the Hashtable
 * path. ConvertEntity handles each field separately, so a record that only partly matches still
 * yields an object with the matched fields set. Unlike the grant and group entities, it holds no
 * creator fields.
 */
using System;

namespace NORLALIX.Entity
{
    public class Gat2_TimeSectState
    {
        /// <summary>
        /// Filled only from the AutoID key; this class never generates it.
        /// </summary>
        private Int32 _AutoID;
        private String _ControllerNo;
        private Int32 _WeekNo;
        private String _WeekName;
        /// <summary>
        /// Start1 through End8, State1 through State8 and BusyMode1 through BusyMode8 form eight
        /// parallel slots. They are separate fields, so code that walks the slots must name each
        /// one. Nothing here requires a Start to come before its End.
        /// </summary>
        private DateTime _Start1;
        private DateTime _End1;
        private Int32 _State1;
        private Boolean _BusyMode1;
        private DateTime _Start2;
        private DateTime _End2;
        private Int32 _State2;
        private Boolean _BusyMode2;
        private DateTime _Start3;
        private DateTime _End3;
        private Int32 _State3;
        private Boolean _BusyMode3;
        private DateTime _Start4;
        private DateTime _End4;
        private Int32 _State4;
        private Boolean _BusyMode4;
        private DateTime _Start5;
        private DateTime _End5;
        private Boolean _BusyMode5;
        private Int32 _State5;
        private DateTime _Start6;
        private DateTime _End6;
        private Int32 _State6;
        private Boolean _BusyMode6;
        private DateTime _Start7;
        private DateTime _End7;
        private Int32 _State7;
        private Boolean _BusyMode7;
        private DateTime _Start8;
        private DateTime _End8;
        private Int32 _State8;
        private Boolean _BusyMode8;
        /// <summary>
        /// Apart from AutoID, these are the only audit values this entity carries.
        /// </summary>
        private Int32 _LMOperID;
        private DateTime _LMDateTime;

        /// <summary>
        /// Leaves strings null, integers 0, flags false and every DateTime at DateTime.MinValue
        /// until they are set.
        /// </summary>
        public Gat2_TimeSectState()
        {
        }

        public Gat2_TimeSectState(System.Collections.Hashtable dr)
        {
	        this.ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current record, so Read must already have returned true. Column
        /// names go in exactly as the reader reports them. Two columns with the same name, as a
        /// join can produce, make Hashtable.Add throw ArgumentException, and nothing here catches
        /// it.
        /// </summary>
        public Gat2_TimeSectState(System.Data.IDataReader dr)
        {
	        System.Collections.Hashtable value=new System.Collections.Hashtable();
	        for(int i = 0; i < dr.FieldCount; i++)
	        {
	            // A SQL NULL arrives as DBNull.Value. ConvertEntity cannot convert it to any field
	            // type, so that field keeps its default.
	            value.Add(dr.GetName(i), dr[i]);
	        }
	        this.ConvertEntity(value);
        }

        /// <summary>
        /// Calling this again on a filled object overwrites only the fields that convert, and the
        /// rest keep their earlier values. The exception is a string field whose key is missing,
        /// which is set to null.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            // Numbers go through text. A stored 12 becomes "12" and then 12, while 12.5 fails with
            // FormatException and leaves AutoID unchanged.
            try{ this._AutoID = System.Convert.ToInt32(dr["AutoID"].ToString()); }catch{}
            // ControllerNo and WeekName are cast directly, so a non-string value such as an
            // integer throws InvalidCastException and the field keeps its prior value.
            try{ this._ControllerNo = (String)dr["ControllerNo"]; }catch{}
            try{ this._WeekNo = System.Convert.ToInt32(dr["WeekNo"].ToString()); }catch{}
            try{ this._WeekName = (String)dr["WeekName"]; }catch{}
            // A time-only value whose text is 08:30:00 parses as 08:30 on the current date. A full
            // date-time parses in the current culture, and its fractional seconds are already lost
            // by ToString.
            try{ this._Start1 = System.Convert.ToDateTime(dr["Start1"].ToString()); }catch{}
            try{ this._End1 = System.Convert.ToDateTime(dr["End1"].ToString()); }catch{}
            try{ this._State1 = System.Convert.ToInt32(dr["State1"].ToString()); }catch{}
            // Convert.ToBoolean on a string accepts only True or False, ignoring case and
            // surrounding spaces, so a value read as bool converts. An integer 1 becomes "1",
            // throws FormatException, and leaves the flag at its prior value, which is false on a
            // new object.
            try{ this._BusyMode1 = System.Convert.ToBoolean(dr["BusyMode1"].ToString()); }catch{}
            try{ this._Start2 = System.Convert.ToDateTime(dr["Start2"].ToString()); }catch{}
            try{ this._End2 = System.Convert.ToDateTime(dr["End2"].ToString()); }catch{}
            try{ this._State2 = System.Convert.ToInt32(dr["State2"].ToString()); }catch{}
            try{ this._BusyMode2 = System.Convert.ToBoolean(dr["BusyMode2"].ToString()); }catch{}
            try{ this._Start3 = System.Convert.ToDateTime(dr["Start3"].ToString()); }catch{}
            try{ this._End3 = System.Convert.ToDateTime(dr["End3"].ToString()); }catch{}
            try{ this._State3 = System.Convert.ToInt32(dr["State3"].ToString()); }catch{}
            try{ this._BusyMode3 = System.Convert.ToBoolean(dr["BusyMode3"].ToString()); }catch{}
            try{ this._Start4 = System.Convert.ToDateTime(dr["Start4"].ToString()); }catch{}
            try{ this._End4 = System.Convert.ToDateTime(dr["End4"].ToString()); }catch{}
            try{ this._State4 = System.Convert.ToInt32(dr["State4"].ToString()); }catch{}
            try{ this._BusyMode4 = System.Convert.ToBoolean(dr["BusyMode4"].ToString()); }catch{}
            try{ this._Start5 = System.Convert.ToDateTime(dr["Start5"].ToString()); }catch{}
            try{ this._End5 = System.Convert.ToDateTime(dr["End5"].ToString()); }catch{}
            // Slot five reads State before BusyMode like the other slots, even though its fields
            // are declared in the other order; the order has no effect on the result.
            try{ this._State5 = System.Convert.ToInt32(dr["State5"].ToString()); }catch{}
            try{ this._BusyMode5 = System.Convert.ToBoolean(dr["BusyMode5"].ToString()); }catch{}
            try{ this._Start6 = System.Convert.ToDateTime(dr["Start6"].ToString()); }catch{}
            try{ this._End6 = System.Convert.ToDateTime(dr["End6"].ToString()); }catch{}
            try{ this._State6 = System.Convert.ToInt32(dr["State6"].ToString()); }catch{}
            try{ this._BusyMode6 = System.Convert.ToBoolean(dr["BusyMode6"].ToString()); }catch{}
            try{ this._Start7 = System.Convert.ToDateTime(dr["Start7"].ToString()); }catch{}
            try{ this._End7 = System.Convert.ToDateTime(dr["End7"].ToString()); }catch{}
            try{ this._State7 = System.Convert.ToInt32(dr["State7"].ToString()); }catch{}
            try{ this._BusyMode7 = System.Convert.ToBoolean(dr["BusyMode7"].ToString()); }catch{}
            try{ this._Start8 = System.Convert.ToDateTime(dr["Start8"].ToString()); }catch{}
            try{ this._End8 = System.Convert.ToDateTime(dr["End8"].ToString()); }catch{}
            try{ this._State8 = System.Convert.ToInt32(dr["State8"].ToString()); }catch{}
            try{ this._BusyMode8 = System.Convert.ToBoolean(dr["BusyMode8"].ToString()); }catch{}
            // An unconvertible LMOperID stays 0 on a new object, which cannot be told apart from
            // an operator id of 0.
            try{ this._LMOperID = System.Convert.ToInt32(dr["LMOperID"].ToString()); }catch{}
            try{ this._LMDateTime = System.Convert.ToDateTime(dr["LMDateTime"].ToString()); }catch{}
        }
        public Int32 AutoID
        {
            get { return this._AutoID; }
            set { this._AutoID = value; }
        }
        public String ControllerNo
        {
            get { return this._ControllerNo; }
            set { this._ControllerNo = value; }
        }
        public Int32 WeekNo
        {
            get { return this._WeekNo; }
            set { this._WeekNo = value; }
        }
        public String WeekName
        {
            get { return this._WeekName; }
            set { this._WeekName = value; }
        }
        /// <summary>
        /// The accessors do no validation, so a setter accepts an End earlier than its Start and
        /// any State integer.
        /// </summary>
        public DateTime Start1
        {
            get { return this._Start1; }
            set { this._Start1 = value; }
        }
        public DateTime End1
        {
            get { return this._End1; }
            set { this._End1 = value; }
        }
        public Int32 State1
        {
            get { return this._State1; }
            set { this._State1 = value; }
        }
        public Boolean BusyMode1
        {
            get { return this._BusyMode1; }
            set { this._BusyMode1 = value; }
        }
        public DateTime Start2
        {
            get { return this._Start2; }
            set { this._Start2 = value; }
        }
        public DateTime End2
        {
            get { return this._End2; }
            set { this._End2 = value; }
        }
        public Int32 State2
        {
            get { return this._State2; }
            set { this._State2 = value; }
        }
        public Boolean BusyMode2
        {
            get { return this._BusyMode2; }
            set { this._BusyMode2 = value; }
        }
        public DateTime Start3
        {
            get { return this._Start3; }
            set { this._Start3 = value; }
        }
        public DateTime End3
        {
            get { return this._End3; }
            set { this._End3 = value; }
        }
        public Int32 State3
        {
            get { return this._State3; }
            set { this._State3 = value; }
        }
        public Boolean BusyMode3
        {
            get { return this._BusyMode3; }
            set { this._BusyMode3 = value; }
        }
        public DateTime Start4
        {
            get { return this._Start4; }
            set { this._Start4 = value; }
        }
        public DateTime End4
        {
            get { return this._End4; }
            set { this._End4 = value; }
        }
        public Int32 State4
        {
            get { return this._State4; }
            set { this._State4 = value; }
        }
        public Boolean BusyMode4
        {
            get { return this._BusyMode4; }
            set { this._BusyMode4 = value; }
        }
        public DateTime Start5
        {
            get { return this._Start5; }
            set { this._Start5 = value; }
        }
        public DateTime End5
        {
            get { return this._End5; }
            set { this._End5 = value; }
        }
        /// <summary>
        /// The property order for slot five follows its field order; callers reach the values by
        /// name, so the order does not matter.
        /// </summary>
        public Boolean BusyMode5
        {
            get { return this._BusyMode5; }
            set { this._BusyMode5 = value; }
        }
        public Int32 State5
        {
            get { return this._State5; }
            set { this._State5 = value; }
        }
        public DateTime Start6
        {
            get { return this._Start6; }
            set { this._Start6 = value; }
        }
        public DateTime End6
        {
            get { return this._End6; }
            set { this._End6 = value; }
        }
        public Int32 State6
        {
            get { return this._State6; }
            set { this._State6 = value; }
        }
        public Boolean BusyMode6
        {
            get { return this._BusyMode6; }
            set { this._BusyMode6 = value; }
        }
        public DateTime Start7
        {
            get { return this._Start7; }
            set { this._Start7 = value; }
        }
        public DateTime End7
        {
            get { return this._End7; }
            set { this._End7 = value; }
        }
        public Int32 State7
        {
            get { return this._State7; }
            set { this._State7 = value; }
        }
        public Boolean BusyMode7
        {
            get { return this._BusyMode7; }
            set { this._BusyMode7 = value; }
        }
        public DateTime Start8
        {
            get { return this._Start8; }
            set { this._Start8 = value; }
        }
        public DateTime End8
        {
            get { return this._End8; }
            set { this._End8 = value; }
        }
        public Int32 State8
        {
            get { return this._State8; }
            set { this._State8 = value; }
        }
        public Boolean BusyMode8
        {
            get { return this._BusyMode8; }
            set { this._BusyMode8 = value; }
        }
        /// <summary>
        /// No setter in this class touches these values when a slot changes. They change only when
        /// assigned directly or reloaded through ConvertEntity.
        /// </summary>
        public Int32 LMOperID
        {
            get { return this._LMOperID; }
            set { this._LMOperID = value; }
        }
        /// <summary>
        /// DateTime.MinValue until it is set or loaded.
        /// </summary>
        public DateTime LMDateTime
        {
            get { return this._LMDateTime; }
            set { this._LMDateTime = value; }
        }
    }
}
