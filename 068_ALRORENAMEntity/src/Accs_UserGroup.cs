/*
 * Maps one user-group record onto typed fields that are exposed through virtual properties. The
 * record can come from a Hashtable keyed by column name, from the current row of an IDataReader,
 * or from every row of a DataTable. The reader constructor and GetList both copy each row into a
 * Hashtable and pass it to ConvertEntity, which is the one place that turns column values into
 * fields. Each column is parsed through its text form, and a parse failure is swallowed, so that
 * field keeps its previous or default value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// Accs_UserGroup entity.
    /// </summary>
    [Serializable]
    public class Accs_UserGroup
    {
        #region Member Variables

        /// <summary>
        /// Until ConvertEntity reads a usable value, ints stay 0, strings stay null, the bool stays
        /// false and dates stay DateTime.MinValue.
        /// </summary>
        protected int _groupid;
        protected string _groupname;
        protected int _groupcount;
        protected bool _masterslave;
        protected string _remark;
        protected int _coperid;
        protected DateTime _cdatetime;
        protected int _lmoperid;
        protected DateTime _lmdatetime;

        #endregion

        #region Constructors

        public Accs_UserGroup() { }

        public Accs_UserGroup(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Accs_UserGroup(IDataReader dr)
        {
            // The reader must already be on a row. Database nulls are copied as DBNull, and a
            // column name that appears twice makes Hashtable.Add throw ArgumentException.
            Hashtable hash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
                hash.Add(dr.GetName(i), dr[i]);
            ConvertEntity(hash);
        }
        #endregion

        public static IList<Accs_UserGroup> GetList(DataTable dt)
        {
            // Builds one entity per row, in row order, so an empty table gives an empty list. Each
            // row is keyed by column name, so ConvertEntity sees the same shape as with the reader
            // constructor.
            IList<Accs_UserGroup> z = new List<Accs_UserGroup>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();

                foreach (DataColumn c in dt.Columns)
                {
                    h.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                }
                z.Add(new Accs_UserGroup(h));
            }
            return z;
        }

        /// <summary>
        /// Each column has its own try block, so one bad value does not stop the others. A missing
        /// key reads as null and its ToString throws, while DBNull turns into "" and fails the
        /// numeric or date parse. Both failures are caught, and the field is left unchanged.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch { }
            try
            {
                _groupname = dr["GroupName"].ToString();
            }
            catch { }
            try
            {
                _groupcount = Convert.ToInt32(dr["GroupCount"].ToString());
            }
            catch { }
            try
            {
                // The value is parsed from its text. A bit column gives "True" and parses to true,
                // but an integer 1 gives "1", which Convert.ToBoolean rejects, so the catch leaves
                // the field as it was.
                _masterslave = Convert.ToBoolean(dr["MasterSlave"].ToString());
            }
            catch { }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // The date goes through its string form and is parsed back under the current
                // culture.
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

        #region Public Properties

        /// <summary>
        /// GroupID.
        /// </summary>
        public virtual int GroupID
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        /// <summary>
        /// GroupName.
        /// </summary>
        public virtual string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        /// <summary>
        /// GroupCount.
        /// </summary>
        public virtual int GroupCount
        {
            get { return _groupcount; }
            set { _groupcount = value; }
        }

        /// <summary>
        /// MasterSlave.
        /// </summary>
        public virtual bool MasterSlave
        {
            get { return _masterslave; }
            set { _masterslave = value; }
        }

        /// <summary>
        /// Remark.
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// COperID.
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// CDateTime.
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// LMOperID.
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// LMDateTime.
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        #endregion
    }

}
