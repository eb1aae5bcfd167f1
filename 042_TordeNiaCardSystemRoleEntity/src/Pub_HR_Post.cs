/*
 * Converts post rows into objects carrying id, name, remark and creation and last-change audit
 * data. The Hashtable, IDataReader and DataTable paths all funnel a column-name Hashtable into
 * ConvertEntity. There each column is converted inside its own try block, so one bad column never
 * stops the others or throws to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_HR_Post
    {
        #region Member Variables
        private int _postid;
        private string _postname;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #endregion

        #region Constructors
        public Pub_HR_Post()
        { }

        public Pub_HR_Post(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the current row. Hashtable.Add throws on repeated column names, and that is
        /// not caught.
        /// </summary>
        public Pub_HR_Post(System.Data.IDataReader dr)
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
        public static IList<Pub_HR_Post> GetList(DataTable dt)
        {
            // Builds a separate Hashtable per row, so objects share no state; zero rows give an
            // empty list.
            IList<Pub_HR_Post> _entitylist = new List<Pub_HR_Post>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }
                _entitylist.Add(new Pub_HR_Post(_ht));
            }
            return _entitylist;

        }
        /// <summary>
        /// On an existing object, columns that fail to convert keep their previous values rather
        /// than being reset, so partial rows merge into old data.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _postid = Convert.ToInt32(dr["PostID"].ToString());
            }
            catch { }
            try
            {
                // A direct cast, so a NULL PostName or Remark leaves null rather than an empty
                // string.
                _postname = (String)dr["PostName"];
            }
            catch { }
            try
            {
                _remark = (String)dr["Remark"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Converted from text under the current culture; a NULL date leaves
                // DateTime.MinValue.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                // A NULL or non-numeric value leaves 0, the same as a new object.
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
        /// 岗位ID
        /// </summary>		
        public virtual int PostID
        {
            // Plain read-write properties with no validation.
            get { return _postid; }
            set { _postid = value; }
        }
        /// <summary>
        /// 岗位名称
        /// </summary>		
        public virtual string PostName
        {
            get { return _postname; }
            set { _postname = value; }
        }
        /// <summary>
        /// 备注信息
        /// </summary>		
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 创建者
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
        /// 最后更新者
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
