/*
 * Holds an auto ID and a full name. It is filled by ConvertEntity from a Hashtable, from the
 * current IDataReader row, or from every DataTable row through GetList, with each field guarded by
 * its own try/catch.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_ExaminePort
    {
        private int _autoid;

        private string _fullname;

        public Pub_ExaminePort()
        { }

        public Pub_ExaminePort(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_ExaminePort(IDataReader dr)
        {
            Hashtable drht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // The reader must already be on a row. Duplicate column names make Add throw out
                // of the constructor.
                drht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drht);
        }

        public static IList<Pub_ExaminePort> GetList(DataTable dt)
        {
            IList<Pub_ExaminePort> lt = new List<Pub_ExaminePort>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lt.Add(new Pub_ExaminePort(dr));
            }
            return lt;
        }

        public void ConvertEntity(Hashtable dr)
        {
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }

            // Uses ToString rather than a string cast, so a DBNull column gives DBNull's text
            // instead of failing. A missing key still throws and leaves _fullname null.
            try { _fullname = dr["FullName"].ToString(); }
            catch { }
        }

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
    }
}
