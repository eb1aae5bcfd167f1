/*
 * Holds one row of Elev_Reader data: a controller number, a reader number, a floor number and a
 * remark, plus an AutoID. Objects are built from a Hashtable, the current IDataReader row or each
 * row of a DataTable. The reader and table paths first copy the columns into a Hashtable, and
 * every path ends in ConvertEntity. ConvertEntity sets each field separately and leaves any field
 * it cannot convert at its previous value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{
    /// <summary>
    /// Elev_Reader object for table 'Elev_Reader'.
    /// </summary>
    [Serializable]
    public class Elev_Reader
    {

        private int _autoid;

        private string _controllerno;

        private int _readerno;

        private int _floorno;

        private string _remark;



        #region 构造函数

        public Elev_Reader()
        {
        }

        public Elev_Reader(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Elev_Reader(IDataReader dr)
        {
            Hashtable dr1 = new Hashtable();
            // Copies only the row the reader is positioned on, so Read must have returned true. A
            // repeated column name throws.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }

        #endregion



        #region 泛型静态方法
        public static IList<Elev_Reader> GetList(DataTable dt)
        {
            IList<Elev_Reader> elevReader = new List<Elev_Reader>();

            // Makes one reader entity per row, in order. An empty table produces an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                elevReader.Add(new Elev_Reader(h));
            }


            return elevReader;
        }
        #endregion

        #region 转换实体


        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr">传入Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each conversion has its own try block, so a bad column affects only its own field.
            // Column names must match exactly, including case.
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
                _readerno = Convert.ToInt32(dr["ReaderNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // With DBNull, FloorNo gets "" and Convert.ToInt32 throws, so it stays 0 on a new
                // object. A stored 0 and a missing value cannot be told apart.
                _floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // A missing key makes Remark null. DBNull or a non-string value makes the cast
                // throw, and Remark keeps its prior value.
                _remark = (string)dr["Remark"];
            }
            catch
            {
            }
        }
        #endregion

        #region Public Properties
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

        public virtual int ReaderNo
        {
            get { return _readerno; }
            set { _readerno = value; }
        }

        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }

        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        #endregion
    }
}
