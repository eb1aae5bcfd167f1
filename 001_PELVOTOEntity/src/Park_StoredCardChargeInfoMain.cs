/*
 * Holds one stored-value card's monthly charge summary (year-month, plate, card number, credit and
 * remaining credit) and fills it from database rows. The IDataReader and Hashtable constructors
 * and GetList all lead into ConvertEntity. It reads each column in its own try block and assigns
 * through the public properties, so a missing or unconvertible column leaves just that property at
 * its prior value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 储值卡收费详情列表（主）
    /// </summary>
    [Serializable]
    public class Park_StoredCardChargeInfoMain
    {
        #region Member Variables

        private int _AutoID;
        private string _YearMonth;
        private string _LicensePlate;
        private string _CardNo;
        private decimal _Credit;
        private decimal _RemainingCredit;
        private System.DateTime _UpdateDateTime;
        private string _Remarks;
        /// <summary>
        /// ConvertEntity reads neither YearMonthStart nor YearMonthEnd, so they get values only
        /// through their setters.
        /// </summary>
        private string _YearMonthStart;
        private string _YearMonthEnd;

        #endregion

        #region Constructors

        public Park_StoredCardChargeInfoMain() { }

        public Park_StoredCardChargeInfoMain(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the reader's current row into a Hashtable keyed by column name. The reader must
        /// already be on a row, and two columns with the same name make Add throw.
        /// </summary>
        public Park_StoredCardChargeInfoMain(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
                ht.Add(dr.GetName(i), dr[i]);
            ConvertEntity(ht);
        }

        #endregion
        /// <summary>
        /// Builds one object per DataTable row, in row order. An empty table yields an empty list.
        /// </summary>
        public static IList<Park_StoredCardChargeInfoMain> GetList(DataTable dt)
        {
            IList<Park_StoredCardChargeInfoMain> list = new List<Park_StoredCardChargeInfoMain>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                list.Add(new Park_StoredCardChargeInfoMain(ht));
            }
            return list;
        }

       
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // The key is "AutoId", and Hashtable lookups are case-sensitive, so the column
                // must use exactly that spelling. Any other spelling yields null, ToString throws,
                // and AutoID stays 0.
                AutoID = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch { }
            try
            {
                // A direct cast, so DBNull or a non-string value throws and YearMonth stays null.
                // LicensePlate and CardNo below use ToString instead and turn DBNull into an empty
                // string.
                YearMonth = (string)dr["YearMonth"];
            }
            catch { }
            try
            {
                LicensePlate = dr["LicensePlate"].ToString();
            }
            catch { }
            try
            {
                CardNo = dr["CardNo"].ToString();
            }
            catch { }
            try
            {
                // Text conversion: DBNull becomes "", which Convert.ToDecimal rejects, so Credit
                // stays 0 on a new object. RemainingCredit below behaves the same way.
                Credit = Convert.ToDecimal(dr["Credit"].ToString());
            }
            catch { }
            try
            {
                RemainingCredit = Convert.ToDecimal(dr["RemainingCredit"].ToString());
            }
            catch { }

            try
            {
                // The text is parsed with the current culture's date rules. A null or unparsable
                // value leaves UpdateDateTime at DateTime.MinValue on a new object.
                UpdateDateTime = Convert.ToDateTime(dr["UpdateDateTime"].ToString());
            }
            catch { }

            try
            {
                Remarks = Convert.ToString(dr["Remarks"].ToString());
            }
            catch { }
        }
		#region Public Properties

		/// <summary>
		/// AutoID
		/// </summary>
		public virtual int AutoID
		{
			get {return _AutoID;}
			set {_AutoID = value;}
		}
		/// <summary>
		/// YearMonth
		/// </summary>
		public virtual string YearMonth
		{
			get {return _YearMonth;}
			set {_YearMonth = value;}
		}
		/// <summary>
		/// LicensePlate
		/// </summary>
		public virtual string LicensePlate
		{
			get {return _LicensePlate;}
			set {_LicensePlate = value;}
		}
		/// <summary>
		/// CardNo
		/// </summary>
		public virtual string CardNo
		{
			get {return _CardNo;}
			set {_CardNo = value;}
		}
		/// <summary>
		/// Credit
		/// </summary>
		public virtual decimal Credit
		{
			get {return _Credit;}
			set {_Credit = value;}
		}
		/// <summary>
		/// RemainingCredit
		/// </summary>
		public virtual decimal RemainingCredit
		{
			get {return _RemainingCredit;}
			set {_RemainingCredit = value;}
		}
		/// <summary>
		/// UpdateDateTime
		/// </summary>
		public virtual System.DateTime UpdateDateTime
		{
			get {return _UpdateDateTime;}
			set {_UpdateDateTime = value;}
		}
		/// <summary>
		/// Remarks
		/// </summary>
		public virtual string Remarks
		{
			get {return _Remarks;}
			set {_Remarks = value;}
		}

          public virtual string YearMonthStart
        {
            get { return _YearMonthStart; }
            set { _YearMonthStart = value; }
        }

          public virtual string YearMonthEnd
          {
              get { return _YearMonthEnd; }
              set { _YearMonthEnd = value; }
          }
		#endregion
	}
}
