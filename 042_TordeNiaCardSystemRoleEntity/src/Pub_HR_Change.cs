/*
 * Loads change records into objects. Each record holds the values before (PrvName, PrvID) and
 * after (CurName, CurID) a change, plus creator and last-editor stamps. Rows come from a DataTable
 * via GetList, from an IDataReader's current row, or from a prepared Hashtable. The first two
 * build a Hashtable keyed by column name, and all three call ConvertEntity. ConvertEntity reads
 * each column in its own try block, so an unreadable column leaves just that field unchanged and
 * the remaining columns still load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_HR_Change
    {
        #region Model
        private int _autoid;
        private string _userno;
        private int _changetype;
        private string _prvname;
        private int _prvid;
        private string _curname;
        private int _curid;
        private string _reason;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #region Construct

        public Pub_HR_Change()
        { }

        /// <summary>
        /// The Hashtable is read, not kept. Its keys must match column names exactly, including
        /// case, since Hashtable compares keys case-sensitively by default.
        /// </summary>
        public Pub_HR_Change(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the reader's current row, so Read must have returned true. A repeated column name
        /// in the result makes Hashtable.Add throw ArgumentException out of this constructor,
        /// outside any of ConvertEntity's try blocks.
        /// </summary>
        public Pub_HR_Change(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Makes one object per row in row order; an empty table gives an empty list, and each call
        /// returns a new List.
        /// </summary>
        public static IList<Pub_HR_Change> GetList(DataTable dt)
        {
            IList<Pub_HR_Change> lit = new List<Pub_HR_Change>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Pub_HR_Change(ht));
            }
            return lit;
        }

        /// <summary>
        /// Numbers and dates go through ToString and Convert, so a boxed int 3 and the text "3"
        /// both give 3. DBNull becomes an empty string, which fails to parse, and the error is
        /// swallowed. Strings are cast directly instead: DBNull makes the cast throw and leaves the
        /// field, but a missing key casts null and overwrites the field with null.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _userno = (string)dr["UserNo"];
            }
            catch
            {
            }
            try
            {
                // Any int the column holds is taken as is; nothing checks it against the values
                // listed on the property.
                _changetype = Convert.ToInt32(dr["ChangeType"].ToString());
            }
            catch
            {
            }
            try
            {
                _prvname = (string)dr["PrvName"];
            }
            catch
            {
            }
            try
            {
                _prvid = Convert.ToInt32(dr["PrvID"].ToString());
            }
            catch
            {
            }
            try
            {
                _curname = (string)dr["CurName"];
            }
            catch
            {
            }
            try
            {
                _curid = Convert.ToInt32(dr["CurID"].ToString());
            }
            catch
            {
            }
            try
            {
                _reason = (string)dr["Reason"];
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
                // Parsing the default ToString text drops fractions of a second, so 09:30:15.750
                // loads as 09:30:15.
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
        /// 调动ID 
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 员工编号
        /// </summary>
        public virtual string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }
        /// <summary>
        /// 调动类型，0:部门调动，1：职位调动
        /// </summary>
        public virtual int ChangeType
        {
            set { _changetype = value; }
            get { return _changetype; }
        }
        /// <summary>
        /// 变化前部门/职位
        /// </summary>
        public virtual string PrvName
        {
            set { _prvname = value; }
            get { return _prvname; }
        }
        /// <summary>
        /// Read from the PrvID column. It stays 0 on a new object when the column is missing,
        /// DBNull or not a number.
        /// </summary>
        public virtual int PrvID
        {
            set { _prvid = value; }
            get { return _prvid; }
        }
        /// <summary>
        /// 变化后部门/职位
        /// </summary>
        public virtual string CurName
        {
            set { _curname = value; }
            get { return _curname; }
        }
        /// <summary>
        /// Loaded the same way from CurID, staying 0 on a new object when that column can't be
        /// read.
        /// </summary>
        public virtual int CurID
        {
            set { _curid = value; }
            get { return _curid; }
        }
        /// <summary>
        /// 调动原因
        /// </summary>
        public virtual string Reason
        {
            set { _reason = value; }
            get { return _reason; }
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
