/*
 * Builds a tariff detail record from one row of column/value pairs. The row can come as a
 * Hashtable, as the current row of an open IDataReader, or as each row of a DataTable through
 * GetList. Every path copies the row into a Hashtable keyed by column name and passes it to
 * ConvertEntity. ConvertEntity parses the four known columns one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_TariffD1 object for table 'Park_TariffD1'.
    /// </summary>
    [Serializable]
    public class Park_TariffD1
    {

        #region Private members for properties

        /// <summary>
        /// The ids start at 0 and the times at DateTime.MinValue. They keep those values unless
        /// ConvertEntity parses the matching column or a setter assigns them.
        /// </summary>
        private int _tariffdid;
        private int _tariffid;
        private DateTime _sttime;
        private DateTime _endtime;

        #endregion
        #region Constructors

        /// <summary> Constructor for Park_TariffD1. </summary>
        public Park_TariffD1() { }

        /// <summary> 
        /// Constructor for Park_TariffD1 
        /// <param name="dr">Hashtable</param>
        /// </summary>
        public Park_TariffD1(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Park_TariffD1(IDataReader dr)
        {
            // Only the reader's current row is copied, so the caller must already have called
            // Read. Hashtable.Add throws if two columns share a name. Keys keep the reader's
            // casing, and ConvertEntity looks them up by exact name.
            Hashtable dc = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dc.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dc);
        }

        #endregion

        public static IList<Park_TariffD1> GetList(DataTable dt)
        {
            IList<Park_TariffD1> parkTariffD1List = new List<Park_TariffD1>();
            // An empty table gives an empty list. Columns other than the four that ConvertEntity
            // reads are copied into each Hashtable and then ignored.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    dr.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                parkTariffD1List.Add(new Park_TariffD1(dr));
            }
            return parkTariffD1List;
        }
        #region Entity转化方法
        /// <summary>
        /// 转化为实体（单条）
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Each column has its own try, so one bad value does not block the others. A missing
            // key gives null, and ToString then throws. DBNull becomes empty text, which Convert
            // rejects. In both cases the field keeps its previous value. For example, TariffDID
            // "42" sets 42, while an empty StTime leaves DateTime.MinValue on a new object.
            try
            {
                _tariffdid = Convert.ToInt32(dr["TariffDID"].ToString());
            }
            catch { }
            try
            {
                _tariffid = Convert.ToInt32(dr["TariffID"].ToString());
            }
            catch { }
            try
            {
                _sttime = Convert.ToDateTime(dr["StTime"].ToString());
            }
            catch { }
            try
            {
                _endtime = Convert.ToDateTime(dr["EndTime"].ToString());
            }
            catch { }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// TariffDID
        /// </summary>
        public virtual int TariffDID
        {
            get { return _tariffdid; }
            set { _tariffdid = value; }
        }

        /// <summary>
        /// TariffID
        /// </summary>
        public virtual int TariffID
        {
            get { return _tariffid; }
            set { _tariffid = value; }
        }

        /// <summary>
        /// StTime
        /// </summary>
        public virtual DateTime StTime
        {
            get { return _sttime; }
            set { _sttime = value; }
        }

        /// <summary>
        /// EndTime
        /// </summary>
        public virtual DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        #endregion
    }
}
