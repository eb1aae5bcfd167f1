/*
 * Holds one row with GroupID, GroupName, Remark and creator and last-modifier columns as a
 * serializable object. The IDataReader constructor and GetList copy a row into a Hashtable keyed
 * by column name and pass it to ConvertEntity, which does all conversion. Every field is set in
 * its own try/catch, so one bad column never stops the others; the dates are not nullable, so on a
 * new object a failed date stays DateTime.MinValue and a failed int stays 0.
 */
using System;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_TimeSectM:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Park_TimeSectM
    {
        public Park_TimeSectM()
        { }
        #region Model
        private int _groupid;
        private string _groupname;
        private string _remark;
        private int _coperid;
        /// <summary>
        /// Not nullable: an absent or DBNull CDateTime leaves DateTime.MinValue on a new object
        /// rather than null.
        /// </summary>
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        public virtual int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        public virtual string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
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
        #region 自动生成类转换

        /// <summary>
        /// Creates the specified dr.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Park_TimeSectM(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Park_TimeSectM"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Park_TimeSectM(System.Data.IDataReader dr)
        {
            // Copies only the reader's current record, so Read must already have returned true;
            // duplicate field names make Hashtable.Add throw.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Park_TimeSectM> GetList(DataTable dt)
        {
            System.Collections.Generic.IList<Park_TimeSectM> list = new System.Collections.Generic.List<Park_TimeSectM>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Reads each cell by column name, so column order does not matter; Hashtable
                    // keys are case-sensitive, so ConvertEntity finds only columns spelled exactly
                    // as it expects.
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Park_TimeSectM(ht));
            }
            return list;
        }

        /// <summary>
        /// Converts the entity.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Round-trips through text: a boxed 7 becomes "7" and then 7, while DBNull becomes
                // "" and Convert.ToInt32 throws FormatException, leaving 0.
                this._groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch { }
            try
            {
                // Casting a missing key gives null without throwing; DBNull throws
                // InvalidCastException and keeps the prior value.
                this._groupname = (string)dr["GroupName"];
            }
            catch { }
            try
            {
                this._remark = (string)dr["Remark"];
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Parses the current-culture text of the value, so only whole seconds survive the
                // round trip from a DateTime column.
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
    }

}
