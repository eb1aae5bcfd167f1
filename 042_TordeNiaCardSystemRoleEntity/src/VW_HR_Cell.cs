/*
 * Represents one cell row together with its building and uptown columns, built from a Hashtable
 * keyed by column name. The reader constructor and the static GetList first copy a row's columns
 * into a Hashtable, then hand it to ConvertEntity, which does all the field mapping. Integer
 * columns go through ToString and Convert.ToInt32 and string columns through a direct cast, each
 * inside its own try with an empty catch.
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
    public class VW_HR_Cell
    {
        #region Fields
        private int _cellid;
        private int _buildid;
        private int _cellno;
        private string _cells;
        private int _floors;
        private int _uptownid;
        private int _buildno;
        private string _building;
        private int _uptownno;
        private string _uptown;
        #endregion

        #region Constructors
        public VW_HR_Cell() { }

        /// <summary>
        /// Keys must match the column names exactly, since a default Hashtable compares string keys
        /// case-sensitively: a key "Uptown" would not fill UpTown.
        /// </summary>
        public VW_HR_Cell(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies the reader's current row into a Hashtable; duplicate column names make
        /// Hashtable.Add throw, and that is not caught here.
        /// </summary>
        public VW_HR_Cell(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int loop = 0; loop < dr.FieldCount; loop++)
            {
                ht.Add(dr.GetName(loop), dr[loop]);
            }
            ConvertEntity(ht);
        }
        /// <summary>
        /// Returns one entity per row, in row order; an empty table gives an empty list, never
        /// null.
        /// </summary>
        public static IList<VW_HR_Cell> GetList(DataTable dt)
        {
            IList<VW_HR_Cell> list = new List<VW_HR_Cell>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VW_HR_Cell(ht));
            }
            return list;
        }
        /// <summary>
        /// Public, so it can also reload an existing instance; a key that is missing or unparsable
        /// leaves that field at whatever it held before rather than resetting it.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing key yields null and ToString throws; DBNull yields "" and
                // Convert.ToInt32 throws; both leave the field untouched. A decimal 3.5 becomes
                // "3.5", which also fails to parse, while 12 becomes "12" and parses to 12.
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch { }
            try
            {
                _buildid = Convert.ToInt32(dr["BuildID"].ToString());
            }
            catch { }
            try
            {
                _cellno = Convert.ToInt32(dr["CellNo"].ToString());
            }
            catch { }
            try
            {
                // Direct cast: a missing key gives null, which casts to a null string without
                // throwing; DBNull throws and leaves the field as it was.
                _cells = (string)dr["Cells"];
            }
            catch { }
            try
            {
                _floors = Convert.ToInt32(dr["Floors"].ToString());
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
                _uptown = (string)dr["UpTown"];
            }
            catch { }
        }
        #endregion

        #region Public Properties

        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }

        public virtual int BuildID
        {
            get { return _buildid; }
            set { _buildid = value; }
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
