/*
 * Serializable model tying an audio number to a device id and a module id. It is filled either per
 * DataTable row through GetList or from the reader's current record; both routes build a Hashtable
 * of column name to value and hand it to ConvertEntity.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	[Serializable]
	public class Pub_ExamineOrderDetail
	{
        #region Model
        private int _autoid;
        private string _audiono;
        private int _deviceid;
        private int _moduleid;
        public Pub_ExamineOrderDetail() { }
        public Pub_ExamineOrderDetail(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Uses the record the reader is already positioned on; duplicate column names in the
        /// result make Hashtable.Add throw before any field is set.
        /// </summary>
        public Pub_ExamineOrderDetail(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        public static IList<Pub_ExamineOrderDetail> GetList(DataTable dt)
        {
            IList<Pub_ExamineOrderDetail> ens = new List<Pub_ExamineOrderDetail>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                ens.Add(new Pub_ExamineOrderDetail(ht));
            }
            return ens;
        }
        /// <summary>
        /// Every field is converted in its own try with an empty catch, so a missing key, a DBNull
        /// or non-numeric text only leaves that field unchanged, which is 0 for a fresh object.
        /// Keys are case-sensitive, so a column named DeviceId would not match DeviceID. AudioNo
        /// from DBNull becomes an empty string.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._autoid = Convert.ToInt32((dr["AutoID"]).ToString());
            }
            catch { };
            try
            {
                this._audiono = (dr["AudioNo"]).ToString();
            }
            catch { };
            try
            {
                this._deviceid = Convert.ToInt32((dr["DeviceID"]).ToString());
            }
            catch { };
            try
            {
                this._moduleid = Convert.ToInt32((dr["ModuleID"]).ToString());
            }
            catch { };
        }
        #endregion Model
        #region IApplicationEntity 成员
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string AudioNo
        {
            set { _audiono = value; }
            get { return _audiono; }
        }
        public virtual int DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }
        public virtual int ModuleID
        {
            set { _moduleid = value; }
            get { return _moduleid; }
        }
        #endregion
	}
}
