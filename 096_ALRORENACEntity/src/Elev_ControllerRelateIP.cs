/*
 * Turns one row of Elev_ControllerRelateIP data into an object with three values: a controller
 * number, a related IP address and an AutoID. A row can come in as a Hashtable, as an IDataReader
 * positioned on a row, or as every row of a DataTable. The reader and table paths first copy the
 * columns into a Hashtable keyed by column name. Every path ends in ConvertEntity, which sets each
 * field on its own and skips any value it cannot convert.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{
    /// <summary>
    /// Elev_ControllerRelateIP object for table 'Elev_ControllerRelateIP'.
    /// </summary>
    [Serializable]
    public class Elev_ControllerRelateIP
    {

        private string _RelateIPAddress;

        private string _controllerno;

        private int _AutoID;



        #region 构造函数

        public Elev_ControllerRelateIP()
        {
        }

        public Elev_ControllerRelateIP(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Elev_ControllerRelateIP(IDataReader dr)
        {
            Hashtable dr1 = new Hashtable();
            // Copies only the row the reader is on now, so Read must already have returned true. A
            // repeated column name makes Hashtable.Add throw before any field is set.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }

        #endregion



        #region 泛型静态方法
        public static IList<Elev_ControllerRelateIP> GetList(DataTable dt)
        {
            IList<Elev_ControllerRelateIP> elevControllerRelateIP = new List<Elev_ControllerRelateIP>();

            // Builds one entity per row, in row order. A table with no rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                elevControllerRelateIP.Add(new Elev_ControllerRelateIP(h));
            }


            return elevControllerRelateIP;
        }
        #endregion

        #region 转换实体


        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr">传入Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {

            // Each field has its own try block, so one missing or mistyped column does not stop
            // the others, and a field that fails keeps its earlier value. Keys match
            // case-sensitively, so a column named "controllerno" is not found and the field stays
            // null.
            try
            {
                _controllerno = (string)dr["ControllerNo"];
            }
            catch
            {
            }
            try
            {
                _RelateIPAddress = (string)dr["RelateIPAddress"];
            }
            catch
            {
            }
            try
            {
                // Going through ToString accepts any numeric column type: a boxed Int64 of 7
                // becomes "7" and then 7. DBNull gives "" and a missing key gives null; both
                // throw, and AutoID keeps its previous value.
                _AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
        }
        #endregion

        #region Public Properties
        public virtual string RelateIPAddress
        {
            get { return _RelateIPAddress; }
            set { _RelateIPAddress = value; }
        }

        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        public virtual int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }
        #endregion
    }
}
