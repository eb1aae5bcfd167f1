/*
 * Loads unit rows into objects. Each row links to a building through BuildID and holds a unit
 * number, a unit label in Cells, a floor count and audit stamps. Rows arrive by GetList over a
 * DataTable, the IDataReader constructor or the Hashtable constructor. The first two build a
 * Hashtable keyed by column name from each row, and all three hand it to ConvertEntity. Every
 * column is read in a separate try block whose catch is empty, so errors in one column never block
 * the others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_Hr_Cell
    {
        #region Model
        private int _cellid;
        private int _buildid;
        private int _cellno;
        private string _cells;
        private int _floors;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #region Construct

        public Pub_Hr_Cell()
        { }

        /// <summary>
        /// The Hashtable may come from GetList or be built by the caller. Its keys must match
        /// column names exactly, including case.
        /// </summary>
        public Pub_Hr_Cell(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Reads the reader's current row, so Read must have returned true. Duplicate column names
        /// throw ArgumentException from Hashtable.Add.
        /// </summary>
        public Pub_Hr_Cell(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Returns a new list with one Pub_Hr_Cell per row, in order; a table with no rows gives an
        /// empty list.
        /// </summary>
        public static IList<Pub_Hr_Cell> GetList(DataTable dt)
        {
            IList<Pub_Hr_Cell> lit = new List<Pub_Hr_Cell>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Pub_Hr_Cell(ht));
            }
            return lit;
        }
        /// <summary>
        /// A missing key yields null, and null.ToString() throws NullReferenceException inside the
        /// try, so that field keeps its prior value. On a new object, ints stay 0 and dates stay
        /// DateTime.MinValue.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            try
            {
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch
            {
            }
            try
            {
                _buildid = Convert.ToInt32(dr["BuildID"].ToString());
            }
            catch
            {
            }
            try
            {
                _cellno = Convert.ToInt32(dr["CellNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // Cells is cast directly. DBNull throws and leaves the field unchanged, while an
                // absent key stores null.
                _cells = (string)dr["Cells"];
            }
            catch
            {
            }
            try
            {
                // Floors accepts a boxed number or numeric text. A value such as "6F" fails to
                // parse and leaves Floors at its prior value.
                _floors = Convert.ToInt32(dr["Floors"].ToString());
            }
            catch
            {
            }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // Round-trips through ToString, so milliseconds are lost: 08:00:05.500 loads as
                // 08:00:05.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }

        }
        #endregion

        /// <summary>
        /// 单元ID 
        /// </summary>
        public virtual int CellID
        {
            set { _cellid = value; }
            get { return _cellid; }
        }
        /// <summary>
        /// 楼宇ID
        /// </summary>
        public virtual int BuildID
        {
            set { _buildid = value; }
            get { return _buildid; }
        }
        /// <summary>
        /// 单元号
        /// </summary>
        public virtual int CellNo
        {
            set { _cellno = value; }
            get { return _cellno; }
        }
        /// <summary>
        /// 单元
        /// </summary>
        public virtual string Cells
        {
            set { _cells = value; }
            get { return _cells; }
        }
        /// <summary>
        /// 层数
        /// </summary>
        public virtual int Floors
        {
            set { _floors = value; }
            get { return _floors; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 最近修改人
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        #endregion Model
    }
}
