/*
 * Holds one row of Elev_IORecord data, keyed by a 64-bit AutoID. It carries a controller number, a
 * reader number, a card ID and card material, the event and collection times, an open mode, an
 * operator ID and a relay number. A Hashtable, the current IDataReader row or each row of a
 * DataTable can be the source. All of them reach ConvertEntity, which fills the fields one by one
 * and quietly skips any value that fails to convert.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{
    /// <summary>
    /// Elev_IORecord object for table 'Elev_IORecord'.
    /// </summary>
    [Serializable]
    public class Elev_IORecord
    {

        /// <summary>
        /// AutoID is a long here, unlike the int AutoID in the other entities shown. Its conversion
        /// below also works differently.
        /// </summary>
        private long _autoid;

        private string _controllerno;

        private int _readerno;

        private string _cardid;

        private int _cardmaterial;

        private DateTime _iodatetime;

        private int _openmode;

        private DateTime _collectdatetime;

        private int _operid;

        private int _relayno;



        #region 构造函数

        public Elev_IORecord()
        {
        }

        public Elev_IORecord(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Elev_IORecord(IDataReader dr)
        {
            Hashtable dr1 = new Hashtable();
            // Copies the reader's current row, so Read must have returned true beforehand. A
            // duplicate column name throws from Hashtable.Add.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }

        #endregion



        #region 泛型静态方法
        public static IList<Elev_IORecord> GetList(DataTable dt)
        {
            IList<Elev_IORecord> elevIORecord = new List<Elev_IORecord>();

            // Makes one record per table row, in order. An empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                elevIORecord.Add(new Elev_IORecord(h));
            }


            return elevIORecord;
        }
        #endregion

        #region 转换实体


        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr">传入Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // A direct unbox to long works only when the value is boxed as Int64. A boxed Int32 of
            // 42, or a Decimal, throws InvalidCastException, which is swallowed, so AutoID stays 0
            // on a new object. The int fields avoid this by going through ToString.
            try
            {
                _autoid = (long)dr["AutoID"];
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
                // CardID keeps the source string exactly, so leading zeros survive. A numeric or
                // DBNull value throws and leaves the field unchanged.
                _cardid = (string)dr["CardID"];
            }
            catch
            {
            }
            try
            {
                _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());
            }
            catch
            {
            }
            try
            {
                // IODateTime and CollectDateTime are parsed from the value's current-culture
                // string. The default format drops fractional seconds, so two events within the
                // same second get identical times.
                _iodatetime = Convert.ToDateTime(dr["IODateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _openmode = Convert.ToInt32(dr["OpenMode"].ToString());
            }
            catch
            {
            }
            try
            {
                _collectdatetime = Convert.ToDateTime(dr["CollectDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // Convert.ToInt32 of an out-of-range value such as "3000000000" throws
                // OverflowException. The exception is caught, and RelayNo keeps its previous
                // value.
                _relayno = Convert.ToInt32(dr["RelayNo"].ToString());
            }
            catch
            {
            }
        }
        #endregion

        #region Public Properties
        public virtual long AutoID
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

        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }

        public virtual int CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }

        public virtual DateTime IODateTime
        {
            get { return _iodatetime; }
            set { _iodatetime = value; }
        }

        public virtual int OpenMode
        {
            get { return _openmode; }
            set { _openmode = value; }
        }

        public virtual DateTime CollectDateTime
        {
            get { return _collectdatetime; }
            set { _collectdatetime = value; }
        }

        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }

        public virtual int RelayNo
        {
            get { return _relayno; }
            set { _relayno = value; }
        }
        #endregion
    }
}
