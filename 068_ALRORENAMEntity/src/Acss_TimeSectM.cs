/*
 * Loads group records (GroupID, GroupName, Remark and the creation and last-change stamps) from
 * database rows. A DataTable row or the reader's current row is copied into a Hashtable keyed by
 * column name. ConvertEntity then fills each typed field from it, handling each column in its own
 * try block so that one bad value does not stop the others.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using ALROREN.AM.Entity;
namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_TimeSectM
    {
        public Acss_TimeSectM()
        {
        }
        public Acss_TimeSectM( Hashtable dr )
        {
            ConvertEntity( dr );
        }
        /// <summary>
        /// The reader must already be on a row. Repeated column names make Hashtable.Add throw, and
        /// that exception is not caught.
        /// </summary>
        public Acss_TimeSectM( IDataReader dr )
        {
            var ht = new Hashtable();
            for ( var i = 0; i < dr.FieldCount; i++ )
            {
                ht.Add( dr.GetName( i ), dr[ i ] );
            }
            ConvertEntity( ht );
        }
        /// <summary>
        /// Returns a list with one object per row, in row order, or an empty list for a table with
        /// no rows.
        /// </summary>
        public static IList<Acss_TimeSectM> GetList( DataTable dt )
        {
            IList<Acss_TimeSectM> list = new List<Acss_TimeSectM>();
            for ( var i = 0; i < dt.Rows.Count; i++ )
            {
                var ht = new Hashtable();
                foreach ( DataColumn dr in dt.Columns )
                {
                    ht.Add( dr.ColumnName, dt.Rows[ i ][ dr.ColumnName ] );
                }
                list.Add( new Acss_TimeSectM( ht ) );
            }
            return list;
        }
        /// <summary>
        /// Keys are case-sensitive, so a column named "groupid" is not found: the lookup returns
        /// null, ToString throws, and GroupID stays at its previous value.
        /// </summary>
        public void ConvertEntity( Hashtable dr )
        {
            try
            {
                // For example, a GroupID of 7 or "7" gives 7. A NULL column turns into "" and
                // fails to parse, leaving 0 on a new object.
                this._groupid = Convert.ToInt32( dr[ "GroupID" ].ToString() );
            }
            catch
            { }
            try
            {
                // A NULL GroupName becomes an empty string, not null.
                this._groupname = dr[ "GroupName" ].ToString();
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
                // Dates are parsed from their text with the current culture; a parse failure keeps
                // DateTime.MinValue on a new object.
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
        private int _groupid;

        public virtual int GroupID
        {
            get
            {
                return _groupid;
            }
            set
            {
                _groupid = value;
            }
        }

        private string _groupname;

        public virtual string GroupName
        {
            get
            {
                return _groupname;
            }
            set
            {
                _groupname = value;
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
