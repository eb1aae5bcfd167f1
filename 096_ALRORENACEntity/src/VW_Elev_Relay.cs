/*
 * Holds one row of VW_Elev_Relay data. It places a relay number on a controller, pairs it with a
 * floor number and floor name, and adds a workstation number, a cell ID and MainCtrlNo. A
 * Hashtable, the current IDataReader row or each row of a DataTable can be the source. All of them
 * reach ConvertEntity, which fills the eight fields independently and leaves any unconvertible
 * field at its prior value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{
    /// <summary>
    /// VW_Elev_Relay object for table 'VW_Elev_Relay'.
    /// </summary>
    [Serializable]
    public class VW_Elev_Relay
    {

        private int _autoid;

        private string _controllerno;

        private int _relayno;

        private int _floorno;

        private string _workstationno;

        private int _cellid;

        private string _mainctrlno;

        private string _floorname;



        #region 构造函数

        public VW_Elev_Relay()
        {
        }

        public VW_Elev_Relay(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public VW_Elev_Relay(IDataReader dr)
        {
            Hashtable dr1 = new Hashtable();
            // Copies only the row the reader currently points at, so Read must have returned true.
            // Column names become the Hashtable keys, and a duplicate name throws.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }

        #endregion



        #region 泛型静态方法
        public static IList<VW_Elev_Relay> GetList(DataTable dt)
        {
            IList<VW_Elev_Relay> vWElevRelay = new List<VW_Elev_Relay>();

            // Makes one relay entity per row, in row order. An empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                vWElevRelay.Add(new VW_Elev_Relay(h));
            }


            return vWElevRelay;
        }
        #endregion

        #region 转换实体


        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr">传入Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Every field has its own try block, so one bad column never blocks the rest. Keys
            // must match the column names exactly, including case.
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _controllerno = (string)dr["ControllerNo"];
            }
            catch
            {
            }
            try
            {
                _relayno = Convert.ToInt32(dr["RelayNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // FloorNo and FloorName are read separately. A row with FloorNo 5 and a DBNull
                // FloorName gives FloorNo 5, while FloorName stays null on a new object.
                _floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch
            {
            }
            try
            {
                _workstationno = (string)dr["WorkStationNo"];
            }
            catch
            {
            }
            try
            {
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch
            {
            }
            try
            {
                // The cast requires a string value. A numeric or DBNull MainCtrlNo throws and is
                // ignored, and a missing key sets the field to null.
                _mainctrlno = (string)dr["MainCtrlNo"];
            }
            catch
            {
            }
            try
            {
                _floorname = (string)dr["FloorName"];
            }
            catch
            {
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The properties are virtual and can be overridden. Their setters do not validate, so any
        /// value written here is kept as is.
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        public virtual int RelayNo
        {
            get { return _relayno; }
            set { _relayno = value; }
        }

        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }

        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }

        public virtual string MainCtrlNo
        {
            get { return _mainctrlno; }
            set { _mainctrlno = value; }
        }

        public virtual string FloorName
        {
            get { return _floorname; }
            set { _floorname = value; }
        }
        #endregion
    }
}
