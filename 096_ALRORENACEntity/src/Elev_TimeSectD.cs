/*
 * Holds one row of Elev_TimeSectD data: a group ID, a week number and seven start/end time pairs.
 * Pairs one to six are plain DateTime fields, which stay DateTime.MinValue when not converted.
 * Pair seven is nullable and stays null instead. A Hashtable, the current IDataReader row or each
 * row of a DataTable can be the source, and all of them lead to ConvertEntity. ConvertEntity
 * converts the seventeen columns independently and skips any that fail.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{
    /// <summary>
    /// Elev_TimeSectD object for table 'Elev_TimeSectD'.
    /// </summary>
    [Serializable]
    public class Elev_TimeSectD
    {

        private int _autoid;

        private int _groupid;

        private int _weekno;

        private DateTime _start1;

        private DateTime _end1;

        private DateTime _start2;

        private DateTime _end2;

        private DateTime _start3;

        private DateTime _end3;

        private DateTime _start4;

        private DateTime _end4;

        private DateTime _start5;

        private DateTime _end5;

        private DateTime _start6;

        private DateTime _end6;

        /// <summary>
        /// Because pair seven is nullable, a missing or unparsable seventh pair is visible as null.
        /// The first six pairs show such gaps as 0001-01-01 00:00:00.
        /// </summary>
        private Nullable<DateTime> _start7;

        private Nullable<DateTime> _end7;



        #region 构造函数

        public Elev_TimeSectD()
        {
        }

        public Elev_TimeSectD(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Elev_TimeSectD(IDataReader dr)
        {
            Hashtable dr1 = new Hashtable();
            // Reads the current row only, so Read must already have returned true. A column name
            // that appears twice throws from Hashtable.Add.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }

        #endregion



        #region 泛型静态方法
        public static IList<Elev_TimeSectD> GetList(DataTable dt)
        {
            IList<Elev_TimeSectD> elevTimeSectD = new List<Elev_TimeSectD>();

            // Makes one entity per row, in row order. An empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                elevTimeSectD.Add(new Elev_TimeSectD(h));
            }


            return elevTimeSectD;
        }
        #endregion

        #region 转换实体


        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr">传入Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Seventeen separate try blocks, one per column. A failed conversion leaves just that
            // field at its current value. On an existing object, ConvertEntity therefore updates
            // only the columns that convert.
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch
            {
            }
            try
            {
                // WeekNo is stored as given, with no range check.
                _weekno = Convert.ToInt32(dr["WeekNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // Each start and end value goes through ToString and Convert.ToDateTime in the
                // current culture, so the date part is carried along and fractional seconds are
                // dropped. DBNull becomes "", the parse throws, and Start1 stays
                // DateTime.MinValue.
                _start1 = Convert.ToDateTime(dr["Start1"].ToString());
            }
            catch
            {
            }
            try
            {
                _end1 = Convert.ToDateTime(dr["End1"].ToString());
            }
            catch
            {
            }
            try
            {
                _start2 = Convert.ToDateTime(dr["Start2"].ToString());
            }
            catch
            {
            }
            try
            {
                _end2 = Convert.ToDateTime(dr["End2"].ToString());
            }
            catch
            {
            }
            try
            {
                _start3 = Convert.ToDateTime(dr["Start3"].ToString());
            }
            catch
            {
            }
            try
            {
                _end3 = Convert.ToDateTime(dr["End3"].ToString());
            }
            catch
            {
            }
            try
            {
                _start4 = Convert.ToDateTime(dr["Start4"].ToString());
            }
            catch
            {
            }
            try
            {
                _end4 = Convert.ToDateTime(dr["End4"].ToString());
            }
            catch
            {
            }
            try
            {
                _start5 = Convert.ToDateTime(dr["Start5"].ToString());
            }
            catch
            {
            }
            try
            {
                _end5 = Convert.ToDateTime(dr["End5"].ToString());
            }
            catch
            {
            }
            try
            {
                _start6 = Convert.ToDateTime(dr["Start6"].ToString());
            }
            catch
            {
            }
            try
            {
                _end6 = Convert.ToDateTime(dr["End6"].ToString());
            }
            catch
            {
            }
            try
            {
                // The parsed DateTime is wrapped into the nullable field. If the column is DBNull
                // or missing, the parse throws and _start7 stays null.
                _start7 = Convert.ToDateTime(dr["Start7"].ToString());
            }
            catch
            {
            }
            try
            {
                _end7 = Convert.ToDateTime(dr["End7"].ToString());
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

        public virtual int GroupID
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        public virtual int WeekNo
        {
            get { return _weekno; }
            set { _weekno = value; }
        }

        public virtual DateTime Start1
        {
            get { return _start1; }
            set { _start1 = value; }
        }

        public virtual DateTime End1
        {
            get { return _end1; }
            set { _end1 = value; }
        }

        public virtual DateTime Start2
        {
            get { return _start2; }
            set { _start2 = value; }
        }

        public virtual DateTime End2
        {
            get { return _end2; }
            set { _end2 = value; }
        }

        public virtual DateTime Start3
        {
            get { return _start3; }
            set { _start3 = value; }
        }

        public virtual DateTime End3
        {
            get { return _end3; }
            set { _end3 = value; }
        }

        public virtual DateTime Start4
        {
            get { return _start4; }
            set { _start4 = value; }
        }

        public virtual DateTime End4
        {
            get { return _end4; }
            set { _end4 = value; }
        }

        public virtual DateTime Start5
        {
            get { return _start5; }
            set { _start5 = value; }
        }

        public virtual DateTime End5
        {
            get { return _end5; }
            set { _end5 = value; }
        }

        public virtual DateTime Start6
        {
            get { return _start6; }
            set { _start6 = value; }
        }

        public virtual DateTime End6
        {
            get { return _end6; }
            set { _end6 = value; }
        }

        /// <summary>
        /// Start7 and End7 can return null, so callers need to check HasValue before reading Value.
        /// </summary>
        public virtual Nullable<DateTime> Start7
        {
            get { return _start7; }
            set { _start7 = value; }
        }

        public virtual Nullable<DateTime> End7
        {
            get { return _end7; }
            set { _end7 = value; }
        }
        #endregion
    }
}
