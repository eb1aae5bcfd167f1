/*
 * Turns a row into a MapID, a ControllerNo, a DoorNo and an XPos/YPos pair. The row comes from a
 * Hashtable, an open IDataReader or each row of a DataTable, and every path goes through
 * ConvertEntity. Each column is converted in its own try/catch, so a missing, DBNull or unparsable
 * value leaves that field unchanged and the rest still load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_MapSetD
    {
        public Acss_MapSetD()
        { }

        public Acss_MapSetD(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current row, and a duplicate column name makes Hashtable.Add
        /// throw uncaught.
        /// </summary>
        public Acss_MapSetD(IDataReader dr)
        {
            Hashtable hash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hash.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(hash);
        }

        /// <summary>
        /// Creates one entity per row, in row order; an empty table yields an empty list.
        /// </summary>
        public static IList<Acss_MapSetD> GetList(DataTable dt)
        {
            IList<Acss_MapSetD> list = new List<Acss_MapSetD>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Acss_MapSetD(hash));
            }
            return list;
        }

        /// <summary>
        /// Writes the backing fields directly instead of the virtual properties, so a setter
        /// overridden in a derived class is not invoked while loading. Key lookups are
        /// case-sensitive.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            { }
            try
            {
                this._mapid = Convert.ToInt32(dr["MapID"].ToString());
            }
            catch
            { }
            try
            {
                // A DBNull column becomes an empty string; only a missing key leaves ControllerNo
                // null.
                this._controllerno = dr["ControllerNo"].ToString();
            }
            catch
            { }
            try
            {
                this._doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch
            { }
            try
            {
                // Coordinates must parse as whole numbers. A value whose text is 12.5 fails Int32
                // parsing, so XPos stays 0 on a new instance.
                this._xpos = Convert.ToInt32(dr["XPos"].ToString());
            }
            catch
            { }
            try
            {
                this._ypos = Convert.ToInt32(dr["YPos"].ToString());
            }
            catch
            { }
        }

        #region Model
        private int _autoid;
        private int _mapid;
        private string _controllerno;
        private int _doorno;
        private int _xpos;
        private int _ypos;
        /// <summary>
        /// AutoID
        /// </summary>		
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        /// <summary>
        /// MapID
        /// </summary>		
        public virtual int MapID
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        /// <summary>
        /// 控制系统编号
        /// </summary>		
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        /// <summary>
        /// 门号
        /// </summary>		
        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }
        /// <summary>
        /// X坐标
        /// </summary>		
        public virtual int XPos
        {
            get { return _xpos; }
            set { _xpos = value; }
        }
        /// <summary>
        /// Y坐标
        /// </summary>		
        public virtual int YPos
        {
            get { return _ypos; }
            set { _ypos = value; }
        }
        #endregion Model

    }
}
