/*
 * Holds one record made of three integer values, a start and an end DateTime, and 96 integer
 * values named T0015 through T2400. It builds such records from loosely typed row data. Every
 * construction path funnels into ConvertEntity: the Hashtable constructor calls it directly, the
 * IDataReader constructor first copies the reader's current row into a name-to-value Hashtable,
 * and GetList does the same for each DataTable row. ConvertEntity parses each value from its text
 * form and silently keeps the field's prior value whenever a key is absent or a value fails to
 * parse. The public properties are plain pass-throughs over the private fields.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 根据数据库表结构生成实体类。
    /// </summary>
    [Serializable]
    public class Park_TariffD3
    {
        /// <summary>
        /// These are the backing fields for the record. A freshly constructed instance starts with
        /// every int at 0 and both DateTime fields at DateTime.MinValue, and those defaults remain
        /// whenever ConvertEntity cannot read the matching column. Because the class is marked
        /// Serializable, runtime serializers that honor that attribute copy all of these private
        /// fields, so renaming or removing one changes what gets serialized.
        /// </summary>
        private int _autoid;
        /// <summary>
        /// Filled from the TariffID key. Nothing in this class checks it against any other record,
        /// so it holds whatever the source row held, or 0.
        /// </summary>
        private int _tariffid;
        private int _cycleno;
        /// <summary>
        /// Nothing in the class requires _sttime to precede _endtime. ConvertEntity and the setters
        /// accept any pair, including both left at DateTime.MinValue when the columns are missing
        /// or unparsable.
        /// </summary>
        private DateTime _sttime;
        private DateTime _endtime;
        /// <summary>
        /// This is the first of 96 int fields whose names step by fifteen within each hour, from
        /// 0015 to 2400. Each one is filled only from the Hashtable key with exactly the same
        /// spelling after the T.
        /// </summary>
        private int _t0015;
        private int _t0030;
        private int _t0045;
        private int _t0100;
        private int _t0115;
        private int _t0130;
        private int _t0145;
        private int _t0200;
        private int _t0215;
        private int _t0230;
        private int _t0245;
        private int _t0300;
        private int _t0315;
        private int _t0330;
        private int _t0345;
        private int _t0400;
        private int _t0415;
        private int _t0430;
        private int _t0445;
        private int _t0500;
        private int _t0515;
        private int _t0530;
        private int _t0545;
        private int _t0600;
        private int _t0615;
        private int _t0630;
        private int _t0645;
        private int _t0700;
        private int _t0715;
        private int _t0730;
        private int _t0745;
        private int _t0800;
        private int _t0815;
        private int _t0830;
        private int _t0845;
        private int _t0900;
        private int _t0915;
        private int _t0930;
        private int _t0945;
        private int _t1000;
        private int _t1015;
        private int _t1030;
        private int _t1045;
        private int _t1100;
        private int _t1115;
        private int _t1130;
        private int _t1145;
        private int _t1200;
        private int _t1215;
        private int _t1230;
        private int _t1245;
        private int _t1300;
        private int _t1315;
        private int _t1330;
        private int _t1345;
        private int _t1400;
        private int _t1415;
        private int _t1430;
        private int _t1445;
        private int _t1500;
        private int _t1515;
        private int _t1530;
        private int _t1545;
        private int _t1600;
        private int _t1615;
        private int _t1630;
        private int _t1645;
        private int _t1700;
        private int _t1715;
        private int _t1730;
        private int _t1745;
        private int _t1800;
        private int _t1815;
        private int _t1830;
        private int _t1845;
        private int _t1900;
        private int _t1915;
        private int _t1930;
        private int _t1945;
        private int _t2000;
        private int _t2015;
        private int _t2030;
        private int _t2045;
        private int _t2100;
        private int _t2115;
        private int _t2130;
        private int _t2145;
        private int _t2200;
        private int _t2215;
        private int _t2230;
        private int _t2245;
        private int _t2300;
        private int _t2315;
        private int _t2330;
        private int _t2345;
        /// <summary>
        /// This is the last field of the sequence. The names end at 2400 and have no 0000 entry,
        /// which gives 96 values in all. A field, its ConvertEntity line and its property are
        /// linked only by matching spelling, so adding, renaming or dropping a column means editing
        /// all three places.
        /// </summary>
        private int _t2400;

        /// <summary>
        /// Leaves every int at 0 and both DateTime fields at DateTime.MinValue. Callers can then
        /// fill the record through the setters or by calling ConvertEntity.
        /// </summary>
        public Park_TariffD3() { }

        /// <summary>
        /// 构造实体类
        /// </summary>
        /// <param name="dr">SQLHashTable数据</param>
        public Park_TariffD3(Hashtable dr)
        {
            // A null Hashtable does not throw here: each lookup inside ConvertEntity raises a
            // NullReferenceException that its own catch swallows, so the result is an all-default
            // record. Keys are matched with the Hashtable's default comparer, which is
            // case-sensitive, so a key spelled autoid leaves AutoID at 0.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造实体类
        /// </summary>
        /// <param name="dr">SQLReader数据</param>
        public Park_TariffD3(IDataReader dr)
        {
            // Reads only the row the reader is currently on, through its indexer, so a row must
            // already be positioned. The reader is neither advanced nor closed here and stays
            // owned by the caller.
            Hashtable stHash = new Hashtable();
            // Walks columns by ordinal from 0 to FieldCount minus 1. A reader with zero fields
            // produces an empty Hashtable and therefore an all-default entity.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a repeated key. A result set with two
                // columns of exactly the same name, such as a join returning AutoID twice,
                // therefore makes the constructor fail before ConvertEntity runs. SQL NULL arrives
                // as DBNull.Value, whose text then fails to parse, so the field keeps its default.
                stHash.Add(dr.GetName(i), dr[i]);
            };

            // Conversion starts only after all columns are collected, so a column's position in
            // the reader does not matter, only its name.
            ConvertEntity(stHash);
        }

        /// <summary>
        /// 转换DataTable到实体类列表
        /// </summary>
        /// <param name="dt">DataTable类型的数据</param>
        /// <returns>实体类列表</returns>
        public static IList<Park_TariffD3> GetList(DataTable dt)
        {
            // Result order follows dt.Rows, and a table with no rows yields an empty list rather
            // than null. A null table throws as soon as dt.Rows is read.
            IList<Park_TariffD3> stList = new List<Park_TariffD3>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh Hashtable and a fresh entity are made for each row. A column missing
                // from the table therefore leaves the default in every entity, never the previous
                // row's value.
                Hashtable stHash = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    // A DataTable cannot hold two columns with the same name, so Add does not meet
                    // a duplicate here. Cells are read by column name, and a DBNull cell ends up
                    // leaving the matching field at its default.
                    stHash.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                };
                // Goes through the Hashtable constructor, so every row gets the same lenient
                // parsing. A row whose cells all fail still produces an all-default entity rather
                // than being skipped, so the list length equals dt.Rows.Count.
                stList.Add(new Park_TariffD3(stHash));
            }

            // The concrete type is List, so callers may add or remove items. The entities hold
            // only copied values, so later edits to the DataTable do not reach them.
            return stList;
        }


        /// <summary>
        /// 转换实体类方法
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each column gets its own try/catch, so one bad value skips only that field while the
            // remaining lines still run, and line order has no effect on the outcome. An absent
            // key returns null from the Hashtable indexer, and the resulting
            // NullReferenceException on ToString is swallowed like a parse failure. Nothing is
            // reset first, so calling this on a filled instance overwrites only fields whose
            // values parse and keeps the rest.
            try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            // Ints are parsed from the value's text rather than cast, so any source type works if
            // its text is a whole number. For example, an int 7 and a bigint 7 both become "7" and
            // then 7. A decimal 7.50 becomes "7.50", throws FormatException and leaves the field
            // unchanged.
            try { this._tariffid = Convert.ToInt32(dr["TariffID"].ToString()); }
            catch { }
            // Text out of int range, such as 3000000000, raises OverflowException inside
            // Convert.ToInt32, which is caught, so the field keeps its earlier value. Negative
            // values such as -2 pass unchecked.
            try { this._cycleno = Convert.ToInt32(dr["CycleNo"].ToString()); }
            catch { }
            // Dates make a round trip through text. A DateTime value is turned into a string with
            // the current culture's general format and parsed back, so fractional seconds are
            // dropped: 08:30:15.750 comes back as 08:30:15. A value already stored as text parses
            // only if it matches the current culture's date formats.
            try { this._sttime = Convert.ToDateTime(dr["StTime"].ToString()); }
            catch { }
            // EndTime follows the same path as StTime. No comparison between the two is made here,
            // so an end earlier than the start is stored as given.
            try { this._endtime = Convert.ToDateTime(dr["EndTime"].ToString()); }
            catch { }
            // All 96 T columns below follow one pattern: the value's text must be a whole number.
            // A missing, empty, non-integer or out-of-range value leaves the matching field
            // untouched, with no signal to the caller. Since 0 is also the default, a stored 0 and
            // an unreadable value look the same afterward.
            try { this._t0015 = Convert.ToInt32(dr["T0015"].ToString()); }
            catch { }
            try { this._t0030 = Convert.ToInt32(dr["T0030"].ToString()); }
            catch { }
            try { this._t0045 = Convert.ToInt32(dr["T0045"].ToString()); }
            catch { }
            try { this._t0100 = Convert.ToInt32(dr["T0100"].ToString()); }
            catch { }
            try { this._t0115 = Convert.ToInt32(dr["T0115"].ToString()); }
            catch { }
            try { this._t0130 = Convert.ToInt32(dr["T0130"].ToString()); }
            catch { }
            try { this._t0145 = Convert.ToInt32(dr["T0145"].ToString()); }
            catch { }
            try { this._t0200 = Convert.ToInt32(dr["T0200"].ToString()); }
            catch { }
            try { this._t0215 = Convert.ToInt32(dr["T0215"].ToString()); }
            catch { }
            try { this._t0230 = Convert.ToInt32(dr["T0230"].ToString()); }
            catch { }
            try { this._t0245 = Convert.ToInt32(dr["T0245"].ToString()); }
            catch { }
            try { this._t0300 = Convert.ToInt32(dr["T0300"].ToString()); }
            catch { }
            try { this._t0315 = Convert.ToInt32(dr["T0315"].ToString()); }
            catch { }
            try { this._t0330 = Convert.ToInt32(dr["T0330"].ToString()); }
            catch { }
            try { this._t0345 = Convert.ToInt32(dr["T0345"].ToString()); }
            catch { }
            try { this._t0400 = Convert.ToInt32(dr["T0400"].ToString()); }
            catch { }
            try { this._t0415 = Convert.ToInt32(dr["T0415"].ToString()); }
            catch { }
            try { this._t0430 = Convert.ToInt32(dr["T0430"].ToString()); }
            catch { }
            try { this._t0445 = Convert.ToInt32(dr["T0445"].ToString()); }
            catch { }
            try { this._t0500 = Convert.ToInt32(dr["T0500"].ToString()); }
            catch { }
            try { this._t0515 = Convert.ToInt32(dr["T0515"].ToString()); }
            catch { }
            try { this._t0530 = Convert.ToInt32(dr["T0530"].ToString()); }
            catch { }
            try { this._t0545 = Convert.ToInt32(dr["T0545"].ToString()); }
            catch { }
            try { this._t0600 = Convert.ToInt32(dr["T0600"].ToString()); }
            catch { }
            try { this._t0615 = Convert.ToInt32(dr["T0615"].ToString()); }
            catch { }
            try { this._t0630 = Convert.ToInt32(dr["T0630"].ToString()); }
            catch { }
            try { this._t0645 = Convert.ToInt32(dr["T0645"].ToString()); }
            catch { }
            try { this._t0700 = Convert.ToInt32(dr["T0700"].ToString()); }
            catch { }
            try { this._t0715 = Convert.ToInt32(dr["T0715"].ToString()); }
            catch { }
            try { this._t0730 = Convert.ToInt32(dr["T0730"].ToString()); }
            catch { }
            try { this._t0745 = Convert.ToInt32(dr["T0745"].ToString()); }
            catch { }
            try { this._t0800 = Convert.ToInt32(dr["T0800"].ToString()); }
            catch { }
            try { this._t0815 = Convert.ToInt32(dr["T0815"].ToString()); }
            catch { }
            try { this._t0830 = Convert.ToInt32(dr["T0830"].ToString()); }
            catch { }
            try { this._t0845 = Convert.ToInt32(dr["T0845"].ToString()); }
            catch { }
            try { this._t0900 = Convert.ToInt32(dr["T0900"].ToString()); }
            catch { }
            try { this._t0915 = Convert.ToInt32(dr["T0915"].ToString()); }
            catch { }
            try { this._t0930 = Convert.ToInt32(dr["T0930"].ToString()); }
            catch { }
            try { this._t0945 = Convert.ToInt32(dr["T0945"].ToString()); }
            catch { }
            try { this._t1000 = Convert.ToInt32(dr["T1000"].ToString()); }
            catch { }
            try { this._t1015 = Convert.ToInt32(dr["T1015"].ToString()); }
            catch { }
            try { this._t1030 = Convert.ToInt32(dr["T1030"].ToString()); }
            catch { }
            try { this._t1045 = Convert.ToInt32(dr["T1045"].ToString()); }
            catch { }
            try { this._t1100 = Convert.ToInt32(dr["T1100"].ToString()); }
            catch { }
            try { this._t1115 = Convert.ToInt32(dr["T1115"].ToString()); }
            catch { }
            try { this._t1130 = Convert.ToInt32(dr["T1130"].ToString()); }
            catch { }
            try { this._t1145 = Convert.ToInt32(dr["T1145"].ToString()); }
            catch { }
            // Keys are looked up by exact spelling: a capital T followed by four digits. A column
            // named t1200 or T12:00 is not found, and _t1200 keeps its previous value.
            try { this._t1200 = Convert.ToInt32(dr["T1200"].ToString()); }
            catch { }
            try { this._t1215 = Convert.ToInt32(dr["T1215"].ToString()); }
            catch { }
            try { this._t1230 = Convert.ToInt32(dr["T1230"].ToString()); }
            catch { }
            try { this._t1245 = Convert.ToInt32(dr["T1245"].ToString()); }
            catch { }
            try { this._t1300 = Convert.ToInt32(dr["T1300"].ToString()); }
            catch { }
            try { this._t1315 = Convert.ToInt32(dr["T1315"].ToString()); }
            catch { }
            try { this._t1330 = Convert.ToInt32(dr["T1330"].ToString()); }
            catch { }
            try { this._t1345 = Convert.ToInt32(dr["T1345"].ToString()); }
            catch { }
            try { this._t1400 = Convert.ToInt32(dr["T1400"].ToString()); }
            catch { }
            try { this._t1415 = Convert.ToInt32(dr["T1415"].ToString()); }
            catch { }
            try { this._t1430 = Convert.ToInt32(dr["T1430"].ToString()); }
            catch { }
            try { this._t1445 = Convert.ToInt32(dr["T1445"].ToString()); }
            catch { }
            try { this._t1500 = Convert.ToInt32(dr["T1500"].ToString()); }
            catch { }
            try { this._t1515 = Convert.ToInt32(dr["T1515"].ToString()); }
            catch { }
            try { this._t1530 = Convert.ToInt32(dr["T1530"].ToString()); }
            catch { }
            try { this._t1545 = Convert.ToInt32(dr["T1545"].ToString()); }
            catch { }
            try { this._t1600 = Convert.ToInt32(dr["T1600"].ToString()); }
            catch { }
            try { this._t1615 = Convert.ToInt32(dr["T1615"].ToString()); }
            catch { }
            try { this._t1630 = Convert.ToInt32(dr["T1630"].ToString()); }
            catch { }
            try { this._t1645 = Convert.ToInt32(dr["T1645"].ToString()); }
            catch { }
            try { this._t1700 = Convert.ToInt32(dr["T1700"].ToString()); }
            catch { }
            try { this._t1715 = Convert.ToInt32(dr["T1715"].ToString()); }
            catch { }
            try { this._t1730 = Convert.ToInt32(dr["T1730"].ToString()); }
            catch { }
            try { this._t1745 = Convert.ToInt32(dr["T1745"].ToString()); }
            catch { }
            try { this._t1800 = Convert.ToInt32(dr["T1800"].ToString()); }
            catch { }
            try { this._t1815 = Convert.ToInt32(dr["T1815"].ToString()); }
            catch { }
            try { this._t1830 = Convert.ToInt32(dr["T1830"].ToString()); }
            catch { }
            try { this._t1845 = Convert.ToInt32(dr["T1845"].ToString()); }
            catch { }
            try { this._t1900 = Convert.ToInt32(dr["T1900"].ToString()); }
            catch { }
            try { this._t1915 = Convert.ToInt32(dr["T1915"].ToString()); }
            catch { }
            try { this._t1930 = Convert.ToInt32(dr["T1930"].ToString()); }
            catch { }
            try { this._t1945 = Convert.ToInt32(dr["T1945"].ToString()); }
            catch { }
            try { this._t2000 = Convert.ToInt32(dr["T2000"].ToString()); }
            catch { }
            try { this._t2015 = Convert.ToInt32(dr["T2015"].ToString()); }
            catch { }
            try { this._t2030 = Convert.ToInt32(dr["T2030"].ToString()); }
            catch { }
            try { this._t2045 = Convert.ToInt32(dr["T2045"].ToString()); }
            catch { }
            try { this._t2100 = Convert.ToInt32(dr["T2100"].ToString()); }
            catch { }
            try { this._t2115 = Convert.ToInt32(dr["T2115"].ToString()); }
            catch { }
            try { this._t2130 = Convert.ToInt32(dr["T2130"].ToString()); }
            catch { }
            try { this._t2145 = Convert.ToInt32(dr["T2145"].ToString()); }
            catch { }
            try { this._t2200 = Convert.ToInt32(dr["T2200"].ToString()); }
            catch { }
            try { this._t2215 = Convert.ToInt32(dr["T2215"].ToString()); }
            catch { }
            try { this._t2230 = Convert.ToInt32(dr["T2230"].ToString()); }
            catch { }
            try { this._t2245 = Convert.ToInt32(dr["T2245"].ToString()); }
            catch { }
            try { this._t2300 = Convert.ToInt32(dr["T2300"].ToString()); }
            catch { }
            try { this._t2315 = Convert.ToInt32(dr["T2315"].ToString()); }
            catch { }
            try { this._t2330 = Convert.ToInt32(dr["T2330"].ToString()); }
            catch { }
            try { this._t2345 = Convert.ToInt32(dr["T2345"].ToString()); }
            catch { }
            // The last key read is T2400. A source that names its final column T0000 instead
            // matches no line here, so its value reaches no field.
            try { this._t2400 = Convert.ToInt32(dr["T2400"].ToString()); }
            catch { }
        }

        #region Public Properties

        /// <summary>
        /// AutoID
        /// </summary>
        public virtual int AutoID
        {
            // Properties are plain pass-throughs with no validation. They are virtual, so a
            // subclass may override any of them, but ConvertEntity writes the private fields
            // directly and therefore bypasses any override.
            set { _autoid = value; }
            get { return _autoid; }
        }

        /// <summary>
        /// TariffID
        /// </summary>
        public virtual int TariffID
        {
            set { _tariffid = value; }
            get { return _tariffid; }
        }

        /// <summary>
        /// CycleNo
        /// </summary>
        public virtual int CycleNo
        {
            // No range is enforced, so zero or negative numbers are stored as given.
            set { _cycleno = value; }
            get { return _cycleno; }
        }

        /// <summary>
        /// StTime
        /// </summary>
        public virtual DateTime StTime
        {
            // The setter stores any DateTime. DateTime.MinValue is also what remains when
            // ConvertEntity could not read StTime, so this property alone cannot tell an unset
            // start from a real one.
            set { _sttime = value; }
            get { return _sttime; }
        }

        /// <summary>
        /// EndTime
        /// </summary>
        public virtual DateTime EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }

        /// <summary>
        /// T0015
        /// </summary>
        public virtual int T0015
        {
            // T0015 through T2400 map one-to-one to the fields and columns of the same name.
            // Setting one here changes only the in-memory object.
            set { _t0015 = value; }
            get { return _t0015; }
        }

        /// <summary>
        /// T0030
        /// </summary>
        public virtual int T0030
        {
            set { _t0030 = value; }
            get { return _t0030; }
        }

        /// <summary>
        /// T0045
        /// </summary>
        public virtual int T0045
        {
            set { _t0045 = value; }
            get { return _t0045; }
        }

        /// <summary>
        /// T0100
        /// </summary>
        public virtual int T0100
        {
            set { _t0100 = value; }
            get { return _t0100; }
        }

        /// <summary>
        /// T0115
        /// </summary>
        public virtual int T0115
        {
            set { _t0115 = value; }
            get { return _t0115; }
        }

        /// <summary>
        /// T0130
        /// </summary>
        public virtual int T0130
        {
            set { _t0130 = value; }
            get { return _t0130; }
        }

        /// <summary>
        /// T0145
        /// </summary>
        public virtual int T0145
        {
            set { _t0145 = value; }
            get { return _t0145; }
        }

        /// <summary>
        /// T0200
        /// </summary>
        public virtual int T0200
        {
            set { _t0200 = value; }
            get { return _t0200; }
        }

        /// <summary>
        /// T0215
        /// </summary>
        public virtual int T0215
        {
            set { _t0215 = value; }
            get { return _t0215; }
        }

        /// <summary>
        /// T0230
        /// </summary>
        public virtual int T0230
        {
            set { _t0230 = value; }
            get { return _t0230; }
        }

        /// <summary>
        /// T0245
        /// </summary>
        public virtual int T0245
        {
            set { _t0245 = value; }
            get { return _t0245; }
        }

        /// <summary>
        /// T0300
        /// </summary>
        public virtual int T0300
        {
            set { _t0300 = value; }
            get { return _t0300; }
        }

        /// <summary>
        /// T0315
        /// </summary>
        public virtual int T0315
        {
            set { _t0315 = value; }
            get { return _t0315; }
        }

        /// <summary>
        /// T0330
        /// </summary>
        public virtual int T0330
        {
            set { _t0330 = value; }
            get { return _t0330; }
        }

        /// <summary>
        /// T0345
        /// </summary>
        public virtual int T0345
        {
            set { _t0345 = value; }
            get { return _t0345; }
        }

        /// <summary>
        /// T0400
        /// </summary>
        public virtual int T0400
        {
            set { _t0400 = value; }
            get { return _t0400; }
        }

        /// <summary>
        /// T0415
        /// </summary>
        public virtual int T0415
        {
            set { _t0415 = value; }
            get { return _t0415; }
        }

        /// <summary>
        /// T0430
        /// </summary>
        public virtual int T0430
        {
            set { _t0430 = value; }
            get { return _t0430; }
        }

        /// <summary>
        /// T0445
        /// </summary>
        public virtual int T0445
        {
            set { _t0445 = value; }
            get { return _t0445; }
        }

        /// <summary>
        /// T0500
        /// </summary>
        public virtual int T0500
        {
            set { _t0500 = value; }
            get { return _t0500; }
        }

        /// <summary>
        /// T0515
        /// </summary>
        public virtual int T0515
        {
            set { _t0515 = value; }
            get { return _t0515; }
        }

        /// <summary>
        /// T0530
        /// </summary>
        public virtual int T0530
        {
            set { _t0530 = value; }
            get { return _t0530; }
        }

        /// <summary>
        /// T0545
        /// </summary>
        public virtual int T0545
        {
            set { _t0545 = value; }
            get { return _t0545; }
        }

        /// <summary>
        /// T0600
        /// </summary>
        public virtual int T0600
        {
            set { _t0600 = value; }
            get { return _t0600; }
        }

        /// <summary>
        /// T0615
        /// </summary>
        public virtual int T0615
        {
            set { _t0615 = value; }
            get { return _t0615; }
        }

        /// <summary>
        /// T0630
        /// </summary>
        public virtual int T0630
        {
            set { _t0630 = value; }
            get { return _t0630; }
        }

        /// <summary>
        /// T0645
        /// </summary>
        public virtual int T0645
        {
            set { _t0645 = value; }
            get { return _t0645; }
        }

        /// <summary>
        /// T0700
        /// </summary>
        public virtual int T0700
        {
            set { _t0700 = value; }
            get { return _t0700; }
        }

        /// <summary>
        /// T0715
        /// </summary>
        public virtual int T0715
        {
            set { _t0715 = value; }
            get { return _t0715; }
        }

        /// <summary>
        /// T0730
        /// </summary>
        public virtual int T0730
        {
            set { _t0730 = value; }
            get { return _t0730; }
        }

        /// <summary>
        /// T0745
        /// </summary>
        public virtual int T0745
        {
            set { _t0745 = value; }
            get { return _t0745; }
        }

        /// <summary>
        /// T0800
        /// </summary>
        public virtual int T0800
        {
            set { _t0800 = value; }
            get { return _t0800; }
        }

        /// <summary>
        /// T0815
        /// </summary>
        public virtual int T0815
        {
            set { _t0815 = value; }
            get { return _t0815; }
        }

        /// <summary>
        /// T0830
        /// </summary>
        public virtual int T0830
        {
            set { _t0830 = value; }
            get { return _t0830; }
        }

        /// <summary>
        /// T0845
        /// </summary>
        public virtual int T0845
        {
            set { _t0845 = value; }
            get { return _t0845; }
        }

        /// <summary>
        /// T0900
        /// </summary>
        public virtual int T0900
        {
            set { _t0900 = value; }
            get { return _t0900; }
        }

        /// <summary>
        /// T0915
        /// </summary>
        public virtual int T0915
        {
            set { _t0915 = value; }
            get { return _t0915; }
        }

        /// <summary>
        /// T0930
        /// </summary>
        public virtual int T0930
        {
            set { _t0930 = value; }
            get { return _t0930; }
        }

        /// <summary>
        /// T0945
        /// </summary>
        public virtual int T0945
        {
            set { _t0945 = value; }
            get { return _t0945; }
        }

        /// <summary>
        /// T1000
        /// </summary>
        public virtual int T1000
        {
            set { _t1000 = value; }
            get { return _t1000; }
        }

        /// <summary>
        /// T1015
        /// </summary>
        public virtual int T1015
        {
            set { _t1015 = value; }
            get { return _t1015; }
        }

        /// <summary>
        /// T1030
        /// </summary>
        public virtual int T1030
        {
            set { _t1030 = value; }
            get { return _t1030; }
        }

        /// <summary>
        /// T1045
        /// </summary>
        public virtual int T1045
        {
            set { _t1045 = value; }
            get { return _t1045; }
        }

        /// <summary>
        /// T1100
        /// </summary>
        public virtual int T1100
        {
            set { _t1100 = value; }
            get { return _t1100; }
        }

        /// <summary>
        /// T1115
        /// </summary>
        public virtual int T1115
        {
            set { _t1115 = value; }
            get { return _t1115; }
        }

        /// <summary>
        /// T1130
        /// </summary>
        public virtual int T1130
        {
            set { _t1130 = value; }
            get { return _t1130; }
        }

        /// <summary>
        /// T1145
        /// </summary>
        public virtual int T1145
        {
            set { _t1145 = value; }
            get { return _t1145; }
        }

        /// <summary>
        /// T1200
        /// </summary>
        public virtual int T1200
        {
            set { _t1200 = value; }
            get { return _t1200; }
        }

        /// <summary>
        /// T1215
        /// </summary>
        public virtual int T1215
        {
            set { _t1215 = value; }
            get { return _t1215; }
        }

        /// <summary>
        /// T1230
        /// </summary>
        public virtual int T1230
        {
            set { _t1230 = value; }
            get { return _t1230; }
        }

        /// <summary>
        /// T1245
        /// </summary>
        public virtual int T1245
        {
            set { _t1245 = value; }
            get { return _t1245; }
        }

        /// <summary>
        /// T1300
        /// </summary>
        public virtual int T1300
        {
            set { _t1300 = value; }
            get { return _t1300; }
        }

        /// <summary>
        /// T1315
        /// </summary>
        public virtual int T1315
        {
            set { _t1315 = value; }
            get { return _t1315; }
        }

        /// <summary>
        /// T1330
        /// </summary>
        public virtual int T1330
        {
            set { _t1330 = value; }
            get { return _t1330; }
        }

        /// <summary>
        /// T1345
        /// </summary>
        public virtual int T1345
        {
            set { _t1345 = value; }
            get { return _t1345; }
        }

        /// <summary>
        /// T1400
        /// </summary>
        public virtual int T1400
        {
            set { _t1400 = value; }
            get { return _t1400; }
        }

        /// <summary>
        /// T1415
        /// </summary>
        public virtual int T1415
        {
            set { _t1415 = value; }
            get { return _t1415; }
        }

        /// <summary>
        /// T1430
        /// </summary>
        public virtual int T1430
        {
            set { _t1430 = value; }
            get { return _t1430; }
        }

        /// <summary>
        /// T1445
        /// </summary>
        public virtual int T1445
        {
            set { _t1445 = value; }
            get { return _t1445; }
        }

        /// <summary>
        /// T1500
        /// </summary>
        public virtual int T1500
        {
            set { _t1500 = value; }
            get { return _t1500; }
        }

        /// <summary>
        /// T1515
        /// </summary>
        public virtual int T1515
        {
            set { _t1515 = value; }
            get { return _t1515; }
        }

        /// <summary>
        /// T1530
        /// </summary>
        public virtual int T1530
        {
            set { _t1530 = value; }
            get { return _t1530; }
        }

        /// <summary>
        /// T1545
        /// </summary>
        public virtual int T1545
        {
            set { _t1545 = value; }
            get { return _t1545; }
        }

        /// <summary>
        /// T1600
        /// </summary>
        public virtual int T1600
        {
            set { _t1600 = value; }
            get { return _t1600; }
        }

        /// <summary>
        /// T1615
        /// </summary>
        public virtual int T1615
        {
            set { _t1615 = value; }
            get { return _t1615; }
        }

        /// <summary>
        /// T1630
        /// </summary>
        public virtual int T1630
        {
            set { _t1630 = value; }
            get { return _t1630; }
        }

        /// <summary>
        /// T1645
        /// </summary>
        public virtual int T1645
        {
            set { _t1645 = value; }
            get { return _t1645; }
        }

        /// <summary>
        /// T1700
        /// </summary>
        public virtual int T1700
        {
            set { _t1700 = value; }
            get { return _t1700; }
        }

        /// <summary>
        /// T1715
        /// </summary>
        public virtual int T1715
        {
            set { _t1715 = value; }
            get { return _t1715; }
        }

        /// <summary>
        /// T1730
        /// </summary>
        public virtual int T1730
        {
            set { _t1730 = value; }
            get { return _t1730; }
        }

        /// <summary>
        /// T1745
        /// </summary>
        public virtual int T1745
        {
            set { _t1745 = value; }
            get { return _t1745; }
        }

        /// <summary>
        /// T1800
        /// </summary>
        public virtual int T1800
        {
            set { _t1800 = value; }
            get { return _t1800; }
        }

        /// <summary>
        /// T1815
        /// </summary>
        public virtual int T1815
        {
            set { _t1815 = value; }
            get { return _t1815; }
        }

        /// <summary>
        /// T1830
        /// </summary>
        public virtual int T1830
        {
            set { _t1830 = value; }
            get { return _t1830; }
        }

        /// <summary>
        /// T1845
        /// </summary>
        public virtual int T1845
        {
            set { _t1845 = value; }
            get { return _t1845; }
        }

        /// <summary>
        /// T1900
        /// </summary>
        public virtual int T1900
        {
            set { _t1900 = value; }
            get { return _t1900; }
        }

        /// <summary>
        /// T1915
        /// </summary>
        public virtual int T1915
        {
            set { _t1915 = value; }
            get { return _t1915; }
        }

        /// <summary>
        /// T1930
        /// </summary>
        public virtual int T1930
        {
            set { _t1930 = value; }
            get { return _t1930; }
        }

        /// <summary>
        /// T1945
        /// </summary>
        public virtual int T1945
        {
            set { _t1945 = value; }
            get { return _t1945; }
        }

        /// <summary>
        /// T2000
        /// </summary>
        public virtual int T2000
        {
            set { _t2000 = value; }
            get { return _t2000; }
        }

        /// <summary>
        /// T2015
        /// </summary>
        public virtual int T2015
        {
            set { _t2015 = value; }
            get { return _t2015; }
        }

        /// <summary>
        /// T2030
        /// </summary>
        public virtual int T2030
        {
            set { _t2030 = value; }
            get { return _t2030; }
        }

        /// <summary>
        /// T2045
        /// </summary>
        public virtual int T2045
        {
            set { _t2045 = value; }
            get { return _t2045; }
        }

        /// <summary>
        /// T2100
        /// </summary>
        public virtual int T2100
        {
            set { _t2100 = value; }
            get { return _t2100; }
        }

        /// <summary>
        /// T2115
        /// </summary>
        public virtual int T2115
        {
            set { _t2115 = value; }
            get { return _t2115; }
        }

        /// <summary>
        /// T2130
        /// </summary>
        public virtual int T2130
        {
            set { _t2130 = value; }
            get { return _t2130; }
        }

        /// <summary>
        /// T2145
        /// </summary>
        public virtual int T2145
        {
            set { _t2145 = value; }
            get { return _t2145; }
        }

        /// <summary>
        /// T2200
        /// </summary>
        public virtual int T2200
        {
            set { _t2200 = value; }
            get { return _t2200; }
        }

        /// <summary>
        /// T2215
        /// </summary>
        public virtual int T2215
        {
            set { _t2215 = value; }
            get { return _t2215; }
        }

        /// <summary>
        /// T2230
        /// </summary>
        public virtual int T2230
        {
            set { _t2230 = value; }
            get { return _t2230; }
        }

        /// <summary>
        /// T2245
        /// </summary>
        public virtual int T2245
        {
            set { _t2245 = value; }
            get { return _t2245; }
        }

        /// <summary>
        /// T2300
        /// </summary>
        public virtual int T2300
        {
            set { _t2300 = value; }
            get { return _t2300; }
        }

        /// <summary>
        /// T2315
        /// </summary>
        public virtual int T2315
        {
            set { _t2315 = value; }
            get { return _t2315; }
        }

        /// <summary>
        /// T2330
        /// </summary>
        public virtual int T2330
        {
            set { _t2330 = value; }
            get { return _t2330; }
        }

        /// <summary>
        /// T2345
        /// </summary>
        public virtual int T2345
        {
            set { _t2345 = value; }
            get { return _t2345; }
        }

        /// <summary>
        /// T2400
        /// </summary>
        public virtual int T2400
        {
            // This is the final property of the set. The class has 101 public properties in total:
            // five record values followed by the 96 T values.
            set { _t2400 = value; }
            get { return _t2400; }
        }
        #endregion
    }
}
