/*
 * Holds one exchange-set row: a string id and name, a FromTime/ToTime pair, and the creator and
 * last-modifier ids with their times, each behind a public virtual property. Building from an
 * IDataReader or a DataTable goes through a Hashtable keyed by column name and then ConvertEntity.
 * ConvertEntity sets each field in its own try/catch, so one bad column leaves only that field
 * unchanged.
 */
namespace PELVOTO.Entity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    [Serializable]
    public class Park_ExchangeSet
    {
        private string _exchangeid;
        private string _exchangename;
        private DateTime _fromtime;
        private DateTime _totime;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        public Park_ExchangeSet()
        {
        }

        /// <summary>
        /// Hashtable keys are matched case-sensitively, so the column names must be spelled exactly
        /// as they are looked up in ConvertEntity.
        /// </summary>
        public Park_ExchangeSet(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the current row, so Read() must already have returned true; a duplicate
        /// column name makes Hashtable.Add throw, and that exception is not caught.
        /// </summary>
        public Park_ExchangeSet(IDataReader dr)
        {
            Hashtable dr2 = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr2.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(dr2);
        }

        /// <summary>
        /// When called again on an existing object, a field whose column fails keeps its old value,
        /// and the property setters are never called.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // The string columns use ToString() instead of a cast. A DBNull becomes "" instead
                // of failing, a non-string value becomes its text, and only a missing key, which
                // gives a null lookup and a NullReferenceException, leaves the field unchanged.
                this._exchangeid = dr["ExchangeID"].ToString();
            }
            catch
            {
            }
            try
            {
                this._exchangename = dr["ExchangeName"].ToString();
            }
            catch
            {
            }
            try
            {
                // FromTime and ToTime are parsed back from text with Convert.ToDateTime under the
                // current culture. Nothing checks that FromTime comes before ToTime, so the pair
                // is stored in whatever order it arrives.
                this._fromtime = Convert.ToDateTime(dr["FromTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this._totime = Convert.ToDateTime(dr["ToTime"].ToString());
            }
            catch
            {
            }
            try
            {
                // A DBNull operator id becomes "", which Convert.ToInt32 rejects, so _coperid
                // stays 0 on a new object.
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns one entity per row in row order, and an empty list for a table with no rows;
        /// each row's columns are copied under their own names before ConvertEntity runs.
        /// </summary>
        public static IList<Park_ExchangeSet> GetList(DataTable dt)
        {
            IList<Park_ExchangeSet> list = new List<Park_ExchangeSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new Park_ExchangeSet(dr));
            }
            return list;
        }

        /// <summary>
        /// The properties are plain get/set with no checks; values loaded by ConvertEntity bypass
        /// them.
        /// </summary>
        public virtual int COperID
        {
            get
            {
                return this._coperid;
            }
            set
            {
                this._coperid = value;
            }
        }

        public virtual DateTime CDateTime
        {
            get
            {
                return this._cdatetime;
            }
            set
            {
                this._cdatetime = value;
            }
        }

        public virtual string ExchangeID
        {
            get
            {
                return this._exchangeid;
            }
            set
            {
                this._exchangeid = value;
            }
        }

        public virtual string ExchangeName
        {
            get
            {
                return this._exchangename;
            }
            set
            {
                this._exchangename = value;
            }
        }

        public virtual DateTime FromTime
        {
            get
            {
                return this._fromtime;
            }
            set
            {
                this._fromtime = value;
            }
        }

        public virtual int LMOperID
        {
            get
            {
                return this._lmoperid;
            }
            set
            {
                this._lmoperid = value;
            }
        }

        public virtual DateTime LMDateTime
        {
            get
            {
                return this._lmdatetime;
            }
            set
            {
                this._lmdatetime = value;
            }
        }

        public virtual DateTime ToTime
        {
            get
            {
                return this._totime;
            }
            set
            {
                this._totime = value;
            }
        }
    }
}
