/*
 * Turns one row about a special-vehicle notice into a serializable object. It accepts the row as a
 * Hashtable, as an IDataReader positioned on a row, or as every row of a DataTable through
 * GetList. Each path builds a Hashtable keyed by column name and passes it to ConvertEntity, where
 * each field has its own try/catch so one bad column fails alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
namespace PELVOTO.Entity
{
    /// <summary>
    /// 特殊车辆提示
    /// </summary>
    [Serializable]
    public class Park_BlackHint
    {
        public Park_BlackHint()
        {
        }

        public Park_BlackHint(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        public Park_BlackHint(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // A repeated column name makes Hashtable.Add throw, which aborts construction.
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        public static IList<Park_BlackHint> GetList(DataTable dt)
        {
            IList<Park_BlackHint> list = new List<Park_BlackHint>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                // One entity per row; an empty table gives an empty list.
                list.Add(new Park_BlackHint(ht));
            }
            return list;
        }

        /// <summary>
        /// A field that fails to convert keeps its earlier value, so calling this again on a
        /// populated object overwrites only the columns that convert.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._blackHintID = Convert.ToInt32(dr["BlackHintID"].ToString());
            }
            catch { }
            try
            {
                // The value is cast, not converted. A DBNull cell throws InvalidCastException and
                // the field stays as it was. A missing key returns null, which casts without error
                // and sets the field to null. A non-string value such as a number also fails the
                // cast.
                this._blackHint = (string)dr["BlackHint"];
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // A DBNull cell becomes an empty string and fails Convert.ToDateTime, so CDateTime
                // keeps its old value. Valid dates are formatted and reparsed with the current
                // culture.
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

        #region Public Properties

        //Private members for public properties

        private int _blackHintID;
        private string _blackHint;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #region Persistent properties

        /// <summary>
        /// 特殊提示信息ID号
        /// </summary>
        public virtual int BlackHintID
        {
            get { return _blackHintID; }
            set { _blackHintID = value; }
        }

        /// <summary>
        /// 特殊提示信息
        /// </summary>
        public virtual string BlackHint
        {
            get { return _blackHint; }
            set { _blackHint = value; }
        }

        /// <summary>
        /// 建档人
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 建档时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 编辑人
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }



        #endregion

        #endregion
    }
}
