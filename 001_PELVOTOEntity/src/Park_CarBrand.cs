/*
 * Holds one car brand record and fills it from database results. The Hashtable constructor, the
 * IDataReader constructor and GetList each turn a row into a Hashtable keyed by column name and
 * pass it to ConvertEntity, which copies each known column into its backing field. Every column is
 * converted in its own try/catch, so a missing or unconvertible value skips only that field and
 * the others still load.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
  	/// Park_CarBrand
  	/// </summary>
    [Serializable]
    public class Park_CarBrand
    {
        /// <summary>
        /// On a new object these fields start at 0, null or DateTime.MinValue, and they keep those
        /// values for any column that ConvertEntity cannot read.
        /// </summary>
        private int _brandid;
        private string _brandname;
        private string _description;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #region Model
        public Park_CarBrand()
        {
        }
        public Park_CarBrand(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Park_CarBrand(System.Data.IDataReader dr)
        {
            // Copies the reader's current row, so the caller must already have called Read; a
            // repeated column name makes Hashtable.Add throw ArgumentException out of this
            // constructor.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(ht);

        }

        /// <summary>
        /// 将DataTable转成IList
        /// </summary>
        public static IList<Park_CarBrand> GetList(DataTable dt)
        {
            // An empty table gives an empty list, not null, and DataTable column names are unique,
            // so the Add below cannot collide.
            IList<Park_CarBrand> li = new List<Park_CarBrand>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                li.Add(new Park_CarBrand(ht));
            }
            return li;
        }

        /// <summary>
        /// ConvertEntity
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {


            try
            {
                // A missing key gives null and ToString throws; DBNull gives an empty string that
                // Convert rejects. Both are swallowed, and BrandID stays unchanged.
                _brandid = Convert.ToInt32(dr["BrandID"].ToString());
            }
            catch { }
            try
            {
                // This is a direct cast, so a missing key sets null, while a DBNull value throws
                // InvalidCastException and keeps the previous name.
                _brandname = (string)dr["BrandName"];
            }
            catch { }
            try
            {
                _description = (string)dr["Description"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // The value passes through its text form and is parsed with the current culture,
                // so sub-second digits are lost.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }

        }

        /// <summary>
        /// ConvertEntity writes the fields rather than these virtual properties, so an overriding
        /// setter does not run while a row loads.
        /// </summary>
        public virtual int BrandID
        {
            set { _brandid = value; }
            get { return _brandid; }
        }
        public virtual string BrandName
        {
            set { _brandname = value; }
            get { return _brandname; }
        }
        public virtual string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
       
        #endregion Model

    }
}
