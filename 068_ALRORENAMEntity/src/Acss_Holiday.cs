/*
 * Loads holiday definitions from database rows into typed objects. A DataTable row or the reader's
 * current row is copied into a Hashtable keyed by column name and handed to ConvertEntity, which
 * fills each field from its column. A holiday's span is kept as separate start and end month, day
 * and time values rather than as one pair of dates. ConvertEntity applies no check that these form
 * a valid date or that the end follows the start. Conversion failures are swallowed per column,
 * leaving the field at its previous value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using ALROREN.AM.Entity;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_Holiday
    {
        public Acss_Holiday()
        {
        }
        public Acss_Holiday( Hashtable dr )
        {
            ConvertEntity( dr );
        }
        /// <summary>
        /// Reads the current row only, so call Read on the reader first. Column names must be
        /// distinct, because Hashtable.Add throws on a duplicate key and the exception reaches the
        /// caller.
        /// </summary>
        public Acss_Holiday( IDataReader dr )
        {
            var ht = new Hashtable();
            for ( var i = 0; i < dr.FieldCount; i++ )
            {
                ht.Add( dr.GetName( i ), dr[ i ] );
            }
            ConvertEntity( ht );
        }
        /// <summary>
        /// Produces the same objects as the Hashtable constructor, one per row and in row order; an
        /// empty table returns an empty list.
        /// </summary>
        public static IList<Acss_Holiday> GetList( DataTable dt )
        {
            IList<Acss_Holiday> list = new List<Acss_Holiday>();
            for ( var i = 0; i < dt.Rows.Count; i++ )
            {
                var ht = new Hashtable();
                foreach ( DataColumn dr in dt.Columns )
                {
                    ht.Add( dr.ColumnName, dt.Rows[ i ][ dr.ColumnName ] );
                }
                list.Add( new Acss_Holiday( ht ) );
            }
            return list;
        }
        /// <summary>
        /// Each column sits in its own try block, so a missing or unconvertible column affects only
        /// its own field. Calling this on an existing instance updates just the columns that
        /// convert and keeps the old values of the rest.
        /// </summary>
        public void ConvertEntity( Hashtable dr )
        {
            try
            {
                // Numbers go through their text form: an int 12 or a string "12" both yield 12.
                // DBNull gives "" and makes Convert.ToInt32 throw, leaving AutoID unchanged, which
                // is 0 on a fresh object.
                this._autoid = Convert.ToInt32( dr[ "AutoID" ].ToString() );
            }
            catch
            { }
            try
            {
                this._holidayname = dr[ "HolidayName" ].ToString();
            }
            catch
            { }
            try
            {
                this._levelno = Convert.ToInt32( dr[ "LevelNo" ].ToString() );
            }
            catch
            { }
            try
            {
                // There is no range check: StMonth accepts any integer that parses, such as 0 or
                // 13, and StDay is not checked against the month.
                this._stmonth = Convert.ToInt32( dr[ "StMonth" ].ToString() );
            }
            catch
            { }
            try
            {
                this._stday = Convert.ToInt32( dr[ "StDay" ].ToString() );
            }
            catch
            { }
            try
            {
                // The value is turned into text and parsed back with the current culture. If that
                // text carries only a time, such as "08:30", the parsed DateTime takes the current
                // date.
                this._sttime = Convert.ToDateTime( dr[ "StTime" ].ToString() );
            }
            catch
            { }
            try
            {
                this._endmonth = Convert.ToInt32( dr[ "EndMonth" ].ToString() );
            }
            catch
            { }
            try
            {
                this._endday = Convert.ToInt32( dr[ "EndDay" ].ToString() );
            }
            catch
            { }
            try
            {
                this._endtime = Convert.ToDateTime( dr[ "EndTime" ].ToString() );
            }
            catch
            { }
            try
            {
                // A NULL Remark becomes an empty string rather than null, since DBNull converts to
                // "".
                this._remark = dr[ "Remark" ].ToString();
            }
            catch
            { }
            try
            {
                this._coperid = Convert.ToInt32( dr[ "COperID" ].ToString() );
            }
            catch
            { }
            try
            {
                // CDateTime and LMDateTime go through the same text parse as StTime. A value in a
                // format the current culture cannot read stays at DateTime.MinValue on a new
                // object.
                this._cdatetime = Convert.ToDateTime( dr[ "CDateTime" ].ToString() );
            }
            catch
            { }
            try
            {
                this._lmoperid = Convert.ToInt32( dr[ "LMOperID" ].ToString() );
            }
            catch
            { }
            try
            {
                this._lmdatetime = Convert.ToDateTime( dr[ "LMDateTime" ].ToString() );
            }
            catch
            { }
        }

        private int _autoid;

        public virtual int AutoID
        {
            get
            {
                return _autoid;
            }
            set
            {
                _autoid = value;
            }
        }

        private string _holidayname;

        public virtual string HolidayName
        {
            get
            {
                return _holidayname;
            }
            set
            {
                _holidayname = value;
            }
        }

        private int _levelno;

        public virtual int LevelNo
        {
            get
            {
                return _levelno;
            }
            set
            {
                _levelno = value;
            }
        }

        private int _stmonth;

        public virtual int StMonth
        {
            get
            {
                return _stmonth;
            }
            set
            {
                _stmonth = value;
            }
        }

        private int _stday;

        public virtual int StDay
        {
            get
            {
                return _stday;
            }
            set
            {
                _stday = value;
            }
        }

        private DateTime _sttime;

        public virtual DateTime StTime
        {
            get
            {
                return _sttime;
            }
            set
            {
                _sttime = value;
            }
        }

        private int _endmonth;

        public virtual int EndMonth
        {
            get
            {
                return _endmonth;
            }
            set
            {
                _endmonth = value;
            }
        }

        private int _endday;

        public virtual int EndDay
        {
            get
            {
                return _endday;
            }
            set
            {
                _endday = value;
            }
        }

        private DateTime _endtime;

        public virtual DateTime EndTime
        {
            get
            {
                return _endtime;
            }
            set
            {
                _endtime = value;
            }
        }

        private string _remark;

        public virtual string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }

        private int _coperid;

        public virtual int COperID
        {
            get
            {
                return _coperid;
            }
            set
            {
                _coperid = value;
            }
        }

        private DateTime _cdatetime;

        public virtual DateTime CDateTime
        {
            get
            {
                return _cdatetime;
            }
            set
            {
                _cdatetime = value;
            }
        }

        private int _lmoperid;

        public virtual int LMOperID
        {
            get
            {
                return _lmoperid;
            }
            set
            {
                _lmoperid = value;
            }
        }

        private DateTime _lmdatetime;

        public virtual DateTime LMDateTime
        {
            get
            {
                return _lmdatetime;
            }
            set
            {
                _lmdatetime = value;
            }
        }
    }
}
