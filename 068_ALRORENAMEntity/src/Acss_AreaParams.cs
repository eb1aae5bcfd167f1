/*
 * Builds area records from database rows. A row arrives as a Hashtable, as an IDataReader's
 * current row or as a DataTable row; the last two are turned into a Hashtable keyed by column
 * name, and ConvertEntity copies the known columns into typed fields. Both row-based paths end in
 * the Hashtable constructor, so ConvertEntity is the one place where column names and type
 * conversions are defined. A column that is absent or cannot be converted leaves its field at its
 * prior value, which on a new instance is null for strings, 0 for ints and DateTime.MinValue for
 * dates.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using ALROREN.AM.Entity;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_AreaParams
    {
        // Area above this one, read by ALROREN.Monitor.
        public virtual string ParentAreaNo { get; set; }

        /// <summary>
        /// ConvertEntity never assigns LocationStr, AreaIDSName or ParentAreaNo, so after loading
        /// from a row they hold null, "" and null until a caller sets them.
        /// </summary>
        public string LocationStr;
        public string AreaIDSName = "";
        public Acss_AreaParams()
        {
        }
        public Acss_AreaParams( Hashtable dr )
        {
            ConvertEntity( dr );
        }
        /// <summary>
        /// Copies only the reader's current row, so the reader must already be positioned by Read.
        /// A result set with two columns of the same name makes Hashtable.Add throw an
        /// ArgumentException, and that exception is not caught here.
        /// </summary>
        public Acss_AreaParams( IDataReader dr )
        {
            var ht = new Hashtable();
            for ( var i = 0; i < dr.FieldCount; i++ )
            {
                ht.Add( dr.GetName( i ), dr[ i ] );
            }
            ConvertEntity( ht );
        }
        /// <summary>
        /// Builds one instance per row, in row order; an empty table yields an empty list, not
        /// null.
        /// </summary>
        public static IList<Acss_AreaParams> GetList( DataTable dt )
        {
            IList<Acss_AreaParams> list = new List<Acss_AreaParams>();
            for ( var i = 0; i < dt.Rows.Count; i++ )
            {
                var ht = new Hashtable();
                foreach ( DataColumn dr in dt.Columns )
                {
                    ht.Add( dr.ColumnName, dt.Rows[ i ][ dr.ColumnName ] );
                }
                list.Add( new Acss_AreaParams( ht ) );
            }
            return list;
        }
        /// <summary>
        /// Each column is read in its own try block, so one bad value cannot stop the rest. A
        /// missing key returns null from the Hashtable and the ToString call throws. A database
        /// NULL (DBNull) becomes an empty string, which string fields keep and numeric or date
        /// fields reject. Keys are matched case-sensitively.
        /// </summary>
        public void ConvertEntity( Hashtable dr )
        {
            try
            {
                this._areano = dr[ "AreaNo" ].ToString();
            }
            catch
            { }
            try
            {
                // For example, a Location value of 3 or "3" becomes 3, while "3.5" or an empty
                // string throws a FormatException and Location keeps its previous value.
                this._location = Convert.ToInt32( dr[ "Location" ].ToString() );
            }
            catch
            { }
            try
            {
                this._areaid = Convert.ToInt32( dr[ "AreaID" ].ToString() );
            }
            catch
            { }
            try
            {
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
            try
            {
                this._areaids = dr[ "AreaIDS" ].ToString();
            }
            catch
            { }
        }

        private string _areano;

        public virtual string AreaNo
        {
            get
            {
                return _areano;
            }
            set
            {
                _areano = value;
            }
        }

        private int _location;

        public virtual int Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        private int _areaid;

        public virtual int AreaID
        {
            get
            {
                return _areaid;
            }
            set
            {
                _areaid = value;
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

        private string _areaids;

        public virtual string AreaIDS
        {
            get { return _areaids; }
            set { _areaids = value; }
        }
    }
}
