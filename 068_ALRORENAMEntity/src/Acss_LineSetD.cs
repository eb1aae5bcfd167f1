/*
 * Maps one row of door-linkage detail data onto an Acss_LineSetD object that exposes each column
 * as a property. The IDataReader constructor and GetList copy a row into a Hashtable keyed by
 * column name and pass it to ConvertEntity. ConvertEntity converts each column in its own try
 * block, so missing or bad columns are skipped. Skipped columns keep the field's default or
 * earlier value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 开门联动-明细
    /// </summary>
    [Serializable]
    public class Acss_LineSetD
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Acss_LineSetD()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss_LineSetD(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// 从IDataReader到实体
        /// </summary>
        public Acss_LineSetD(IDataReader dr)
        {
            // Reads only the reader's current row. Two columns with the same name make
            // Hashtable.Add throw ArgumentException, which propagates to the caller.
            Hashtable hashTable = new Hashtable();
            for (int I = 0; I < dr.FieldCount; I++)
            {
                hashTable.Add(dr.GetName(I), dr[I]);
            }
            this.ConvertEntity(hashTable);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public static IList<Acss_LineSetD> GetList(DataTable dt)
        {
            IList<Acss_LineSetD> listReturn = new List<Acss_LineSetD>();
            // Produces one entity per row, in row order. An empty table returns an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hTable = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    hTable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                listReturn.Add(new Acss_LineSetD(hTable));
            }
            return listReturn;
        }

        /// <summary>
        /// 将dr转化为实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key gives null, and null.ToString() throws. DBNull gives "", which
            // Convert.ToInt32 rejects with a FormatException. Both are swallowed, so the field is
            // left as it was.
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._lineid = Convert.ToInt32(dr["LineID"].ToString());
            }
            catch { }
            try
            {
                // SeqNo and DelayMins are converted like any other int, with no range check. A
                // stored 0 or a negative DelayMins is kept as given, e.g. "-5" becomes -5.
                this._seqno = Convert.ToInt32(dr["SeqNo"].ToString());
            }
            catch { }
            try
            {
                this._delaymins = Convert.ToInt32(dr["DelayMins"].ToString());
            }
            catch { }
            try
            {
                // ControllerNo is kept as text, not converted to a number. A DBNull column gives
                // an empty string.
                this._controllerno = dr["ControllerNo"].ToString();
            }
            catch { }
            try
            {
                this._doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // The date is formatted and reparsed under the current culture, so the round trip
                // relies on both using the same settings.
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
        }
        #endregion


        #region private Member Variables
        private int _autoid;
        private int _lineid;
        private int _seqno;
        private int _delaymins;
        private string _controllerno;
        private int _doorno;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #endregion
        #region Public Properties

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual int LineID
        {
            get { return _lineid; }
            set { _lineid = value; }
        }

        public virtual int SeqNo
        {
            get { return _seqno; }
            set { _seqno = value; }
        }

        public virtual int DelayMins
        {
            get { return _delaymins; }
            set { _delaymins = value; }
        }

        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #endregion
    }
}
