/*
 * Builds a park-lot LED record from column values keyed by name, holding lot, area and map data
 * plus arrow position. The reader constructor and GetList each fold a row into a Hashtable and
 * pass it to ConvertEntity, the one place where keys map to fields. ConvertEntity guards each
 * assignment separately. An absent, null or unparsable column therefore leaves only that field at
 * its previous value while the others load. The class is marked Serializable, so binary
 * serialization works on its private fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class VW_PLS_ParkLotLed
    {
        public VW_PLS_ParkLotLed()
        { }
        /// <summary>
        /// Keys must match the column names exactly as written in ConvertEntity. Any other keys are
        /// ignored.
        /// </summary>
        public VW_PLS_ParkLotLed(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Uses only the reader's current row. A duplicate column name makes Hashtable.Add throw
        /// ArgumentException, and that exception is not caught.
        /// </summary>
        public VW_PLS_ParkLotLed(IDataReader dr)
        {
            Hashtable temp = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                temp.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(temp);
        }
        /// <summary>
        /// Walks the rows in order and returns one object per row, or an empty list when the table
        /// has no rows.
        /// </summary>
        public static IList<VW_PLS_ParkLotLed> GetList(DataTable dt)
        {
            IList<VW_PLS_ParkLotLed> list = new List<VW_PLS_ParkLotLed>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Looks up each cell by column name, so every row's Hashtable holds exactly
                    // the table's columns as keys.
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VW_PLS_ParkLotLed(ht));

            }
            return list;
        }
        /// <summary>
        /// Can be called again on a filled object, and only keys present with convertible values
        /// overwrite fields.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing key yields null from the Hashtable, ToString then throws, and the
                // catch leaves the field as it was. A DBNull becomes an empty string, which
                // Convert.ToInt32 rejects, so AutoID stays 0 on a new object.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // For text columns DBNull becomes an empty string rather than null, so callers
                // cannot tell a null ParkLotNo from an empty one.
                _parklotno = dr["ParkLotNo"].ToString();
            }
            catch { }
            try
            {
                _ledno = dr["LedNo"].ToString();
            }
            catch { }
            try
            {
                _nodeno = dr["NodeNo"].ToString();
            }
            catch { }
            try
            {
                // NodePlace follows the same text-then-parse path, so a decimal string such as
                // "1.0" fails and leaves it at 0.
                _nodeplace = Convert.ToInt32(dr["NodePlace"].ToString());
            }
            catch { }
            try
            {
                _ledname = dr["LedName"].ToString();
            }
            catch { }
            try
            {
                // ParkLotName, AreaNo and MapNo come only from their own columns, and nothing is
                // derived from other fields.
                _parklotname = dr["ParkLotName"].ToString();
            }
            catch { }
            try
            {
                _areano = dr["AreaNo"].ToString();
            }
            catch { }
            try
            {
                _mapno = dr["MapNo"].ToString();
            }
            catch { }
            try
            {
                _mapname = dr["MapName"].ToString();
            }
            catch { }
            try
            {
                _parkcode = dr["ParkCode"].ToString();
            }
            catch { }
            try
            {
                // PID and CID are read as 64-bit values. A text value like "12a" fails to parse
                // and is skipped.
                _pid = Convert.ToInt64(dr["PID"].ToString());
            }
            catch { }
            try
            {
                _cid = Convert.ToInt64(dr["CID"].ToString());
            }
            catch { }
            try
            {
                _fullname = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                // OrderNum is parsed as long here, so a value of 5000000000 loads, whereas the int
                // OrderNum in VM_LedInfo would skip it.
                _ordernum = Convert.ToInt64(dr["OrderNum"].ToString());
            }
            catch { }
            try
            {
                _ledtype = Convert.ToInt32(dr["LedType"].ToString());
            }
            catch { }
            try
            {
                _arrowaspect = Convert.ToInt32(dr["ArrowAspect"].ToString());
            }
            catch { }
            try
            {
                _arrowcolor = Convert.ToInt32(dr["ArrowColor"].ToString());
            }
            catch { }
            try
            {
                _arrowaction = Convert.ToInt32(dr["ArrowAction"].ToString());
            }
            catch { }
            try
            {
                // Screen coordinates and angle are parsed as int with no range check, so "-5"
                // loads as -5.
                _ledx = Convert.ToInt32(dr["LedX"].ToString());
            }
            catch { }
            try
            {
                _ledy = Convert.ToInt32(dr["LedY"].ToString());
            }
            catch { }
            try
            {
                _angle = Convert.ToInt32(dr["Angle"].ToString());
            }
            catch { }
        }

        /// <summary>
        /// Fields start at null or 0 and keep those values for any column ConvertEntity skipped.
        /// </summary>
        private int _autoid;
        private string _parklotno;
        private string _ledno;
        private string _nodeno;
        private int _nodeplace;
        private string _ledname;
        private string _parklotname;
        private string _areano;
        private string _mapno;
        private string _mapname;
        private string _parkcode;
        private long _pid;
        private long _cid;
        private string _fullname;
        private long _ordernum;
        private int _ledtype;
        private int _arrowaspect;
        private int _arrowcolor;
        private int _arrowaction;
        private int _ledx;
        private int _ledy;
        private int _angle;
        /// <summary>
        /// AutoID
        /// </summary>		
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// ParkLotNo
        /// </summary>		
        public virtual string ParkLotNo
        {
            get { return _parklotno; }
            set { _parklotno = value; }
        }

        /// <summary>
        /// LedNo
        /// </summary>		
        public virtual string LedNo
        {
            get { return _ledno; }
            set { _ledno = value; }
        }

        /// <summary>
        /// NodeNo
        /// </summary>		
        public virtual string NodeNo
        {
            get { return _nodeno; }
            set { _nodeno = value; }
        }

        /// <summary>
        /// NodePlace
        /// </summary>		
        public virtual int NodePlace
        {
            get { return _nodeplace; }
            set { _nodeplace = value; }
        }

        /// <summary>
        /// LedName
        /// </summary>		
        public virtual string LedName
        {
            get { return _ledname; }
            set { _ledname = value; }
        }

        /// <summary>
        /// ParkLotName
        /// </summary>		
        public virtual string ParkLotName
        {
            get { return _parklotname; }
            set { _parklotname = value; }
        }

        /// <summary>
        /// AreaNo
        /// </summary>		
        public virtual string AreaNo
        {
            get { return _areano; }
            set { _areano = value; }
        }

        /// <summary>
        /// MapNo
        /// </summary>		
        public virtual string MapNo
        {
            get { return _mapno; }
            set { _mapno = value; }
        }

        /// <summary>
        /// MapName
        /// </summary>		
        public virtual string MapName
        {
            get { return _mapname; }
            set { _mapname = value; }
        }

        /// <summary>
        /// ParkCode
        /// </summary>		
        public virtual string ParkCode
        {
            get { return _parkcode; }
            set { _parkcode = value; }
        }

        /// <summary>
        /// PID
        /// </summary>		
        public virtual long PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        /// <summary>
        /// CID
        /// </summary>		
        public virtual long CID
        {
            get { return _cid; }
            set { _cid = value; }
        }

        /// <summary>
        /// FullName
        /// </summary>		
        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        /// <summary>
        /// OrderNum
        /// </summary>		
        public virtual long OrderNum
        {
            // Returns the long parsed by ConvertEntity, or 0 if that parse failed on a new object.
            get { return _ordernum; }
            set { _ordernum = value; }
        }

        /// <summary>
        /// LedType
        /// </summary>		
        public virtual int LedType
        {
            get { return _ledtype; }
            set { _ledtype = value; }
        }

        /// <summary>
        /// ArrowAspect
        /// </summary>		
        public virtual int ArrowAspect
        {
            get { return _arrowaspect; }
            set { _arrowaspect = value; }
        }

        /// <summary>
        /// ArrowColor
        /// </summary>		
        public virtual int ArrowColor
        {
            get { return _arrowcolor; }
            set { _arrowcolor = value; }
        }

        /// <summary>
        /// ArrowAction
        /// </summary>		
        public virtual int ArrowAction
        {
            get { return _arrowaction; }
            set { _arrowaction = value; }
        }

        /// <summary>
        /// LedX
        /// </summary>		
        public virtual int LedX
        {
            get { return _ledx; }
            set { _ledx = value; }
        }

        /// <summary>
        /// LedY
        /// </summary>		
        public virtual int LedY
        {
            get { return _ledy; }
            set { _ledy = value; }
        }

        /// <summary>
        /// Angle
        /// </summary>		
        public virtual int Angle
        {
            // Any int property that reads 0 may reflect a stored 0 or a skipped column.
            get { return _angle; }
            set { _angle = value; }
        }
    }
}
