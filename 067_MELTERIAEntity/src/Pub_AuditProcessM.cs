/*
 * Maps one database row onto an audit-process record with eight fields. A row arrives as a
 * Hashtable, as the current row of an IDataReader, or as each row of a DataTable. The reader and
 * table paths first copy every column into a Hashtable keyed by column name, and all three paths
 * end in ConvertEntity. ConvertEntity reads each field by exact, case-sensitive key and keeps the
 * field's current value when the key is missing or the value won't convert. The properties are
 * plain virtual accessors over the private fields.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_AuditProcessM
    {
        #region Constructor

        public Pub_AuditProcessM() { }

        public Pub_AuditProcessM(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// The reader must already be on a row, placed there by Read. Two columns with the same
        /// name make Hashtable.Add throw ArgumentException, and nothing here catches it.
        /// </summary>
        public Pub_AuditProcessM(IDataReader dr)
        {
            var dictionary = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dictionary.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dictionary);
        }

        /// <summary>
        /// Builds one entity per row, in row order. An empty table gives an empty list, never null.
        /// DataTable column names are unique, so Add does not collide here.
        /// </summary>
        public static IList<Pub_AuditProcessM> GetList(DataTable dt)
        {
            IList<Pub_AuditProcessM> list = new List<Pub_AuditProcessM>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dictionary = new System.Collections.Hashtable();
                foreach (DataColumn colum in dt.Columns)
                {
                    dictionary.Add(colum.ColumnName, dt.Rows[i][colum.ColumnName]);
                }
                list.Add(new Pub_AuditProcessM(dictionary));
            }
            return list;
        }

        /// <summary>
        /// Each field sits in its own try block, so one bad column does not stop the rest from
        /// loading. Calling this on an existing object overwrites only the fields that convert.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {

            // A NULL column comes through as DBNull, whose ToString gives an empty string, so
            // Convert.ToInt32 throws FormatException and the field stays 0. A missing key gives
            // null, ToString throws, and the result is the same.
            try { _checkprocessid = Convert.ToInt32(dr["CheckProcessId"].ToString()); }
            catch { }

            // A direct cast: a missing key yields null, which casts cleanly and stores null, while
            // DBNull throws InvalidCastException and leaves the field unchanged.
            try { _checkprocessno = (System.String)dr["CheckProcessNo"]; }
            catch { }

            try { _checkprocessname = (System.String)dr["CheckProcessName"]; }
            catch { }

            // Convert.ToBoolean on a string accepts only True or False, ignoring case. A bool
            // column gives "True" and works, but a numeric 1 gives "1", fails, and leaves false.
            try { _defprocess = Convert.ToBoolean(dr["DefProcess"].ToString()); }
            catch { }

            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }

            // Going through the default ToString drops fractional seconds, so 12:00:00.750 is
            // stored as 12:00:00. Both the format and the parse use the current culture.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }

            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }

            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }

        }

        #endregion Constructor

        #region Private variables and properties

        private Int32 _checkprocessid;  //审批流程编号
        private String _checkprocessno;  //简拼
        private String _checkprocessname;  //名称
        private Boolean _defprocess;  //生成默认流程
        private Int32 _coperid;  //创建人
        private DateTime _cdatetime;  //创建时间
        private Int32 _lmoperid;  //最后操作人
        private DateTime _lmdatetime;  //最后操作时间
        public virtual Int32 CheckProcessId { get { return _checkprocessid; } set { _checkprocessid = value; } }
        public virtual String CheckProcessNo { get { return _checkprocessno; } set { _checkprocessno = value; } }
        public virtual String CheckProcessName { get { return _checkprocessname; } set { _checkprocessname = value; } }
        public virtual Boolean DefProcess { get { return _defprocess; } set { _defprocess = value; } }
        public virtual Int32 COperID { get { return _coperid; } set { _coperid = value; } }
        public virtual DateTime CDateTime { get { return _cdatetime; } set { _cdatetime = value; } }
        public virtual Int32 LMOperID { get { return _lmoperid; } set { _lmoperid = value; } }
        public virtual DateTime LMDateTime { get { return _lmdatetime; } set { _lmdatetime = value; } }

        #endregion Private variables and properties

    }
}
