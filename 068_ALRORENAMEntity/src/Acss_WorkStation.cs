/*
 * Loads workstation records from database rows, including the host name, IP address and port, plus
 * a second address and port named COMIP and COMPortNo. A DataTable row or the reader's current row
 * becomes a Hashtable keyed by column name, and ConvertEntity copies each known column into a
 * typed field. Each column is converted in its own try block. An absent column, a NULL numeric or
 * date column, or an unparsable value therefore only leaves that one field at its previous value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using ALROREN.AM.Entity;
namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_WorkStation
    {
        public Acss_WorkStation()
        {
        }
        public Acss_WorkStation( Hashtable dr )
        {
            ConvertEntity( dr );
        }
        /// <summary>
        /// Works on the row the reader is positioned on, so Read must have returned true first. A
        /// duplicate column name makes Hashtable.Add throw to the caller.
        /// </summary>
        public Acss_WorkStation( IDataReader dr )
        {
            var ht = new Hashtable();
            for ( var i = 0; i < dr.FieldCount; i++ )
            {
                ht.Add( dr.GetName( i ), dr[ i ] );
            }
            ConvertEntity( ht );
        }
        /// <summary>
        /// Returns one object per DataTable row, in the same order; an empty table gives an empty
        /// list.
        /// </summary>
        public static IList<Acss_WorkStation> GetList( DataTable dt )
        {
            IList<Acss_WorkStation> list = new List<Acss_WorkStation>();
            for ( var i = 0; i < dt.Rows.Count; i++ )
            {
                var ht = new Hashtable();
                foreach ( DataColumn dr in dt.Columns )
                {
                    ht.Add( dr.ColumnName, dt.Rows[ i ][ dr.ColumnName ] );
                }
                list.Add( new Acss_WorkStation( ht ) );
            }
            return list;
        }
        /// <summary>
        /// Columns are looked up by exact, case-sensitive name. Any column in the row that is not
        /// named here is ignored.
        /// </summary>
        public void ConvertEntity( Hashtable dr )
        {
            try
            {
                this._workstationno = dr[ "WorkStationNo" ].ToString();
            }
            catch
            { }

            try
            {
                // A decimal value such as 4.0 becomes the text "4.0", which Convert.ToInt32 cannot
                // parse, so DeviceID is left unchanged.
                this._deviceid = Convert.ToInt32( dr[ "DeviceID" ].ToString() );
            }
            catch
            { }

            try
            {
                this._hostname = dr[ "HostName" ].ToString();
            }
            catch
            { }

            try
            {
                // IPAddress is stored as plain text with no format check, so "" (from a NULL
                // column) or any other string is accepted as is.
                this._ipaddress = dr[ "IPAddress" ].ToString();
            }
            catch
            { }

            try
            {
                // PortNo is parsed from text: 8000 or "8000" gives 8000. A value past
                // Int32.MaxValue throws an OverflowException, and a NULL column yields "" and a
                // FormatException; both leave the field unchanged.
                this._portno = Convert.ToInt32( dr[ "PortNo" ].ToString() );
            }
            catch
            { }

            try
            {
                this._location = Convert.ToInt32( dr[ "Location" ].ToString() );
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
                // The date text is parsed with the current culture, so the same stored value can
                // parse on one machine and be skipped on another.
                this._lmdatetime = Convert.ToDateTime( dr[ "LMDateTime" ].ToString() );
            }
            catch
            { }

            try
            {
                // PCNo and COMIP are strings, so a NULL column sets them to "". The int and date
                // fields, by contrast, are left unchanged by a NULL column.
                this._pcno = dr[ "PCNo" ].ToString();
            }
            catch
            { }

            try
            {
                this._comip = dr[ "COMIP" ].ToString();
            }
            catch
            { }

            try
            {
                // The same rules as PortNo apply: COMPortNo stays 0 on a new object when the
                // column is absent or NULL.
                this._comportno = Convert.ToInt32( dr[ "COMPortNo" ].ToString() );
            }
            catch
            { }

        }

        private string _workstationno;

        public virtual string WorkStationNo
        {
            get
            {
                return _workstationno;
            }
            set
            {
                _workstationno = value;
            }
        }

        private int _deviceid;

        public virtual int DeviceID
        {
            get
            {
                return _deviceid;
            }
            set
            {
                _deviceid = value;
            }
        }

        private string _hostname;

        public virtual string HostName
        {
            get
            {
                return _hostname;
            }
            set
            {
                _hostname = value;
            }
        }

        private string _ipaddress;

        public virtual string IPAddress
        {
            get
            {
                return _ipaddress;
            }
            set
            {
                _ipaddress = value;
            }
        }

        private int _portno;

        public virtual int PortNo
        {
            get
            {
                return _portno;
            }
            set
            {
                _portno = value;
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

        private string _pcno;

        public virtual string PCNo
        {
            get
            {
                return _pcno;
            }
            set
            {
                _pcno = value;
            }
        }

        private string _comip;

        public virtual string COMIP
        {
            get
            {
                return _comip;
            }
            set
            {
                _comip = value;
            }
        }

        private int _comportno;

        public virtual int COMPortNo
        {
            get
            {
                return _comportno;
            }
            set
            {
                _comportno = value;
            }
        }
    }
}
