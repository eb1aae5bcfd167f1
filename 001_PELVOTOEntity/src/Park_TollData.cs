/*
 * Builds a record of one toll entry from a Hashtable, from the current row of a data reader, or
 * from every row of a DataTable. It holds card identifiers, type codes, two times, a calculated
 * and a real amount, and a device and workstation number. As with the other entities, the reader
 * and DataTable paths copy the columns into a Hashtable keyed by name, and ConvertEntity parses
 * each field inside its own try block. TollID and the string fields use direct casts, which
 * succeed only when the stored object already has exactly that type. Numbers, dates and decimals
 * go through ToString and Convert instead.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Entity类。
    /// </summary>
    [Serializable]
    public class Park_TollData
    {
        public Park_TollData()
        { }
        public Park_TollData(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Only the current row is read, so Read() must already have returned true; duplicate
        /// column names make Hashtable.Add throw out of the constructor.
        /// </summary>
        public Park_TollData(IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dic.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dic);
        }

        /// <summary>
        /// One entity per row in row order; an empty table gives an empty list.
        /// </summary>
        public static IList<Park_TollData> GetList(DataTable dt)
        {
            IList<Park_TollData> userlist = new List<Park_TollData>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dic = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dic.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                userlist.Add(new Park_TollData(dic));
            }
            return userlist;
        }


        /// <summary>
        /// A failed field keeps its previous value instead of being reset, so the method does not
        /// clear an already filled object.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Unboxing needs a boxed Int64: a column that arrives as Int32 throws
                // InvalidCastException, and DBNull or a missing key throws as well. All of these
                // are swallowed, so TollID stays 0.
                this._tollid = (long)dr["TollID"];
            }
            catch { }
            try
            {
                // A cast to string of null succeeds, so a missing key sets CardID to null, while a
                // DBNull throws InvalidCastException and leaves the old value.
                this._cardid = (string)dr["CardID"];
            }
            catch { }
            try
            {
                this._cardno = (string)dr["CardNo"];
            }
            catch { }
            try
            {
                this._businessid = Convert.ToInt32(dr["BusinessID"].ToString());
            }
            catch { }
            try
            {
                this._discountid = Convert.ToInt32(dr["DiscountID"].ToString());
            }
            catch { }
            try
            {
                this._recordtype = Convert.ToInt32(dr["RecordType"].ToString());
            }
            catch { }
            try
            {
                // The DateTime is turned into text and parsed back using the current culture, so
                // it survives unchanged when both steps use the same culture.
                this._tolldatetime = Convert.ToDateTime(dr["TollDateTime"].ToString());
            }
            catch { }
            try
            {
                // For example, a stored 12.50 becomes "12.50" and parses back to 12.50, while a
                // DBNull becomes "" and the amount stays 0.
                this._calcamount = Convert.ToDecimal(dr["CalcAmount"].ToString());
            }
            catch { }
            try
            {
                // RealAmount is parsed separately from CalcAmount; nothing here derives one from
                // the other or checks that they agree.
                this._realamount = Convert.ToDecimal(dr["RealAmount"].ToString());
            }catch{}
            try
            {
                this._usedtype = Convert.ToInt32(dr["UsedType"].ToString());
            }catch{}
            try
            {
                this._tolldevid = Convert.ToInt32(dr["TollDevID"].ToString());
            }
            catch { }
            try
            {
                // The lookup key is spelled "CalcDatetime" with a lowercase t, and the
                // case-sensitive Hashtable only finds a column with exactly that name.
                this._calcdatetime = Convert.ToDateTime(dr["CalcDatetime"].ToString());
            }
            catch { }
            try
            {
                // Like the other direct string casts, a missing key yields null, while DBNull
                // leaves the field unchanged.
                this._workstationno = (string)dr["WorkstationNo"];
            }
            catch { }
            try
            {
                this._barcode = (string)dr["BarCode"];
            }
            catch { }
        }

        #region Model
        /// <summary>
        /// The strings stay null and the numbers 0 until a matching column loads, so callers should
        /// expect null for CardID, CardNo, WorkstationNo and BarCode.
        /// </summary>
        private long _tollid;
        private string _cardid;
        private string _cardno;
        private int _businessid;
        private int _discountid;
        private int _recordtype;
        private DateTime _tolldatetime;
        private decimal _calcamount;
        private decimal _realamount;
        private int _usedtype;
        private int _tolldevid;
        private DateTime _calcdatetime;
        private string _workstationno;
        private string _barcode;
        public virtual long TollID
        {
            set { _tollid = value; }
            get { return _tollid; }
        }
        public virtual string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        public virtual string CardNo
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        public virtual int BusinessID
        {
            set { _businessid = value; }
            get { return _businessid; }
        }
        public virtual int DiscountID
        {
            set { _discountid = value; }
            get { return _discountid; }
        }
        public virtual int RecordType
        {
            set { _recordtype = value; }
            get { return _recordtype; }
        }
        public virtual DateTime TollDateTime
        {
            set { _tolldatetime = value; }
            get { return _tolldatetime; }
        }
        public virtual decimal CalcAmount
        {
            set { _calcamount = value; }
            get { return _calcamount; }
        }
        public virtual decimal RealAmount
        {
            set { _realamount = value; }
            get { return _realamount; }
        }
        public virtual int UsedType
        {
            set { _usedtype = value; }
            get { return _usedtype; }
        }
        public virtual int TollDevID
        {
            set { _tolldevid = value; }
            get { return _tolldevid; }
        }
        public virtual DateTime CalcDatetime
        {
            set { _calcdatetime = value; }
            get { return _calcdatetime; }
        }
        public virtual string WorkstationNo
        {
            set { _workstationno = value; }
            get { return _workstationno; }
        }
        public virtual string BarCode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        #endregion Model

    }
}
