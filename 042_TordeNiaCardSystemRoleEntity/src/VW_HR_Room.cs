/*
 * Represents one room row with its cell, building and uptown columns, plus creating and
 * last-modifying operator IDs and times. Rows from a data reader or a DataTable are first copied
 * into a Hashtable keyed by column name, and ConvertEntity maps that Hashtable onto the fields.
 * Each column is converted inside its own try with an empty catch: integers and dates by parsing
 * the value's ToString text, strings by a direct cast.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
#endregion


namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class VW_HR_Room
    {
        #region Fields
        private int _roomid;
        private int _cellid;
        private int _roomno;
        private string _room;
        private int _floorno;
        private int _coperid;
        /// <summary>
        /// DateTime fields stay at DateTime.MinValue when their column is absent, null or
        /// unparsable.
        /// </summary>
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _doorplate;
        private int _cellno;
        private string _cells;
        private int _floors;
        private int _buildid;
        private int _uptownid;
        private int _buildno;
        private string _building;
        private int _uptownno;
        private string _uptown;
        #endregion

        #region Constructors
        public VW_HR_Room() { }

        /// <summary>
        /// ConvertEntity does the work; keys must match its exact, case-sensitive column names such
        /// as "COperID" and "UpTown".
        /// </summary>
        public VW_HR_Room(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads the current row only; a query returning two columns with the same name makes
        /// Hashtable.Add throw out of this constructor.
        /// </summary>
        public VW_HR_Room(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int loop = 0; loop < dr.FieldCount; loop++)
            {
                ht.Add(dr.GetName(loop), dr[loop]);
            }
            ConvertEntity(ht);
        }
        /// <summary>
        /// Builds a Hashtable per row from every column of the table, so extra columns are carried
        /// along and ignored by ConvertEntity. Zero rows give an empty list.
        /// </summary>
        public static IList<VW_HR_Room> GetList(DataTable dt)
        {
            IList<VW_HR_Room> list = new List<VW_HR_Room>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VW_HR_Room(ht));
            }
            return list;
        }
        /// <summary>
        /// Reloading an existing instance overwrites only the fields whose keys parse; the others
        /// keep their earlier values.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch { }
            try
            {
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch { }
            try
            {
                _roomno = Convert.ToInt32(dr["RoomNo"].ToString());
            }
            catch { }
            try
            {
                _room = (string)dr["Room"];
            }
            catch { }
            try
            {
                _floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Round-trips through text: the DateTime is formatted with the current culture's
                // general pattern and parsed back under the same culture, so seconds survive but
                // milliseconds are dropped. A DBNull becomes "" and fails to parse.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            try
            {
                // Strings use a direct cast: a missing key leaves null, while DBNull throws and
                // keeps the old value.
                _doorplate = (string)dr["DoorPlate"];
            }
            catch { }
            try
            {
                _cellno = Convert.ToInt32(dr["CellNo"].ToString());
            }
            catch { }
            try
            {
                _cells = (string)dr["Cells"];
            }
            catch { }
            try
            {
                // Parsed like the other ints; a value such as 7 boxed as Int16 or Int64 still
                // works, because it goes through "7" rather than an unboxing cast.
                _floors = Convert.ToInt32(dr["Floors"].ToString());
            }
            catch { }
            try
            {
                _buildid = Convert.ToInt32(dr["BuildID"].ToString());
            }
            catch { }
            try
            {
                _uptownid = Convert.ToInt32(dr["UptownID"].ToString());
            }
            catch { }
            try
            {
                _buildno = Convert.ToInt32(dr["BuildNo"].ToString());
            }
            catch { }
            try
            {
                _building = (string)dr["Building"];
            }
            catch { }
            try
            {
                _uptownno = Convert.ToInt32(dr["UptownNo"].ToString());
            }
            catch { }
            try
            {
                // Looks up "UpTown" with that capitalisation, while the ID and number keys use
                // "Uptown"; a source column spelled differently leaves this null.
                _uptown = (string)dr["UpTown"];
            }
            catch { }
        }
        #endregion

        #region Public Properties

        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }

        public virtual int RoomNo
        {
            get { return _roomno; }
            set { _roomno = value; }
        }

        public virtual string Room
        {
            get { return _room; }
            set { _room = value; }
        }

        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }

        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue unless the CDateTime column parsed.
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        public virtual string DoorPlate
        {
            get { return _doorplate; }
            set { _doorplate = value; }
        }

        public virtual int CellNo
        {
            get { return _cellno; }
            set { _cellno = value; }
        }

        public virtual string Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        public virtual int Floors
        {
            get { return _floors; }
            set { _floors = value; }
        }

        public virtual int BuildID
        {
            get { return _buildid; }
            set { _buildid = value; }
        }

        public virtual int UptownID
        {
            get { return _uptownid; }
            set { _uptownid = value; }
        }

        public virtual int BuildNo
        {
            get { return _buildno; }
            set { _buildno = value; }
        }

        public virtual string Building
        {
            get { return _building; }
            set { _building = value; }
        }

        public virtual int UptownNo
        {
            get { return _uptownno; }
            set { _uptownno = value; }
        }

        public virtual string UpTown
        {
            get { return _uptown; }
            set { _uptown = value; }
        }
        #endregion
    }
}
