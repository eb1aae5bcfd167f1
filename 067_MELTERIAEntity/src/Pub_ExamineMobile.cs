/*
 * Serializable model linking an operator id to a mobile number. It is filled from a DataTable via
 * GetList or from the current IDataReader record, and both routes go through a column-name
 * Hashtable into ConvertEntity.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	[Serializable]
	public class Pub_ExamineMobile
	{
        #region Model
        private int _autoid;
        private int _operid;
        private string _mobile;
        public Pub_ExamineMobile() { }
        public Pub_ExamineMobile(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Pub_ExamineMobile(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        public static IList<Pub_ExamineMobile> GetList(DataTable dt)
        {
            IList<Pub_ExamineMobile> ens = new List<Pub_ExamineMobile>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                ens.Add(new Pub_ExamineMobile(ht));
            }
            return ens;
        }
        /// <summary>
        /// Each field is parsed inside its own empty catch, so one bad value never stops the
        /// others, and a failed field keeps its previous value. A missing key throws
        /// NullReferenceException on ToString, and a DBNull gives an empty string that
        /// Convert.ToInt32 rejects, so AutoID stays 0 in either case. OperID text "7" becomes 7,
        /// and Mobile becomes an empty string for DBNull.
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
                this._operid = Convert.ToInt32((dr["OperID"]).ToString());
            }
            catch { };
            try
            {
                this._mobile = (dr["Mobile"]).ToString();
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
        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }
        public virtual string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        #endregion
	}
}
