/*
 * Turns identity-type rows into objects. The Hashtable, IDataReader and DataTable entry points
 * each build a column-name Hashtable and pass it to ConvertEntity. Each of the six columns
 * converts in its own try block, so a missing, DBNull or malformed value leaves that field at its
 * default instead of failing the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_HR_IdentityType
    {
        #region Member Variables
        private int _itid;
        private string _itname;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #endregion

        #region Constructors
        public Pub_HR_IdentityType()
        { }

        public Pub_HR_IdentityType(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Uses the current row only; duplicate column names make Hashtable.Add throw out of the
        /// constructor.
        /// </summary>
        public Pub_HR_IdentityType(System.Data.IDataReader dr)
        {

            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(_ht);

        }
        /// <summary>
        /// convert datatable to entity
        /// </summary>
        public static IList<Pub_HR_IdentityType> GetList(DataTable dt)
        {
            // One object per row in table order; an empty table gives an empty list.
            IList<Pub_HR_IdentityType> _entitylist = new List<Pub_HR_IdentityType>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }
                _entitylist.Add(new Pub_HR_IdentityType(_ht));
            }
            return _entitylist;

        }
        /// <summary>
        /// Lookups use exact, case-sensitive names such as "ITID"; a column spelled "itid" is
        /// skipped and ITID stays 0.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _itid = Convert.ToInt32(dr["ITID"].ToString());
            }
            catch { }
            try
            {
                // Direct string cast: DBNull throws, is caught, and leaves the name null.
                _itname = (String)dr["ITName"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Parsed from the string form with the current culture; DBNull becomes "" and
                // fails, leaving DateTime.MinValue.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                // Missing or NULL operator ids read as 0, indistinguishable from a real 0.
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 身份类型ID
        /// </summary>		
        public virtual int ITID
        {
            // The setters accept any value and run no validation.
            get { return _itid; }
            set { _itid = value; }
        }
        /// <summary>
        /// 身份类型名称
        /// </summary>		
        public virtual string ITName
        {
            get { return _itname; }
            set { _itname = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>		
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 最后修改操作人
        /// </summary>		
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>		
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #endregion
    }
}
