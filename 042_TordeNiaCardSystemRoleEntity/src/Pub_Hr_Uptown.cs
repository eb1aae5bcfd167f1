/*
 * Converts uptown rows into objects with an id, number, name and audit data. The Hashtable,
 * IDataReader and DataTable entry points all reduce a row to a column-name Hashtable for
 * ConvertEntity. Each column there converts in its own try block, so failures are silent and leave
 * the field at its default or previous value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_Hr_Uptown
    {
        #region Member Variables
        private int _uptownid;
        private int _uptownno;
        private string _uptown;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #endregion

        #region Constructors
        public Pub_Hr_Uptown()
        { }

        public Pub_Hr_Uptown(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Current row only; duplicate column names throw from Hashtable.Add and escape the
        /// constructor.
        /// </summary>
        public Pub_Hr_Uptown(System.Data.IDataReader dr)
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
        public static IList<Pub_Hr_Uptown> GetList(DataTable dt)
        {
            // Each row gets a new Hashtable and a new object; an empty table gives an empty list.
            IList<Pub_Hr_Uptown> _entitylist = new List<Pub_Hr_Uptown>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }
                _entitylist.Add(new Pub_Hr_Uptown(_ht));
            }
            return _entitylist;

        }
        /// <summary>
        /// Reusable on an existing object; any column that fails keeps the old value.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _uptownid = Convert.ToInt32(dr["UptownID"].ToString());
            }
            catch { }
            try
            {
                // "12" gives 12; a NULL or non-integer value leaves 0.
                _uptownno = Convert.ToInt32(dr["UptownNo"].ToString());
            }
            catch { }
            try
            {
                // The key is "UpTown" with a capital T, and the Hashtable is case-sensitive, so a
                // column named "Uptown" would leave the name null.
                _uptown = (String)dr["UpTown"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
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
                // Parsed from text with the current culture; a NULL date leaves DateTime.MinValue.
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 栋座ID
        /// </summary>		
        public virtual int UptownID
        {
            // Plain read-write properties; nothing validates them.
            get { return _uptownid; }
            set { _uptownid = value; }
        }
        /// <summary>
        /// 栋座号
        /// </summary>		
        public virtual int UptownNo
        {
            get { return _uptownno; }
            set { _uptownno = value; }
        }
        /// <summary>
        /// 栋座
        /// </summary>		
        public virtual string UpTown
        {
            get { return _uptown; }
            set { _uptown = value; }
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
        /// 最后更新人
        /// </summary>		
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>		
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #endregion
    }
}
