/*
 * Holds one charge-period row as a plain serializable object, with an int, string or DateTime
 * field for each column and a public virtual property over each field. Rows can come from an
 * IDataReader, a DataTable or a Hashtable. The first two are copied into a Hashtable keyed by
 * column name, and every path ends in ConvertEntity, which fills the fields one column at a time.
 * Each column is converted in its own try/catch, so a missing key, a DBNull or an unparsable value
 * leaves only that field unchanged and never stops the others or throws.
 */
namespace PELVOTO.Entity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Binary serialization covers all of the private fields below, so renaming or retyping a field
    /// changes the serialized shape of this class.
    /// </summary>
    [Serializable]
    public class Park_ChargePeriod
    {
        private int _autoid;
        private int _tariffid;
        private string _periodname;
        /// <summary>
        /// _sttime and _endtime are filled only through a text round trip in ConvertEntity, so they
        /// keep no more precision than DateTime.ToString() writes out.
        /// </summary>
        private DateTime _sttime;
        private DateTime _endtime;
        private int _freeminutes;
        private int _fstsecttime;
        private int _fstsectcharge;
        private int _secttime;
        private int _sectcharge;
        private int _fixcharge;
        private int _maxcharge;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _fixmin;

        public Park_ChargePeriod()
        {
        }

        /// <summary>
        /// Keys must match the column names exactly, because Hashtable lookups are case-sensitive
        /// by default; a key such as "autoid" is not found, and AutoID stays 0.
        /// </summary>
        public Park_ChargePeriod(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so the caller must already have called Read() and
        /// got true; the reader is neither advanced nor closed here.
        /// </summary>
        public Park_ChargePeriod(IDataReader dr)
        {
            Hashtable dr2 = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException if the result set has two columns with
                // the same name; nothing catches it, so no entity is built.
                dr2.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(dr2);
        }

        /// <summary>
        /// Can also be called on an existing entity. A field whose column converts is overwritten,
        /// and a field whose column fails keeps its previous value instead of being reset. The
        /// backing fields are written directly, so overrides of the virtual properties are not
        /// called.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Integer columns go through ToString() and then Convert.ToInt32. A missing key
                // gives null and a NullReferenceException, a DBNull gives "" and a
                // FormatException, and a decimal 12.00 gives "12.00", which Convert.ToInt32 also
                // rejects. In all three cases the empty catch leaves _autoid as it was.
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                this._tariffid = Convert.ToInt32(dr["TariffID"].ToString());
            }
            catch
            {
            }
            try
            {
                // String columns are cast rather than converted. A missing key yields null and
                // sets _periodname to null, while a DBNull or a non-string value throws
                // InvalidCastException and leaves the field unchanged.
                this._periodname = (string) dr["PeriodName"];
            }
            catch
            {
            }
            try
            {
                // A DateTime value is formatted with ToString() and parsed back with
                // Convert.ToDateTime under the current culture, so fractional seconds are dropped.
                // A DBNull becomes "", which fails to parse and leaves _sttime as it was.
                this._sttime = Convert.ToDateTime(dr["StTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this._endtime = Convert.ToDateTime(dr["EndTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this._freeminutes = Convert.ToInt32(dr["FreeMinutes"].ToString());
            }
            catch
            {
            }
            try
            {
                this._fstsecttime = Convert.ToInt32(dr["FstSectTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this._fstsectcharge = Convert.ToInt32(dr["FstSectCharge"].ToString());
            }
            catch
            {
            }
            try
            {
                this._secttime = Convert.ToInt32(dr["SectTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this._sectcharge = Convert.ToInt32(dr["SectCharge"].ToString());
            }
            catch
            {
            }
            try
            {
                this._fixcharge = Convert.ToInt32(dr["FixCharge"].ToString());
            }
            catch
            {
            }
            try
            {
                this._maxcharge = Convert.ToInt32(dr["MaxCharge"].ToString());
            }
            catch
            {
            }
            try
            {
                // Follows the same cast rules as PeriodName, so a DBNull remark keeps the earlier
                // value, null on a new entity, rather than becoming "".
                this._remark = (string) dr["Remark"];
            }
            catch
            {
            }
            try
            {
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
            try
            {
                // Each block stands alone and reads no other field, so the order of these
                // conversions has no effect on the result.
                this._fixmin = Convert.ToInt32(dr["FixMin"].ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one entity for each row, in row order; an empty table returns an empty list,
        /// never null. Each row is copied into a fresh Hashtable under the DataTable's own column
        /// names, so the exact-name rule of the Hashtable constructor applies here too.
        /// </summary>
        public static IList<Park_ChargePeriod> GetList(DataTable dt)
        {
            IList<Park_ChargePeriod> list = new List<Park_ChargePeriod>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new Park_ChargePeriod(dr));
            }
            return list;
        }

        /// <summary>
        /// Every property is a plain get/set over its field with no validation or range check, so
        /// any int, negatives included, is stored as given.
        /// </summary>
        public virtual int AutoID
        {
            get
            {
                return this._autoid;
            }
            set
            {
                this._autoid = value;
            }
        }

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

        public virtual DateTime EndTime
        {
            get
            {
                return this._endtime;
            }
            set
            {
                this._endtime = value;
            }
        }

        public virtual int FixCharge
        {
            get
            {
                return this._fixcharge;
            }
            set
            {
                this._fixcharge = value;
            }
        }

        public virtual int FreeMinutes
        {
            get
            {
                return this._freeminutes;
            }
            set
            {
                this._freeminutes = value;
            }
        }

        public virtual int FstSectCharge
        {
            get
            {
                return this._fstsectcharge;
            }
            set
            {
                this._fstsectcharge = value;
            }
        }

        public virtual int FstSectTime
        {
            get
            {
                return this._fstsecttime;
            }
            set
            {
                this._fstsecttime = value;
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

        public virtual int MaxCharge
        {
            get
            {
                return this._maxcharge;
            }
            set
            {
                this._maxcharge = value;
            }
        }

        public virtual string PeriodName
        {
            get
            {
                return this._periodname;
            }
            set
            {
                this._periodname = value;
            }
        }

        public virtual string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }

        public virtual int SectCharge
        {
            get
            {
                return this._sectcharge;
            }
            set
            {
                this._sectcharge = value;
            }
        }

        public virtual int SectTime
        {
            get
            {
                return this._secttime;
            }
            set
            {
                this._secttime = value;
            }
        }

        public virtual DateTime StTime
        {
            get
            {
                return this._sttime;
            }
            set
            {
                this._sttime = value;
            }
        }

        public virtual int TariffID
        {
            get
            {
                return this._tariffid;
            }
            set
            {
                this._tariffid = value;
            }
        }

        /// <summary>
        /// The properties are virtual but ConvertEntity bypasses them, so a subclass override of
        /// FixMin sees values that callers assign, not values loaded from data.
        /// </summary>
        public virtual int FixMin
        {
            get
            {
                return this._fixmin;
            }
            set
            {
                this._fixmin = value;
            }
        }
    }
}
