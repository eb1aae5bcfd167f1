/*
 * Represents one check-process row, with id, number, name, a default flag and creator and
 * last-modifier stamps, as a serializable object. Values arrive either as a Hashtable or from an
 * IDataReader record or DataTable rows that are copied into one keyed by column name, and
 * ConvertEntity does every conversion. Each field's conversion is isolated in a swallowed
 * try/catch, so a bad column never aborts construction and on a new object leaves 0, false, null
 * or DateTime.MinValue.
 */
using System; 
using System.Data; 
using System.Collections; 

namespace PELVOTO.Entity
{
    /// <summary>
    /// Pub_AuditProcessM:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_AuditProcessM
    {
        public Pub_AuditProcessM()
        { }
        #region Model
        private int _checkprocessid;
        private string _checkprocessno;
        private string _checkprocessname;
        /// <summary>
        /// Stays false when DefProcess is absent, DBNull or not "True"/"False" text.
        /// </summary>
        private bool _defprocess;
        private int _coperid;
        /// <summary>
        /// Not nullable, so a missing or DBNull date leaves DateTime.MinValue on a new instance.
        /// </summary>
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        public virtual int CheckProcessId
        {
            set { _checkprocessid = value; }
            get { return _checkprocessid; }
        }
        public virtual string CheckProcessNo
        {
            set { _checkprocessno = value; }
            get { return _checkprocessno; }
        }
        public virtual string CheckProcessName
        {
            set { _checkprocessname = value; }
            get { return _checkprocessname; }
        }
        public virtual bool DefProcess
        {
            set { _defprocess = value; }
            get { return _defprocess; }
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
        public Pub_AuditProcessM(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pub_AuditProcessM"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Pub_AuditProcessM(System.Data.IDataReader dr)
        {
            // Copies only the reader's current record, so the caller must have called Read;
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
        public static System.Collections.Generic.IList<Pub_AuditProcessM> GetList(DataTable dt)
        {
            System.Collections.Generic.IList<Pub_AuditProcessM> list = new System.Collections.Generic.List<Pub_AuditProcessM>();
            // One entity per row, cells looked up by column name; an empty table returns an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_AuditProcessM(ht));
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
                // Values go through ToString, so a boxed int, a long or numeric text all work,
                // e.g. "12" becomes 12; text beyond int range throws OverflowException and leaves
                // 0.
                this._checkprocessid = Convert.ToInt32(dr["CheckProcessId"].ToString());
            }
            catch { }
            try
            {
                // A missing key sets null; DBNull fails the string cast and leaves the field as it
                // was.
                this._checkprocessno = (string)dr["CheckProcessNo"];
            }
            catch { }
            try
            {
                this._checkprocessname = (string)dr["CheckProcessName"];
            }
            catch { }
            try
            {
                // A boxed bool prints as "True" or "False" and parses back, while an integer 1
                // prints as "1", throws and leaves false.
                this._defprocess = Convert.ToBoolean(dr["DefProcess"].ToString());
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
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
                // LMDateTime goes through current-culture text, so fractions of a second are
                // dropped.
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
        }

        #endregion
    }

}
