/*
 * Maps an audit memo row of operator id, memo text and AutoId into an object. The IDataReader
 * constructor and GetList turn a row into a Hashtable of column name to value and pass it to
 * ConvertEntity. ConvertEntity converts each of the three columns in its own try/catch, so one bad
 * column does not block the others.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_AuditMemo 。
    /// </summary>	
    [Serializable]
    public class Pub_AuditMemo
    {
        public Pub_AuditMemo()
        { }
        #region Model
        public Pub_AuditMemo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_AuditMemo(IDataReader dr)
        {
            Hashtable obj = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                obj.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(obj);
        }

        public static IList<Pub_AuditMemo> GetList(DataTable dt)
        {
            IList<Pub_AuditMemo> obj = new List<Pub_AuditMemo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable objHT = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    objHT.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                obj.Add(new Pub_AuditMemo(objHT));
            }
            return obj;
        }
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A null or non-numeric OperId leaves the operator id at 0 on a new instance, so 0
                // cannot be told apart from a failed read.
                _operid = Convert.ToInt32(dr["OperId"].ToString());
            }
            catch
            { }
            try
            {
                // A missing key assigns null, while a DBNull fails the cast and keeps the previous
                // memo.
                _checkmemo = (string)dr["CheckMemo"];
            }
            catch
            { }
            try
            {
                _autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch
            { }
        }
        private int _operid;
        private string _checkmemo;
        private int _autoid;
        public virtual int OperId
        {
            get { return _operid; }
            set { _operid = value; }
        }
        public virtual string CheckMemo
        {
            get { return _checkmemo; }
            set { _checkmemo = value; }
        }
        public virtual int AutoId
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        #endregion Model

    }
}
