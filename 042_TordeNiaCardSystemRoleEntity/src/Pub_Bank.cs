/*
 * Loads bank rows into objects whose virtual properties wrap private fields. Rows come from a
 * DataTable through GetList, from an IDataReader's current row, or from a ready Hashtable. The
 * first two copy the row into a Hashtable keyed by column name, and all three end in
 * ConvertEntity. That method reads each column inside its own try block, so one bad column never
 * stops the others from loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
  
    [Serializable]
    public class Pub_Bank
    {
        #region Model
        private int _bankid;
        private string _bankname;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #region Construct

        public Pub_Bank()
        { }

        public Pub_Bank(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        public Pub_Bank(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        public static IList<Pub_Bank> GetList(DataTable dt)
        {
            IList<Pub_Bank> lit = new List<Pub_Bank>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Pub_Bank(ht));
            }
            return lit;
        }

        /// <summary>
        /// Each field is read in its own try block, so a missing, DBNull or unparsable value leaves
        /// just that field at its prior value. Example: a missing BankID key gives null,
        /// null.ToString() throws, the empty catch swallows it, and _bankid stays 0 on a new
        /// object.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            try
            {
                _bankid = Convert.ToInt32(dr["BankID"].ToString());
            }
            catch
            {
            }
            try
            {
                // This is a direct cast, not a conversion. DBNull throws InvalidCastException and
                // leaves the name unchanged, while a missing key casts null and sets the name to
                // null.
                _bankname = (string)dr["BankName"];
            }
            catch
            {
            }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // The value is parsed back from its default ToString text. Milliseconds are lost,
                // so 10:15:30.250 loads as 10:15:30. A DBNull gives an empty string, which fails
                // to parse and keeps DateTime.MinValue on a new object.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }

        }
        #endregion

        /// <summary>
        /// 银行ID 
        /// </summary>
        public virtual int BankID
        {
            set { _bankid = value; }
            get { return _bankid; }
        }
        /// <summary>
        /// 银行名称
        /// </summary>
        public virtual string BankName
        {
            set { _bankname = value; }
            get { return _bankname; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 最近修改人
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        #endregion Model
    }

}
